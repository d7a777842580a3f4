/*
 * Spawns the player and one other unit. While the player is in hit_area and the game is unpaused,
 * a button opens window 17. ActivateBody swaps the player for body for five seconds, then
 * DeActivateBody restores the player and adds medicament.
 */
using UnityEngine;
using System.Collections.Generic;

public class sc_doctor : MonoBehaviour
{
    [SerializeField]
    private Transform[] spawn_pints;

    [SerializeField]
    private Transform[] spawn_player;

    [SerializeField]
    private Transform body;

    [SerializeField]
    private sc_game script_game;

    [SerializeField]
    private sc_player script_player;

    [SerializeField]
    private sc_language language;

    [SerializeField]
    private windows script_windows;

    [SerializeField]
    private sc_door door;

    [SerializeField]
    private sc_hitarea hit_area;

    [SerializeField]
    private gui_button2 button;

    public List<int> objects = new List<int>();

    void Start()
    {
        script_game.CreateUnit(null, 0, 0, spawn_player[0].position, spawn_player[0].eulerAngles, true, 1);
        script_game.CreateUnit(null, 9, 2, spawn_pints[0].position, spawn_pints[0].eulerAngles, false, -1);
    }

    void Update()
    {
        button.text = language.other.language[language.language].text[6];
        // при нажатии кнопки открывается меню 17
        if (button.down_pressed)
        {
            hit_area.hit = false;
            button.EnabledFalse();
            script_windows.ActivateWindow(true, 17, 0, false, true);
        }
        // кнопка видна, пока игрок в зоне и игра не на паузе
        if (hit_area.hit && Time.timeScale == 1)
        {
            button.enabled = true;
        }
        else
        {
            button.enabled = false;
        }
    }

    public void ActivateBody()
    {
        // The door cannot close while the body is shown; DeActivateBody allows it again.
        door.can_closed = false;
        body.gameObject.SetActive(true);
        script_player.player.gameObject.SetActive(false);
        script_windows.ActivateWindow(false, 17, 0, false, true);
        // Invoke calls the method by name, so renaming DeActivateBody stops the restore and the
        // medicament grant.
        Invoke("DeActivateBody", 5);
    }

    private void DeActivateBody()
    {
        door.can_closed = true;
        body.gameObject.SetActive(false);
        script_player.player.gameObject.SetActive(true);
        // Two medicament grants, 60 and 40, that differ only in the boolean flag.
        script_player.AddMedicament(60, true);
        script_player.AddMedicament(40, false);
    }
}
