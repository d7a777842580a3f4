/*
 * Every frame, drives the town menu: it relabels buttons in the current language, dispatches at
 * most one press to the shared global_windows controller, and completes a pending oath. Recruit,
 * mercenary, market, wait, ships and bis behave as in the castle menu. The fight button's label
 * and the oath outcome depend on whether the player's clan matches the town owner's clan
 * (global_unit_1). The oath press only opens a help or confirmation window and sets apply_index to
 * 1. The clan change happens later, on a frame where script_windows.apply is true.
 */
using UnityEngine;

public class gwn_menu_town : MonoBehaviour 
{
    [SerializeField] gui_button2 button_back;
    [SerializeField] gui_button2 button_recruit;
    [SerializeField] gui_button2 button_mercenary;
    [SerializeField] gui_button2 button_market;
    [SerializeField] gui_button2 button_ships;
    [SerializeField] gui_button2 button_bis;
    [SerializeField] gui_button2 button_fight;
    [SerializeField] gui_button2 button_oath;
    [SerializeField] gui_button2 button_wait;
    [SerializeField] global_windows script_windows;
    [SerializeField] sc_info script_info;
    [SerializeField] sc_language language;
    [SerializeField] sc_global_player script_player;
    [SerializeField] sc_global_game script_game;

    void Start()
    {
    }

    void Update()
    {
        button_back.text = language.menu_button.language[language.language].text[2];
        button_recruit.text = language.gwn_town.language[language.language].text[0];
        button_mercenary.text = language.gwn_town.language[language.language].text[1];
        button_market.text = language.gwn_town.language[language.language].text[2];
        button_oath.text = language.gwn_town.language[language.language].text[3];
        if (button_ships) button_ships.text = language.gwn_town.language[language.language].text[7];
        if (button_bis) button_bis.text = language.gwn_town.language[language.language].text[8];
        // The fight button label changes with ownership. When the player's clan owns the town it
        // uses the global_menu text, otherwise gwn_town text 4. Both labels open window 5.
        if (script_player.player.GetComponent<sc_global_unit>().global_unit.clan == script_windows.global_unit_1.global_unit.clan)
            button_fight.text = language.global_menu.language[language.language].text[2];
        else
            button_fight.text = language.gwn_town.language[language.language].text[4];
        button_wait.text = language.gwn_town.language[language.language].text[5];

        if (button_back.down_pressed)
        {
            script_windows.ActivateWindow(false, 0, 0, true);
            script_game.script_unit.GetComponent<sc_global_move>().CreateDefaultIcon();
            script_game.VisualSave();
            script_info.Invoke("Save", 0.1f);
        }
        else if (button_recruit.down_pressed)
        {
            button_recruit.down_pressed = false;
            if (script_windows.unit_1.Count > 0 && script_windows.unit_1[0].GetComponent<sc_global_build>() && 
                script_windows.unit_1[0].GetComponent<sc_global_build>().recruit.unit.Count > 0)
            {
                script_windows.global_unit = script_windows.unit_1[0].GetComponent<sc_global_build>().recruit;
                script_windows.units_recruit = true;
                script_windows.unit_price = 5;
                script_windows.ActivateWindow(true, 2, 1, false);
            }
            else
            {
                script_windows.help_index = 0;
                script_windows.ActivateWindow(true, 12, 0, true);
            }
        }
        else if (button_mercenary.down_pressed)
        {
            button_mercenary.down_pressed = false;
            if (script_windows.unit_1.Count > 0 && script_windows.unit_1[0].GetComponent<sc_global_build>() &&
                script_windows.unit_1[0].GetComponent<sc_global_build>().mercenary.unit.Count > 0)
            {
                script_windows.global_unit = script_windows.unit_1[0].GetComponent<sc_global_build>().mercenary;
                script_windows.unit_price = 50;
                script_windows.units_recruit = true;
                script_windows.ActivateWindow(true, 2, 1, false);
            }
            else
            {
                script_windows.help_index = 0;
                script_windows.ActivateWindow(true, 12, 0, true);
            }
        }
        else if (button_fight.down_pressed)
        {
            // The press is cleared first, so window 5 opens once for this press.
            button_fight.down_pressed = false;
            script_windows.ActivateWindow(true, 5, 0, true);
        }
        else if (button_oath.down_pressed)
        {
            button_oath.down_pressed = false;
            // Three cases, traced with town clan 5: player clan 3 gives help 3 in window 12;
            // player clan 0 gives help 1 in window 9; player clan 5 gives help 2 in window 9. If
            // both clans are 0, the third case matches.
            sc_global_unit script = script_player.player.GetComponent<sc_global_unit>();
            if (script.global_unit.clan != 0 && script.global_unit.clan != script_windows.global_unit_1.global_unit.clan)
            {
                script_windows.help_index = 3;
                script_windows.ActivateWindow(true, 12, 0, true);
            }
            else if (script.global_unit.clan == 0 && script.global_unit.clan != script_windows.global_unit_1.global_unit.clan)
            {
                script_windows.help_index = 1;
                script_windows.ActivateWindow(true, 9, 0, true);
            }
            else if (script.global_unit.clan == script_windows.global_unit_1.global_unit.clan)
            {
                script_windows.help_index = 2;
                script_windows.ActivateWindow(true, 9, 0, true);
            }
            // These are set in every oath case, including the refusal in window 12. Any later
            // apply while this menu is running is read as an oath.
            script_windows.apply_index = 1;
            script_windows.back_level = 8;
        }
        else if (button_market.down_pressed)
        {
            button_market.down_pressed = false;
            script_windows.ActivateWindow(true, 16, 0, true);
        }
        else if (button_wait.down_pressed)
        {
            button_wait.down_pressed = false;
            script_windows.global_unit_0.GetComponent<sc_global_move>().Hide(true, script_windows.global_unit_1.transform);
            script_windows.ActivateWindow(false, 0, 0, true);
        }
        else if (button_ships && button_ships.down_pressed)
        {
            button_ships.down_pressed = false;
            script_windows.ActivateWindow(true, 44, 0, true);
        }
        else if (button_bis && button_bis.down_pressed)
        {
            button_bis.down_pressed = false;
            script_windows.ActivateWindow(true, 46, 0, true);
        }

        // This block sits outside the button chain, so it runs on every frame. It acts only when
        // apply has been raised.
        if (script_windows.apply)
        {
            if (script_windows.apply_index == 1)
            {
                sc_global_unit script = script_player.player.GetComponent<sc_global_unit>();
                // Joining wipes any throne: throne is set to 0 and saved, and king is set to 0
                // before the player moves into the town owner's clan.
                if (script.global_unit.clan == 0 && script.global_unit.clan != script_windows.global_unit_1.global_unit.clan) //присяга сюзерену.
                {
                    script_info.throne = 0;
                    script_info.ResetThroneSave();
                    script.global_unit.king = 0;
                    script.NewClan(script_windows.global_unit_1.global_unit.clan);
                }
                else if (script.global_unit.clan == script_windows.global_unit_1.global_unit.clan) //присяга вечному врагу на поединок.
                {
                    script_info.throne = 0;
                    script_info.ResetThroneSave();
                    script.global_unit.king = 1;
                    script.NewClan(0);
                    script_game.AddDeclareWar(script_windows.global_unit_1.global_unit.clan, 0);
                }
            }
            // apply is consumed whatever apply_index held, so one confirmation never runs twice.
            script_windows.apply = false;
            script_windows.apply_index = 0;
        }
    }
}
