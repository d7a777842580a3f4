/*
 * Moves unit entries between two groups, global_unit_0 and global_unit_1, which are held by
 * script_windows. Activate binds both GUI lists to those groups, sets both selections to row 0 and
 * shows the first unit of group 0 in the body_screen portrait. Update keeps the shared selection
 * indices inside the lists and redraws the portrait when a selection flag is raised. It also moves
 * the selected entry to the other group when a give button is pressed.
 */
using UnityEngine;

public class gwn_units_town : MonoBehaviour
{
    #region параметры вкладки heroes
    [SerializeField]
    private gui_button2 button_back;

    [SerializeField]
    private gui_button2 button_give_0;

    [SerializeField]
    private gui_button2 button_give_1;

    [SerializeField]
    private gui_units list_0;

    [SerializeField]
    private gui_units list_1;

    [SerializeField]
    private gui_label label_count_0;

    [SerializeField]
    private gui_label label_count_1;

    [SerializeField]
    private global_windows script_windows;

    [SerializeField]
    private sc_info script_info;

    [SerializeField]
    private sc_language language;

    [SerializeField]
    private sc_body_screen body_screen;

    [SerializeField]
    private sc_global_player script_player;

    private ClassGlobalUnit unit_0;
    private ClassGlobalUnit unit_1;
    #endregion

    void Start()
    {

    }

    void Update()
    {
        // Texts are rewritten every frame from the language tables, so a language switch shows up
        // without reactivating the window.
        button_back.text = language.menu_button.language[language.language].text[2];
        button_give_0.text = language.gwn_other.language[language.language].text[11];
        button_give_1.text = language.gwn_other.language[language.language].text[12];

        // The number in brackets is each group's unit_count, not the number of list entries.
        label_count_0.text = language.gwn_other.language[language.language].text[13] + "(" + script_windows.global_unit_0.global_unit.unit_count + ")";
        label_count_1.text = language.gwn_other.language[language.language].text[13] + "(" + script_windows.global_unit_1.global_unit.unit_count + ")";

        //sc_units se segmentan para que no de error cuando se elimine algun unidad
        if (script_windows.list_index_0 >= script_windows.global_unit_0.global_unit.unit.Count)
        {
            // After a removal the selected index can point past the end, so it is pulled back to
            // the last entry. For example, index 3 in a list of 3 entries becomes 2.
            script_windows.list_index_0 = script_windows.global_unit_0.global_unit.unit.Count - 1;
        }

        if (script_windows.list_index_1 >= script_windows.global_unit_1.global_unit.unit.Count)
        {
            script_windows.list_index_1 = script_windows.global_unit_1.global_unit.unit.Count - 1;
        }

        unit_0 = script_info.clan[script_windows.global_unit_0.global_unit.unit[script_windows.list_index_0].clan].units[script_windows.global_unit_0.global_unit.unit[script_windows.list_index_0].type];
        if (script_windows.global_unit_1.global_unit.unit.Count > 0)
            unit_1 = script_info.clan[script_windows.global_unit_1.global_unit.unit[script_windows.list_index_1].clan].units[script_windows.global_unit_1.global_unit.unit[script_windows.list_index_1].type];
       // сc_body_screen представляет юниты в портрете
        if (script_windows.select_list_0)
        {
            // The flag is cleared right after the call, so the portrait is rebuilt once per
            // selection rather than every frame.
            body_screen.CreateUnit(unit_0, true, true, true, false, true);
            script_windows.select_list_0 = false;
        }

        if (script_windows.select_list_1 && script_windows.global_unit_1.global_unit.unit.Count > 0)
        {
            body_screen.CreateUnit(unit_1, true, true, true, false, true);
            script_windows.select_list_1 = false;
        }
        // кнопки give заменят юниты в телохранителей
        if (button_give_0.down_pressed)
        {
            // Only entries after the first can be given, so entry 0 of group 0 always stays.
            if (script_windows.list_index_0 > 0)
            {
                // The entry is added to group 1 before it is removed here, so it is still at
                // list_index_0 when it is read.
                script_windows.global_unit_1.AddSoldersSingle(script_windows.global_unit_0.global_unit.unit[script_windows.list_index_0], false);
                script_windows.global_unit_0.RemoveSolders(script_windows.list_index_0);
                // Both selections are re-applied at their current indices and copied into the
                // lists' select_num, so the highlighted rows match the shared indices after the
                // lists change.
                script_windows.SelectList(script_windows.list_index_0, 0);
                script_windows.SelectList(script_windows.list_index_1, 1);
                list_0.select_num = script_windows.list_index_0;
                list_1.select_num = script_windows.list_index_1;
            }
        }
        // если у короля есть unit 2-я, чтобы прийти в телохранителя
        if (button_give_1.down_pressed)
        {
            // Giving back needs a nonzero recruit value and a non-empty group 1; otherwise help
            // message 1 is shown.
            if (script_windows.global_unit_1.global_unit.recruit != 0 && script_windows.global_unit_1.global_unit.unit.Count > 0)
            {
                // Group 1 must keep something: a single entry is given only when its count is
                // above 1. One entry with count 1 is refused, while one entry with count 2 is
                // allowed.
                if (script_windows.global_unit_1.global_unit.unit.Count == 1 && script_windows.global_unit_1.global_unit.unit[0].count > 1 ||
                    script_windows.global_unit_1.global_unit.unit.Count > 1)
                {
                    script_windows.global_unit_0.AddSoldersSingle(script_windows.global_unit_1.global_unit.unit[script_windows.list_index_1], false);
                    script_windows.global_unit_1.RemoveSolders(script_windows.list_index_1);
                    script_windows.SelectList(script_windows.list_index_0, 0);
                    script_windows.SelectList(script_windows.list_index_1, 1);
                    list_0.select_num = script_windows.list_index_0;
                    list_1.select_num = script_windows.list_index_1;
                }
                else
                {
                    script_windows.Help(1);
                }
            }
            else
            {
                script_windows.Help(1);
            }
        }
        // кнопка возвращает меню
        if (button_back.down_pressed)
        {
            // The portrait is hidden on leaving, and Activate turns it on again when group 0 has
            // units.
            body_screen.gameObject.SetActive(false);
            script_windows.Back();
        }
    }

    public void Activate()
    {
        ClassGlobalMapUnit temp_global_unit = script_windows.global_unit_0.global_unit;
        // если у короля есть юниты, выбирает первых юнитов из списка и показывает
        if (temp_global_unit.unit.Count > 0)
        {
            unit_0 = script_info.clan[temp_global_unit.unit[0].clan].units[temp_global_unit.unit[0].type];
            body_screen.gameObject.SetActive(true);
            body_screen.CreateUnit(unit_0, true, true, true, false, true);
        }

        script_windows.SelectList(0, 0);
        script_windows.SelectList(0, 1);

        list_0.Reset();
        list_1.Reset();
        list_0.global_unit = script_windows.global_unit_0.global_unit;
        list_1.global_unit = script_windows.global_unit_1.global_unit;
    }
}
