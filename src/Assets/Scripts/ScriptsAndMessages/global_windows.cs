/*
 * Runs the global-map menu layer. Each frame it relabels the menu buttons from the current
 * language table, turns the first pressed button into a window index for ActivateWindow, and
 * carries out a confirmed crowning or abdication. ActivateWindow pauses the game using the
 * per-window settings in window_sit, hides every window but the requested one, records the index
 * in history and calls Activate on the shown window's component. Back uses that history to reopen
 * the previous window. The public flags and indices are set by SelectList, SelectObject,
 * DialogFunction and the button handlers, and other scripts read them.
 */
using UnityEngine;
using System.Collections; //for IEnumerator

using System.Collections.Generic; //List 


/// <summary>
/// Per-window settings, indexed in parallel with window. time is passed to script_game.Pause when
/// the window opens, and _camera decides whether camera_transform stays active while the window is
/// shown.
/// </summary>
[System.Serializable]
public class ClassGWSit
{
    public int time;
    public bool _camera;
}
public class global_windows : MonoBehaviour
{
    public Transform[] window; //Окнп в которых можно двигаться
    /// <summary>
    /// Must have an entry for every index passed to ActivateWindow, because window_sit[_num] is
    /// read before window is looped over, even on closing calls.
    /// </summary>
    public ClassGWSit[] window_sit; //Окнп в которых можно двигаться
    public Texture2D[] icons_profit; //Иконки для окна Профит
    /// <summary>
    /// Update reads button[0] to button[7] directly, so at least eight entries are needed. The
    /// global_menu text array needs at least button.Length strings.
    /// </summary>
    [SerializeField] private gui_button2[] button; //Кнопки
    [SerializeField] private gui_button2 button_king; //Кнопки

    /// <summary>
    /// Deactivated whenever a window is opened and reactivated on close, so map dragging is off
    /// while a window is up.
    /// </summary>
    [SerializeField] private Transform input;//Обьект который отключает драг камеры
    [SerializeField] private Transform camera_transform;//Обьект который отключает драг камеры
    [SerializeField] private Transform help_simple;
    //--------------------------------------
    [HideInInspector]
    public bool select_list_0, select_list_1;
    [HideInInspector]
    public bool apply, units_recruit;
    [HideInInspector]
    public int list_index_0, list_index_1;
    public int object_index;
    [HideInInspector]
    public int select_index;
    [HideInInspector]
    public bool select_object;
    public int object_index1;
    [HideInInspector]
    public int select_index1;
    [HideInInspector]
    public bool select_object1;
    [HideInInspector]
    public int apply_index;
    [HideInInspector]
    public int help_index, help_simple_index;
    [HideInInspector]
    public int back_level = -1;
    public int level = 3; //Текущий игровой уровень
    [HideInInspector]
    public int mail_index; //Тема письма
    [HideInInspector]
    public int clan_0, clan_1, war_index;
    [HideInInspector]
    public int unit_price;
    [HideInInspector]
    public string help_text_0, help_text_1; //инфо для текста подсказки
    /// <summary>
    /// Every ActivateWindow call overwrites this, closing calls included. Back reads it to drop the
    /// current window from history.
    /// </summary>
    public int window_num; //Номер окна для таймера от 0 до 14 включительно (11 окон)
    public sc_global_unit global_unit_0, global_unit_1, global_town_loss;
    public List<sc_global_unit> unit_0 = new List<sc_global_unit>();
    public List<sc_global_unit> unit_1 = new List<sc_global_unit>();
    public List<sc_global_unit> unit_all_0 = new List<sc_global_unit>();
    public List<sc_global_unit> unit_all_1 = new List<sc_global_unit>();
    public ClassGlobalMapUnit global_unit;
    public ClassMail mail;
    [HideInInspector]
    public List<int> sh_objects = new List<int>();
    [HideInInspector]
    public int sh_num;

    //ДЛЯ ИСТОРИ ВСЕХ ОТКРЫТЫХ ОКОН ЧТОБ МОЖНО БЫЛО ВЕРНУТЬСЯ
    public List<int> history = new List<int>();
    //=======================================================================

    //----------------------Scripts---------------------------------------------------
    public sc_language language;
    public sc_info script_info;
    public sc_global_game script_game;
    public sc_global_player script_player;
    public sc_body_screen body_screen;

