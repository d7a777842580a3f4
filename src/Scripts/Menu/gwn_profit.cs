/*
 * Activate lists each entry of script_game.profit with an icon and a label picked by its type.
 * Positive amounts show a leading plus in yellow, and zero or negative amounts show in red. Back
 * closes the windows and saves.
 */
using UnityEngine;

//меню дохода.

public class gwn_profit : MonoBehaviour 
{
    [SerializeField] gui_button2 button_back;
    [SerializeField] gui_list2 list;
    [SerializeField] global_windows script_windows;
    [SerializeField] sc_info script_info;
    [SerializeField] sc_language language;
    [SerializeField] sc_global_game script_game;

	void Start () 
    {
    }
	
	void Update () 
    {
        button_back.text = language.menu_button.language[language.language].text[2];

        if (button_back.down_pressed)
        {
            button_back.down_pressed = false;
            // Closing triggers VisualSave, then Save runs 0.1 seconds later through Invoke.
            script_windows.ActivateWindow(false, 0, 0, true);
            script_game.VisualSave();
            script_info.Invoke("Save", 0.1f);
        }
    }

    public void Activate()
    {
        audio.Play();
        list.Reset();
        for (int i = 0; i < script_game.profit.Count; i++)
        {
            ClassProfit item = script_game.profit[i];
            string s = string.Empty;
            // An amount of exactly 0 takes the else branch and shows as "0" in red.
            if (item.money > 0)
            {
                s = "+" + item.money.ToString();
                list.colors.Add(Color.yellow);
            }
            else
            {
                s = item.money.ToString();
                list.colors.Add(Color.red);
            }
            // item.type indexes both icons_profit and the gwn_profit texts, so the two must line
            // up.
            list.texture_icon.Add(script_windows.icons_profit[item.type]);
            list.text_0.Add(language.gwn_profit.language[language.language].text[item.type]);
            list.text_1.Add(s);
        }
    }
}
