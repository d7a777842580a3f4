/*
 * Spawns the player and one other unit at set points. It then offers a button that opens window
 * number window while the player is in hit_area and the game is unpaused.
 */
using UnityEngine;
using System.Collections.Generic;

public class sc_armor_man : MonoBehaviour
{
    [SerializeField]
    private int window;

    [SerializeField]
    private Transform spawn_player;

    [SerializeField]
    private Transform[] spawn_point;

    [SerializeField]
    private sc_game script_game;

    [SerializeField]
    private windows script_windows;

    [SerializeField]
    private sc_hitarea hit_area;

    [SerializeField]
    private gui_button2 button;

    [SerializeField]
    private sc_language language;

    public List<ClassListInt> objects = new List<ClassListInt>();

    void Start()
    {
        script_game.CreateUnit(null, 0, 0, spawn_player.position, spawn_player.eulerAngles, true, 0);
        // The camera takes the player spawn's rotation, so the view starts aligned with the
        // player.
        script_game._camera.eulerAngles = spawn_player.eulerAngles;
        script_game.CreateUnit(null, 9, 1, spawn_point[0].position, spawn_point[0].eulerAngles, false, 0);
    }

    void Update()
    {
        button.text = language.other.language[language.language].text[6];
        // кнопка видна, пока игрок в зоне и игра не на паузе;
        // при нажатии открывается окно window
        if (hit_area.hit && Time.timeScale == 1)
        {
            button.enabled = true;
        }
        else
        {
            button.enabled = false;
        }

        if (button.down_pressed)
        {
            // Clearing hit and disabling the button keeps the window from opening again until
            // hit_area reports a hit again.
            hit_area.hit = false;
            button.EnabledFalse();
            script_windows.ActivateWindow(true, window, 0, false, true);
        }
    }
}