    // Use this for initialization
    void Start()
    {
     
    }
    //-------------------------------------------------
    // Update is called once per frame
    void Update()
    {
        
            // Labels are rewritten every frame, so a change of language.language shows on the next
            // frame without reopening anything.
            for (int i = 0; i < button.Length; i++)
            {
                button[i].text = language.global_menu.language[language.language].text[i];
            }
       

            // At most one branch of this else-if chain runs per frame. It stops at the first
            // pressed button, and each branch clears its own down_pressed so a press is handled
            // once.
            if (button[0].down_pressed)
            {
                button[0].down_pressed = false;
                ActivateWindow(true, 0);
            }

            //Заполняем кнопки
            else if (button[1].down_pressed)
            {
                button[1].down_pressed = false;
                ActivateWindow(true, 1, 0, false);
            }
            else if (button[2].down_pressed)
            {
                button[2].down_pressed = false;
                // Window 2 is given a unit price of 5 and the player's own map unit data before it
                // activates.
                unit_price = 5;
                global_unit = script_player.player.GetComponent<sc_global_unit>().global_unit;
                ActivateWindow(true, 2, 1, false);
            }
            else if (button[3].down_pressed)
            {
                button[3].down_pressed = false;
                ActivateWindow(true, 40);
            }
            else if (button[4].down_pressed)
            {
                button[4].down_pressed = false;
                // VisualSave runs at once, while sc_info.Save is deferred 0.1 seconds through
                // Invoke and so runs on a later frame.
                script_game.VisualSave();
                script_info.Invoke("Save", 0.1f);
            }
            else if (button[5].down_pressed)
            {
                button[5].down_pressed = false;
                ActivateWindow(true, 36);
            }
            else if (button[6].down_pressed)
            {
                button[6].down_pressed = false;
                ActivateWindow(true, 15, 1, false);
            }
            else if (Input.GetKeyUp(KeyCode.R))
            {
                PlayerPrefs.SetInt("save", 0);
            }
            else if (button_king.down_pressed)
            {
                // A king opens window 29 if the clan of global_unit[0] owns any building, and help
                // message 6 otherwise. A non-king is checked in order: fame at least 200, respect
                // at least 100, then throne at least ten per lord in the clan. The first failed
                // check shows help 7, 8 or 9 in window 12. Passing all three opens confirmation
                // window 9 with apply_index 4. Example: a clan with 7 lords needs throne 70, and
                // help_text_1 becomes " 70".
                if (script_info.global_unit[0].king == 1)
                {
                    if (script_info.clan[script_info.global_unit[0].clan].building.Count > 0) { ActivateWindow(true, 29); }
                    else
                    {
                        help_index = 6;
                        ActivateWindow(true, 12);
                    }
                }
                else
                {

                    if (script_info.fame < 200)
                    {
                        help_index = 7;
                        ActivateWindow(true, 12);
                    }
                    else if (script_info.respect < 100)
                    {
                        help_index = 8;
                        ActivateWindow(true, 12);
                    }
                    else if (script_info.throne < (script_info.clan[script_info.global_unit[0].clan].global_unit.Count * 10))
                    {
                        help_index = 9;
                        help_text_1 = " " + (script_info.clan[script_info.global_unit[0].clan].global_unit.Count * 10);
                        ActivateWindow(true, 12);
                    }
                    else
                    {
                        help_index = 10;
                        apply_index = 4;
                        ActivateWindow(true, 9);
                    }
                }
                // Cleared after whichever king branch ran, so one press gives one window.
                button_king.down_pressed = false;

            }
            else if (button[7].down_pressed)
            {
                button[7].down_pressed = false;
                script_player.Save();
            }
        


        if (Input.GetKeyUp(KeyCode.M))
        {
            script_info.AddMoney(100000000);
            script_info.fame = 1000;
            script_info.respect = 1000;
            script_info.throne = 1000;
        }

        if (Input.GetKeyUp(KeyCode.T)) { script_game.time.day1 ++; }

        //Подтверждение: стать королем или отречься
        if (apply)
        {
            // apply_index picks the confirmed action. 4 crowns the unit on script_player.player
            // and shows help 11, and 5 removes king status from script_game.script_unit. Any other
            // value leaves apply set and does nothing here.
            if (apply_index == 4)
            {
                sc_global_unit temp_unit = script_player.player.GetComponent<sc_global_unit>();
                script_info.SetKing(temp_unit, 1);
                apply = false;
                apply_index = 0;
                help_index = 11;
                ActivateWindow(true, 12);
            }
            else if (apply_index == 5)
            {
                script_info.SetKing(script_game.script_unit, 0);
                // Abdicating with more than 10000 money costs two thirds of it. Example: 30000 /
                // 1.5 = 20000 is passed as -20000.
                if (script_info.money > 10000) { script_game.AddMoney(-(int)(script_info.money / 1.5f), true); }
                apply = false;
                apply_index = 0;
            }
        }
    }

