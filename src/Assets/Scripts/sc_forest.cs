/*
 * Sets up the forest scene. It builds the player from a copy of the first template of clan 0 with
 * its first six armor slots replaced, spawns it and aligns the camera, then selects weapon 0 a
 * tenth of a second later. Every five points of score pay 300 money, reset the score and save.
 */
using UnityEngine;

public class sc_forest : MonoBehaviour
{
	[SerializeField]
	private Transform spawn_player;

	[SerializeField]
	private Transform[] spawn_point;

	[SerializeField]
	private sc_game script_game;

	[SerializeField]
	private windows script_windows;

	[SerializeField]
	private sc_info script_info;

	[SerializeField]
	private sc_hitarea hit_area;

	[SerializeField]
	private gui_button2 button;

	[SerializeField]
	private sc_language language;

	[SerializeField]
	private sc_player script_player;
	[SerializeField]
	private sc_object_score script_score;

	private ClassGlobalUnit player;

	private sc_man_new script_man;

	void Start()
	{
		player = Functions.CopyCGU(script_info.clan[0].units[0]);
		player.armor[0].value[0] = 0;
		player.armor[1].value[0] = 231;
		player.armor[2].value[0] = 586;
		player.armor[3].value[0] = 0;
		player.armor[4].value[0] = 56;
		player.armor[5].value[0] = 0;

		script_game.CreateUnit(player, 3, 0, spawn_player.position, spawn_player.eulerAngles, true, 0);
		script_game._camera.eulerAngles = spawn_player.eulerAngles;
		script_man = script_game.player.GetComponent<sc_man_new>();

		Invoke("AfterStart", 0.1f);
	}

	void AfterStart()
	{
		script_man.WeaponSelect(0);
	}

	void Update()
	{
		// The score is reset to 0 rather than reduced by 5, so any excess is dropped.
		if (script_score.score >= 5)
		{
			script_player.AddMoney(300, true);
			script_score.score = 0;
			script_game.Save();
		}
	}
}
