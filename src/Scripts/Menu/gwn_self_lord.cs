/*
 * Shows a localized back button. Pressing it calls script_windows.ActivateWindow(false, 0, 0,
 * true). Nothing else happens.
 */
using UnityEngine;

public class gwn_self_lord : MonoBehaviour 
{
    [SerializeField] gui_button2 button_back;
    [SerializeField] global_windows script_windows;
    [SerializeField] sc_info script_info;
    [SerializeField] sc_language language;

    void Start()
    {
    }

    void Update()
    {
        button_back.text = language.menu_button.language[language.language].text[2];

        if (button_back.down_pressed)
        {
            script_windows.ActivateWindow(false, 0, 0, true);
        }
    }
}