    //---------------------Окна--------------------------
    public void ActivateWindow(bool _active, int _num = 0, int _time = 0, bool _camera = true)
    {  

        window_num = _num;

        // The pause length comes from the window's entry in window_sit.
        script_game.Pause(_active, window_sit[_num].time);

        input.gameObject.SetActive(!_active);

        // While a window is open the camera object follows that window's _camera setting. On close
        // it is re-enabled whatever that setting says.
        camera_transform.gameObject.SetActive(window_sit[_num]._camera);
        if (!_active) { camera_transform.gameObject.SetActive(true); }

        script_game.MoneyVisualFalse();

        //------------------------For back-----------------------------
        history.Remove(_num);
        // _num is removed first, so reopening a window moves it to the end instead of adding a
        // duplicate. Example: [1,2] becomes [2,1] when 1 is opened. Window 0 empties the history,
        // and any other index is appended even when _active is false.
        if (_num == 0) { history.Clear(); }
        else
        {
            history.Add(_num);
        }
        // Every entry except _num is deactivated, so at most one window is visible. The matched
        // window gets Activate from the first listed component it carries.
        for (int i = 0; i < window.Length; i++)
        {
            if (i == _num)
            {
                window[i].gameObject.SetActive(_active);
                if (_active)
                {
                    if (window[i].GetComponent<gwn_map>()) { window[i].GetComponent<gwn_map>().Activate(); }
                    else if (window[i].GetComponent<gwn_units>()) { window[i].GetComponent<gwn_units>().Activate(); }
                    else if (window[i].GetComponent<gwn_unit_info>()) { window[i].GetComponent<gwn_unit_info>().Activate(); }
                    else if (window[i].GetComponent<gwn_fight>()) { window[i].GetComponent<gwn_fight>().Activate(); }
                    else if (window[i].GetComponent<gwn_auto_fight>()) { window[i].GetComponent<gwn_auto_fight>().Activate(); }
                    else if (window[i].GetComponent<gwn_many_units>()) { window[i].GetComponent<gwn_many_units>().Activate(); }
                    else if (window[i].GetComponent<gwn_units_town>()) { window[i].GetComponent<gwn_units_town>().Activate(); }
                    
                    else if (window[i].GetComponent<gwn_booty>()) { window[i].GetComponent<gwn_booty>().Activate(); }

                    else if (window[i].GetComponent<gwn_inventory>()) { window[i].GetComponent<gwn_inventory>().Activate(); }
                    else if (window[i].GetComponent<gwn_shop>()) { window[i].GetComponent<gwn_shop>().Activate(); }
                    else if (window[i].GetComponent<gwn_sale>()) { window[i].GetComponent<gwn_sale>().Activate(); }
                    else if (window[i].GetComponent<gwn_profit>()) { window[i].GetComponent<gwn_profit>().Activate(); }
                    else if (window[i].GetComponent<gwn_level>()) { window[i].GetComponent<gwn_level>().Activate(); }
                    else if (window[i].GetComponent<gwn_player_menu>()) { window[i].GetComponent<gwn_player_menu>().Activate(); }

                    else if (window[i].GetComponent<gwn_fight_set>()) { window[i].GetComponent<gwn_fight_set>().Activate(); }
                    else if (window[i].GetComponent<gwn_army>()) { window[i].GetComponent<gwn_army>().Activate(); }

                    else if (window[i].GetComponent<gwn_war_peace>()) { window[i].GetComponent<gwn_war_peace>().Activate(); }
                    else if (window[i].GetComponent<gwn_wp_aply>()) { window[i].GetComponent<gwn_wp_aply>().Activate(); }
                    else if (window[i].GetComponent<gwn_town_control>()) { window[i].GetComponent<gwn_town_control>().Activate(); }
                    else if (window[i].GetComponent<gwn_shop2>()) { window[i].GetComponent<gwn_shop2>().Activate(); }

                    else if (window[i].GetComponent<gwn_dialog>()) { window[i].GetComponent<gwn_dialog>().Activate(); }

                    else if (window[i].GetComponent<gwn_clans>()) { window[i].GetComponent<gwn_clans>().Activate(); }
                    else if (window[i].GetComponent<gwn_shop_ships>()) { window[i].GetComponent<gwn_shop_ships>().Activate(); }
                    else if (window[i].GetComponent<gwn_bisnes>()) { window[i].GetComponent<gwn_bisnes>().Activate(); }


                }
            }
            else
            {
                window[i].gameObject.SetActive(false);
            }
        }
    }
    //-----------------------------------------------
    public void SelectList(int _num = 0, int _index = 0)
    {
        // Stores a chosen list position in slot 0 or 1 and raises that slot's flag. Any other
        // _index is ignored.
        if (_index == 0)
        {
            list_index_0 = _num;
            select_list_0 = true;
        }
        else if (_index == 1)
        {
            list_index_1 = _num;
            select_list_1 = true;
        }
    }
    //------------------------------------
    public void SelectObject(int _index, List<int> _objects, int _object = 0)
    {
        // _object is clamped down to the last element. Example: with 3 objects and _object 5,
        // select_index becomes 2 and object_index becomes _objects[2]. An empty list sets both to
        // 0, and the slot's flag is raised either way.
        if (_index == 0)
        {
            if (_objects.Count > 0)
            {
                if (_object >= _objects.Count) { _object = _objects.Count - 1; }
                object_index = _objects[_object];
                select_index = _object;
            }
            else
            {
                object_index = 0;
                select_index = 0;
            }
            select_object = true;
        }
        else if (_index == 1)
        {
            if (_objects.Count > 0)
            {
                if (_object >= _objects.Count) { _object = _objects.Count - 1; }
                object_index1 = _objects[_object];
                select_index1 = _object;
            }
            else
            {
                object_index1 = 0;
                select_index1 = 0;
            }
            select_object1 = true;
        }
    }
    //==============================Загрузка левела=====================
    public void LoadLevel(int _level)
    {
        //Pause
        Time.timeScale = 1;
        //Save
        PlayerPrefs.SetInt("LoadLevel", _level);
        // Time.timeScale carries across scenes, so it is reset to 1 before leaving. The target
        // level is stored in PlayerPrefs under "LoadLevel", and then the "Loading" scene opens.
        Application.LoadLevel("Loading"); //global
    }
    //============================
    public void Back()
    {
        // Drops the current window and reopens the newest one left. Example: with history [3,7]
        // and window_num 7, window 3 reopens. ActivateWindow removes and re-adds 3, so it stays
        // last. With nothing left, closing through index 0 also clears history.
        history.Remove(window_num);
        if (history.Count > 0) { ActivateWindow(true, history[history.Count - 1]); }
        else { ActivateWindow(false, 0); }

    }
    //------------------Правила------------------
    public void Help(int _num)
    {
        // Shows the simple help object and records the topic in help_simple_index.
        help_simple.active = true;
        help_simple_index = _num;
    }
    //--------------------------------Диалог с боссом---------------------
    public int DialogFunction(int _num)
    {
        // Returns a dialog result code. 0 means nothing applied, which includes case 3: that case
        // only opens window 5.
        int temp_int = 0;
        switch (_num)
        {
            case 1:
                // Fame is granted once per lord. The "lord_fame" key for global_unit_1's index is
                // set on the first grant, so the result is 1 the first time and 2 after that.
                if (PlayerPrefs.GetInt("lord_fame" + global_unit_1.global_unit.index) == 0)
                {
                    script_game.AddFame(10);
                    PlayerPrefs.SetInt("lord_fame" + global_unit_1.global_unit.index, 1);
                    temp_int = 1;
                }
                else { temp_int = 2; }
                break;
            case 2:
                // Returns the first match in this order: 11 if the player unit is king, 6 if fame
                // is below 200, 7 if respect is below 100. Only after those does the throne
                // request get decided.
                if (script_game.script_unit.global_unit.king == 1) { temp_int = 11; }
                else if (script_info.fame < 200)  { temp_int = 6; }
                else if (script_info.respect < 100) { temp_int = 7; }
                else if (PlayerPrefs.GetInt("lord_throne" + global_unit_1.global_unit.index) == 0)
                {
                    // d_throne holds this lord's single roll. Random.Range(1, 3) with int
                    // arguments gives 1 or 2. A roll of 1 grants 20 throne once and sets
                    // "lord_throne", so later talks return 10. A roll of 2 returns 9 on every
                    // later talk while d_throne keeps its value.
                    if (global_unit_1.d_throne == 0)
                    {
                        global_unit_1.d_throne = Random.Range(1, 3);
                        if (global_unit_1.d_throne == 1)
                        {
                            PlayerPrefs.SetInt("lord_throne" + global_unit_1.global_unit.index, 1);
                            script_game.AddThrone(20);
                            temp_int = 8;
                        }
                        else { temp_int = 9; }
                    }
                    else if (global_unit_1.d_throne == 1) { temp_int = 10;}
                    else { temp_int = 9; }
                }
                else { temp_int = 10; }
                break;
            case 3:
                ActivateWindow(true, 5);
                break;
        }
        return temp_int;
    }
}
