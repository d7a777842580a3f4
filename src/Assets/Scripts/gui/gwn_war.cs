/*
 * Shows a war notice each frame: the text chosen by script_windows.war_index, plus the names of
 * clans clan_0 and clan_1 in their clan colours. The back button closes the window.
 */
using UnityEngine;

public class gwn_war : MonoBehaviour
{
    #region параметры вкладки war
    [SerializeField]
    private gui_button2 button_back;

    [SerializeField]
    private gui_label lab_0;

    [SerializeField]
    private gui_label lab_fra_0;

    [SerializeField]
    private gui_label lab_fra_1;

    [SerializeField]
    private global_windows script_windows;

    [SerializeField]
    private sc_language language;

    [SerializeField]
    private sc_info script_info;
    #endregion

    void Start()
    {

    }

    void Update()
    {
        button_back.text = language.menu_button.language[language.language].text[2];

        lab_0.text = language.gwn_war.language[language.language].text[script_windows.war_index];

        if (button_back.down_pressed)
        {
            // The press flag is cleared here, so the close call runs once per press.
            button_back.down_pressed = false;
            script_windows.ActivateWindow(false, 0, 0, true);
        }

        lab_fra_0.gui_style.normal.textColor = script_info.clan[script_windows.clan_0].color;
        lab_fra_1.gui_style.normal.textColor = script_info.clan[script_windows.clan_1].color;

        lab_fra_0.text = language.clan_name.language[language.language].text[script_info.clan[script_windows.clan_0].index];
        lab_fra_1.text = language.clan_name.language[language.language].text[script_info.clan[script_windows.clan_1].index];

        // A clan whose index is 0 shows its own name field instead of the translated clan name.
        if (script_info.clan[script_windows.clan_0].index == 0)
            lab_fra_0.text = script_info.clan[script_windows.clan_0].name;

        if (script_info.clan[script_windows.clan_1].index == 0)
            lab_fra_1.text = script_info.clan[script_windows.clan_1].name;
    }
}
