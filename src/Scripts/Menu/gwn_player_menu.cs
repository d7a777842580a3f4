/*
 * Runs the new-game setup. Activate fills the clan list and loads defaults. Update shows a money
 * preview that follows the difficulty slider, and OK commits the player's choices and creates the
 * world.
 */
using UnityEngine;

public class gwn_player_menu : MonoBehaviour 
{
    [SerializeField] gui_button2 button_ok;
    [SerializeField] gui_mobile_label lab_name;
    [SerializeField] gui_mobile_label lab_clan_name;
    [SerializeField] gui_label lab_0;
    [SerializeField] gui_label lab_money;
    [SerializeField] gui_box box_0;
    [SerializeField] gui_list list_clan;
    [SerializeField] gui_slider slider_difficulty;
    [SerializeField] int[] clan;
    [SerializeField] global_windows script_windows;
    [SerializeField] sc_info script_info;
    [SerializeField] sc_language language;

    void Start() 
    {
    }
	
	void Update () 
    {
        button_ok.text = language.gwn_other.language[language.language].text[18];
        lab_0.text = language.gwn_other.language[language.language].text[0];
        box_0.text = language.gwn_other.language[language.language].text[27];
        slider_difficulty.text = language.gwn_difficulty.language[language.language].text[slider_difficulty.value];
        // Money falls by 1000 per difficulty step. Value 0 gives 5000 and value 3 gives 2000.
        script_info.money = (5 - slider_difficulty.value) * 1000;
        lab_money.text = script_info.money.ToString();            

        if (button_ok.down_pressed)
        {
            // list_index_0 indexes the clan array, which maps list rows to entries of
            // script_info.clan.
            script_info.player_home = clan[script_windows.list_index_0];
            PlayerPrefs.SetString("player_name", lab_name.text);
            PlayerPrefs.SetString("clan_name", lab_clan_name.text);
            PlayerPrefs.SetInt("difficulty", slider_difficulty.value);
            PlayerPrefs.SetInt("money", (5 - slider_difficulty.value) * 1000);
            script_info.difficulty = slider_difficulty.value;
            script_info.money = (5 - slider_difficulty.value) * 1000;
            // Global units are created only after difficulty and money are stored.
            script_info.CreateGlobalUnits();
            script_windows.ActivateWindow(true, 24, 0, true);
            // The history is cleared after window 24 opens, so Back cannot return to this setup
            // screen.
            script_windows.history.Clear();
        }
    }

    public void Activate()
    {
        list_clan.Reset();
        for (int i = 0; i < clan.Length; i++)
        {
            // The name is looked up through each clan's own index, not its position in the list,
            // and the color comes from the same clan entry.
            string name = language.clan_name.language[language.language].text[script_info.clan[clan[i]].index];
            list_clan.names.Add(name);
            list_clan.colors.Add(script_info.clan[clan[i]].color);
        }
        script_windows.SelectList(0, 0);
        // The stored names are overwritten with fixed defaults before being read back into the
        // labels.
        PlayerPrefs.SetString("player_name", "Player");
        PlayerPrefs.SetString("clan_name", "PlayerClan");
        lab_name.text = PlayerPrefs.GetString("player_name");
        lab_clan_name.text = PlayerPrefs.GetString("clan_name");
        slider_difficulty.value = script_info.difficulty;
    }

}
