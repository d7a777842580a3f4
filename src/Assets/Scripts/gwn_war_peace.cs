using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lists the clans that can be the target of war or peace. With war set, it lists the clans whose
/// respect from the player's clan is 0; otherwise it lists those at -1.
/// </summary>
public class gwn_war_peace : MonoBehaviour
{
    #region параметры вкладки war_peace
    [SerializeField]
    private gui_button2 button_back;

    [SerializeField]
    private gui_button2 button_go;

    [SerializeField]
    private gui_list list;

    [SerializeField]
    private global_windows script_windows;

    [SerializeField]
    private sc_info script_info;

    [SerializeField]
    private sc_language language;

    [SerializeField]
    private sc_global_player script_player;
    #endregion

    #region параметры
    public bool war;
    private int player_clan;
    private List<int> clan = new List<int>();
    #endregion

    void Start()
    {

    }

    void Update()
    {
        // Labels are set every frame, so they follow a change of language.uage at once.
        button_back.text = language.menu_button.language[language.language].text[2];

        if (war)
            button_go.text = language.gwn_king.language[language.language].text[1];
        else
            button_go.text = language.gwn_king.language[language.language].text[2];
        // кнопка перехода в предудущее меню
        if (button_back.down_pressed)
        {
            script_windows.Back();
        }
        // если в приведенном документе выбирается clan
        // программа определяет, как объявить войну или заключить мир
        // и открывает новое меню
        if (button_go.down_pressed && clan.Count > 0)
        {
            // The press is cleared so window 32 is opened only once per press.
            button_go.down_pressed = false;
            // clan is filled in the same order as list.names and list.colors, so a row index of
            // the list is also an index into clan.
            script_windows.clan_1 = clan[script_windows.list_index_0];
            // war is set on window 32 before it is activated, so that window has the flag when it
            // opens.
            script_windows.window[32].GetComponent<gwn_wp_aply>().war = war;
            script_windows.ActivateWindow(true, 32, 0, true);
        }
    }

    public void Activate()
    {
        // The player's clan is read again on each Activate, so the list follows a change of clan.
        player_clan = script_player.script_unit.global_unit.clan;
        // маркер войны передаешь
        if (war)
            AddFriendClan();
        else
            AddEnemyClan();
    }
    // список определения, с которым вы и вражеские отношения clans
    // всем  `clans` с отрицательными отношениями добавляется в список для заключения мира
    private void AddEnemyClan()
    {
        // Both lists are emptied together so that names, colors and clan ids stay in step, row for
        // row.
        list.Reset();
        clan.Clear();
        for (int a = 0; a < script_info.all_clans.Length; a++)
        {
            // respect is indexed by clan id, the values taken from all_clans.
            if (script_info.clan[player_clan].respect[script_info.all_clans[a]] == -1)
            {
                // The name table is indexed by the clan's index field, not by its id.
                string name = language.clan_name.language[language.language].text[script_info.clan[script_info.all_clans[a]].index];
                list.names.Add(name);
                list.colors.Add(script_info.clan[script_info.all_clans[a]].color);
                clan.Add(script_info.all_clans[a]);
            }
        }
        script_windows.SelectList(0, 0);
    }
    // список определения, с которым вы и вражеские отношения clans
    // всем  `clans` с нулевыми отношениями добавляется в список для объявления войны
    private void AddFriendClan()
    {
        list.Reset();
        clan.Clear();
        for (int a = 0; a < script_info.all_clans.Length; a++)
        {
            if (script_info.clan[player_clan].respect[script_info.all_clans[a]] == 0)
            {
                string name = language.clan_name.language[language.language].text[script_info.clan[script_info.all_clans[a]].index];
                list.names.Add(name);
                list.colors.Add(script_info.clan[script_info.all_clans[a]].color);
                clan.Add(script_info.all_clans[a]);
            }
        }
        script_windows.SelectList(0, 0);
    }
}
