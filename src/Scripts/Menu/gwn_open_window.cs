/*
 * A generic menu whose buttons open other windows. Button i is labeled from text i of
 * gwn_open_windows[index] and opens window[i]. Buttons beyond the window array keep their label
 * but do nothing, and back calls script_windows.Back().
 */
using UnityEngine;

//универсальное меню. Кнопки открывают новые окна.

public class gwn_open_window : MonoBehaviour 
{
    [SerializeField] gui_button2 button_back;
    [SerializeField] gui_button2[] button;
    [SerializeField] int[] window;
    [SerializeField] int index;
    [SerializeField] global_windows script_windows;
    [SerializeField] sc_language language;
    [SerializeField] sc_info script_info;

    void Start()
    {
    }

    void Update()
    {
        button_back.text = language.menu_button.language[language.language].text[2];

        if (button_back.down_pressed)
            script_windows.Back();

        for (int i = 0; i < button.Length; i++)
        {
            button[i].text = language.gwn_open_windows[index].language[language.language].text[i];
            if (button[i].down_pressed && i < window.Length)
            {
                script_windows.ActivateWindow(true, window[i], 0, true);
                button[i].down_pressed = false;
            }
        }
    }
}
