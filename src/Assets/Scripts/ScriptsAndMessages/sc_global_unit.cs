/*
 * Keeps one unit on the global map, with its army stacks, clan colour and floating name label.
 * Lords have global_unit.type 0; other types are filed in their clan's building list. Start
 * restores a dead lord, totals the army and schedules timers: TimerFrom5To10 keeps rescheduling
 * itself, recruits for non-player units and re-files lords into the map sector that contains them.
 * ColculateSolders recomputes unit_count and power after army changes, though AddUnits calls it
 * only when script_info is set. Loss either sends a beaten lord to a building or hands a captured
 * town to the winner through NewClan, which moves the unit between clan lists.
 */
using UnityEngine;
using System.Collections.Generic; //List 
public class sc_global_unit : MonoBehaviour
{
    public ClassGlobalMapUnit global_unit; //Свойства юнита
    public ClassGlobalSector sector;
    /// <summary>
    /// Non-null while engaged. It stops recruiting in TimerFrom5To10 and hides the name label in
    /// ActivateName. It also makes a town's Loss defer this unit's clan change into new_clan.
    /// </summary>
    public Transform fight; //юнит с кем бьюсь
    public int power;
    public int place;
    /// <summary>
    /// 0 means not rolled yet. DialogFunction in global_windows stores 1 or 2 here.
    /// </summary>
    public int d_throne; //Для диалога с игроком
    public bool player; //юнит управляемый игроком
    public bool hide; //юнит убежал
    public bool siege; //юнита осаждают
    public bool draw_name; //Рисуется имя
    public Color color;

    public List<int> inventory = new List<int>(); //Трофеи
    public List<Transform> friend = new List<Transform>(); //Союзники, которые нападают если нападаем мы

    public sc_global_game script_game;
    private sc_global_move script_move;
    public sc_info script_info;
    //------------------Draw name--------------------------
    [SerializeField] private TextMesh name_text_mesh;
    [SerializeField] private TextMesh name_text_mesh_fon;

    [SerializeField] private Transform king_ob; //Оьъект корона
    /// <summary>
    /// Seconds since the last InCamera check. Update compares it with camera_timer_max.
    /// </summary>
    private float camera_timer;    
    private bool gui_name, gui_king;
    private Rect rect_king;
    private Vector2 name_pos;
    private string name_text;
    //-----Optimization----------
    public Vector3 temp_color;

    /// <summary>
    /// Multiplier applied to the summed power in ColculateSolders.
    /// </summary>
    public int power_index = 1; //Сила армии юнита. Игрок с командиром = 2
    /// <summary>
    /// -1 means no pending clan change. Loss stores a clan here for a fighting owner, and
    /// FightFalse applies it.
    /// </summary>
    public int new_clan = -1;
    private float camera_timer_max = 1;
    //------------------------------------------------------
    void Awake()
    {
        // Looked up by object name only when not assigned in the inspector, so objects named
        // "GlobalGame" and "Info" must exist.
        if (!script_game) { script_game = GameObject.Find("GlobalGame").GetComponent<sc_global_game>(); }
        if (!script_info) { script_info = GameObject.Find("Info").GetComponent<sc_info>(); }
    }
    // Use this for initialization
    void Start()
    {
        
        script_move = GetComponent<sc_global_move>();
        // A lord saved as dead is put back into its army before the soldier totals are computed.
        if (global_unit.lord_death == 1) { RestoreLord(); }

        SetColor();

        //Прибавляем солдат если их мало
        ColculateSolders();
        //Лоссимся на старте
        Invoke("StartLoss", 0.001f);

        // Timers start at random offsets. TimerFrom5To10 and Timer5 reschedule themselves.
        // AddToSector runs once from here, and later only from TimerFrom5To10 for lords.
        Invoke("TimerFrom5To10", Random.Range(5.0f, 10.0f)); //Атакуем если нужно
        Invoke("Timer5", Random.Range(0, 1.0f));
        Invoke("AddToSector", Random.Range(3f, 5f));
    }
    void Update()
    {

        camera_timer += Time.deltaTime;
        // InCamera resets camera_timer and sets a distance-based interval, so far units are
        // checked less often.
        if (camera_timer > camera_timer_max) { InCamera(); }
    }
    void LateUpdate()
    {

        if (draw_name) { DrawName(); }//Рисуем имя

    }
    void TimerFrom5To10()
    {
        // Rescheduled before the pause check, so the cycle keeps going while the game is paused.
        Invoke("TimerFrom5To10", Random.Range(5.0f, 10.0f));
        if (script_game.pause) { return; }
        //Пополняем армию если это не игрок и нет врага рядом
        if (!player && global_unit.attack && !fight)
        {
            // Runs only for non-player units with attack set and no fight, and only for buildings
            // or lords flagged hide. With int Random.Range the upper bound is excluded. Below
            // min_units a unit gets 2 to 4 soldiers. Below max_units a lord gets 0 to 2, and a
            // building has a 1-in-5 chance of 0 or 1. At or above max_units there is a 1-in-10
            // chance of 0 or 1.
            if (hide || global_unit.type != 0)
            {
                if (global_unit.unit_count < global_unit.min_units) { AddSoldersOldClan(2, 5); }
                else if (global_unit.unit_count < global_unit.max_units)
                {
                    if (global_unit.type == 0) { AddSoldersOldClan(0, 3); }//Лорд
                    else
                    {
                        int temp_int = Random.Range(0, 5);
                        if (temp_int == 0) { AddSoldersOldClan(0, 2); }
                    }
                }
                else
                {
                    int temp_int = Random.Range(0, 10);
                    if (temp_int == 0) { AddSoldersOldClan(0, 2); }
                }
            }
        }

        // Lords are re-filed on every tick so that moving lords stay in the right sector.
        if (global_unit.type == 0) { AddToSector(); }
    }
    void Timer5()
    {
        Invoke("Timer5", 5);
        if (script_game.pause) { return; }


    }

    //------------В поле видимости камеры-------------------------
    public void InCamera()
    {
        // Within 150 units of the camera the name label shows and HideIcon(true) is called;
        // farther away the reverse happens. The next check waits distance/100 seconds, capped at
        // 10, plus 0 to 2 random. Example: at 400 units the wait is 4 to 6 s, and at 2000 units it
        // is 10 to 12 s.
        float distance = Vector3.Distance(transform.position, script_game._camera.position);
        if (distance < 150)
        {
            if (script_move) { script_move.HideIcon(true); }
            ActivateName(true);
            draw_name = true;
        }
        else
        {
            if (script_move) { script_move.HideIcon(false); }
            ActivateName(false);
            draw_name = false;
        }
        camera_timer = 0;
        camera_timer_max = distance / 100 ;
        if (camera_timer_max > 10) { camera_timer_max = 10; }
        camera_timer_max += Random.Range(0, 2f);
    }
    //-------------------Посчитать силу юнита------------------------------------------
    public void ColculateSolders()
    {
        
        // unit_count sums every stack's count. power sums count times the level of that type in
        // the stack's clan, then is multiplied by power_index. Example: 3 soldiers of level 2 and
        // 1 of level 5 with power_index 2 give unit_count 4 and power (6+5)*2 = 22.
        global_unit.unit_count = 0;
        power = 0;
        for (int i = 0; i < global_unit.unit.Count; i++)
        {
            global_unit.unit_count += global_unit.unit[i].count;
            power += (script_info.clan[global_unit.unit[i].clan].units[global_unit.unit[i].type].level * global_unit.unit[i].count);
        }
        power *= power_index;
    }
    //-----------------------Добавить или отнять юнитов-----------------------------------------
    public void AddUnits(bool _add, List<ClassGlobalTypeUnit> _units)
    {
        // Adds or removes each listed stack through List.Add and List.Remove. Totals are
        // recomputed only when script_info is set.
        for (int i = 0; i < _units.Count; i++)
        {
            if (_add) { global_unit.unit.Add(_units[i]); }
            else { global_unit.unit.Remove(_units[i]); }
        }
        if (script_info)
        {
            ColculateSolders();
        }
    }
    //-------------------------Добавить юнита если такой уже есть то увеличить количество---------------------------------------
    public void AddSolders(ClassGlobalTypeUnit _solders)
    {
        // A stack matching clan, type and lord flag absorbs the new count. Otherwise _solders is
        // appended as a new stack.
        for (int i = 0; i < global_unit.unit.Count; i++)
        {
            if (global_unit.unit[i].clan == _solders.clan && global_unit.unit[i].type == _solders.type && global_unit.unit[i].lord == _solders.lord)
            {
                global_unit.unit[i].count += _solders.count;
                ColculateSolders();
                return;
            }
        }
        global_unit.unit.Add(_solders);
        ColculateSolders();
    }
    //-------------------------Добавить ОДНОГО юнита - который лорд в начало сиска---------------------------------------
    public void AddSoldersSingle(ClassGlobalTypeUnit _solders, bool _insert = false)
    {
        // Adds exactly one soldier. A matching stack grows by 1; otherwise a new one-count stack
        // is appended, or inserted at index 0 when _insert is set. RestoreLord relies on that
        // insert, because its early-return check looks at unit[0].lord.
        ClassGlobalTypeUnit new_solder = new ClassGlobalTypeUnit();
        new_solder.clan = _solders.clan;
        new_solder.type = _solders.type;
        new_solder.lord = _solders.lord;
        new_solder.count = 1;
        //Проверяем есть ли такой юнит - если да то количество -- (ДЛЯ КОРОЛЯ) 
        for (int i = 0; i < global_unit.unit.Count; i++)
        {
            if (global_unit.unit[i].clan == new_solder.clan && global_unit.unit[i].type == new_solder.type && global_unit.unit[i].lord == _solders.lord)
            {
                global_unit.unit[i].count += 1;
                ColculateSolders();
                return;
            }
        }
        if (_insert) { global_unit.unit.Insert(0, new_solder); }
        else { global_unit.unit.Add(new_solder); }
        ColculateSolders();
    }
    //-----------------------Добавить всадников себе---------------------------
    public void AddSoldersClan(int _min, int _max)
    {
        // Own-clan soldiers of type 1. The count comes from Random.Range(_min, _max), which
        // excludes _max.
        ClassGlobalTypeUnit new_solder = new ClassGlobalTypeUnit();
        new_solder.clan = global_unit.clan;
        new_solder.type = 1;
        new_solder.count = Random.Range(_min, _max);
        AddSolders(new_solder);
    }
    //------------------Добавить рандомых солдат--------------------------------
    //Squad - 0 - classic; 1 - midle, 2 - babies, 3 - scout
    //type - 2 - простой город
    public void AddSoldersOldClan(int _min, int _max, int _type = 0)
    {

        //Проверям может ли лорд  должен ли нанимать юнитов
        if (global_unit.clan == 0 && global_unit.recruit == 2) { return; }
        //Проверяем какого клана(расы) юнитов будем добавлять
        ClassGlobalTypeUnit new_solder = new ClassGlobalTypeUnit();
        // Recruits come from old_clan, not the current clan. Clan 0 units with recruit 2 have
        // already returned above. If old_clan defines type groups, a unit id is drawn at random
        // from type[type_clan].unit, and otherwise from squad_type[squad].value.
        new_solder.clan = global_unit.old_clan;

            if(script_info.clan[global_unit.old_clan].type.Length > 0)
            {
                new_solder.type = script_info.clan[global_unit.old_clan].type[global_unit.type_clan].unit[Random.Range(0, script_info.clan[global_unit.old_clan].type[global_unit.type_clan].unit.Length)];
            }
            else
            {
                new_solder.type = script_info.clan[global_unit.old_clan].squad_type[global_unit.squad].value[Random.Range(0, script_info.clan[global_unit.old_clan].squad_type[global_unit.squad].value.Length)];
            }

        new_solder.count = Random.Range(_min, _max);
        //Проверяем, король ли игрок в нашем клане
        if (script_game.script_unit.global_unit.king == 1 && global_unit.clan == script_game.script_unit.global_unit.clan)
        {
            // When the player is king of this unit's clan and recruit is 1,
            // script_game.AddSoldersOldClan must return true or nothing is added.
            if (global_unit.recruit == 1)//Пробуем нанять алмазами
            {
                if (!script_game.AddSoldersOldClan(new_solder)) { return; }
            }
        }
        AddSolders(new_solder);
    }
    //======================================================================
    public void RemoveSolders(int _solder)
    {
        // Removes one soldier from stack _solder. An empty stack is deleted, which shifts every
        // later stack index down by one.
        if (global_unit.unit[_solder].count > 0)
        {
            global_unit.unit[_solder].count--;
        }
        if (global_unit.unit[_solder].count <= 0)
        {
            global_unit.unit.RemoveAt(_solder);
        }
        ColculateSolders();
    }
    //-----------------------Спор с другим юнитом----------------------------------
    public void HitUnit(Transform _unit )
    {
        // The target must carry sc_global_unit; script_game resolves the clash.
        script_game.HitUnit(this, _unit.GetComponent<sc_global_unit>());
    }
    //-------------------------Вставляем компоненты---------------------------------
    public void ActivateComponents(bool _activate)
    {
        if(GetComponent<sc_global_move>()) { GetComponent<sc_global_move>().enabled = _activate; }
        if(GetComponent<sc_global_bot>()) { GetComponent<sc_global_bot>().enabled = _activate; }
        ActivateName(_activate);
        
    }
    //------------------------Вставляем компоненты---------------------------------
    public void FightFalse()
    {
        // Clears the bot's enemy and applies any clan change that Loss deferred while this unit
        // was fighting.
        if (GetComponent<sc_global_bot>()) { GetComponent<sc_global_bot>().enemy = null; }
        if(new_clan >= 0) { NewClan(new_clan); }
    }
    //-----------------------------------смена клана-------------------------
    public void NewClan(int _clan)
    {
        // Moves this unit's index from the old clan's list to the new clan's list: global_unit for
        // lords, building otherwise. SetColor then recolours and reloads the label, and new_clan
        // is reset so a deferred change is not applied twice.
        if (global_unit.type == 0) { script_info.clan[global_unit.clan].global_unit.Remove(global_unit.index); }
        else if (global_unit.type != 0) { script_info.clan[global_unit.clan].building.Remove(global_unit.index); }
        global_unit.clan = _clan;
        SetColor();
        new_clan = -1;
        if (global_unit.type == 0) { script_info.clan[global_unit.clan].global_unit.Add(global_unit.index); }
        else if (global_unit.type != 0) { script_info.clan[global_unit.clan].building.Add(global_unit.index); }

    }
    //-------------------------------------перемещаемся в другое место-------------------------------------
    public void Loss(ClassGlobalMapUnit _unit)
    {
        // A player loss makes script_game run DrawNames 0.1 s later.
        if (player) { script_game.Invoke("DrawNames", 0.1f); }
        //---Для Лордов----
        if (global_unit.type == 0)
        {
        //перемещаемся домой
            Transform target = null;
            sc_global_unit script_target = null;
            // Destination order for a beaten lord: the home entry if home > 0 and it exists, then
            // a random building of its own clan, then the first building whose clan respect toward
            // this clan is not 1. With none found, the lord is only restored where it stands.
            if (global_unit.home > 0) { target = script_game.unit[global_unit.home]; }
            if (!target && script_info.clan[global_unit.clan].building.Count > 0)
            { target = (script_game.unit[script_info.clan[global_unit.clan].building[Random.Range(0, script_info.clan[global_unit.clan].building.Count)]]); }
            if (!target)
            {
                for (int i = 0; i < script_game.buildings.Count; i++)
                {
                    if (script_info.clan[script_game.buildings[i].global_unit.clan].respect[global_unit.clan] != 1)
                    {
                        target = script_game.buildings[i].transform;
                        break;
                    }
                }
            }
            if (!target) { RestoreLord(); return; }
            script_target = target.GetComponent<sc_global_unit>();
            // The lord jumps to the building. A non-player lord then starts a clash there unless
            // the building clan's respect toward it is -1.
            transform.position = target.position;
            //Вставляем спор
            if (!player && script_info.clan[global_unit.clan].respect[script_target.global_unit.clan] != -1) { HitUnit(target); }

            //Возаращаем кенга-лорда
            RestoreLord();
        }

        //---Для города----
        else
        {
            // The captured town joins the winner's clan and recruits from min_units/3 up to
            // min_units-1 soldiers. Example: with min_units 30 that is 10 to 29.
            NewClan(_unit.clan);
            AddSoldersOldClan(global_unit.min_units / 3, global_unit.min_units, 2);

            //Если был в моей столице король то ставим сис на начало и даем шанс перовернуть ход битвы
            if (script_game.script_unit.global_unit.king == 1 && _unit.clan == script_game.script_unit.global_unit.clan)
            {
                script_game.TownLoss(this);
            }

            //---Приграды и ресурсы---
            if (global_unit.owner > 0) {
                sc_global_unit temp_u = script_game.unit[global_unit.owner].GetComponent<sc_global_unit>();
                if(temp_u.fight) {
                    temp_u.new_clan = _unit.clan;
                }
                else { temp_u.NewClan(_unit.clan); }
            }
            
            
        }
    }
    public void RestoreLord()
    {
        // Returns early when the lord is alive, the commander is not a lord, or the first stack is
        // already a lord. Otherwise the commander returns as a single soldier, placed at the front
        // when the army already has stacks.
        if (global_unit.lord_death == 0 || !global_unit.commander.lord || (global_unit.unit.Count > 0 && global_unit.unit[0].lord)) { return; }
        global_unit.commander.count = 1;
        global_unit.lord_death = 0;
        if (global_unit.unit.Count <= 0) { AddSoldersSingle(global_unit.commander); }
        else { AddSoldersSingle(global_unit.commander, true); }
    }
    //---------------Выигрываем если не сохранили пока играли-------------------------
    void StartLoss()
    {
        // A "start_loss" key for this index holds the winner's index in script_info.global_unit.
        // Loss is replayed once and the key is deleted, so it does not repeat on the next start.
        if (PlayerPrefs.HasKey("start_loss" + global_unit.index))
        {
            Loss(script_info.global_unit[PlayerPrefs.GetInt("start_loss" + global_unit.index)]);
            PlayerPrefs.DeleteKey("start_loss" + global_unit.index);
        }
    }
    //----------------Ставим цвет клану-------------------------------------
    void SetColor()
    {
        color = script_info.clan[global_unit.clan].color;
        LoadName();
        
    }
    void AddToSector()
    {
        // The unit leaves its old sector first so it is not listed twice. It then joins the first
        // sector that Functions.HitArea matches, with half of sector_size passed for both extents.
        if(sector != null) { sector.unit.Remove(this); }
        for (int i = 0; i < script_game.sector.Count; i++)
        {
            ClassGlobalSector temp_sector = script_game.sector[i];
            if (Functions.HitArea(transform.position, temp_sector._position, script_game.sector_size / 2f, script_game.sector_size / 2f))
            {
                 sector = temp_sector;
                 temp_sector.unit.Add(this);
                 break;
            }
        }

    }
    //-----------------Отрисовка имени---------------------------- 
    void LoadName()
    {
        //Делаем короной и рамку такого же цвета 
        ActivateKing();
        // The label sits global_unit.scale above the unit in the clan colour. Type 1 units get
        // font size 150 on both text meshes.
        name_text_mesh.gameObject.SetActive(true);
        name_text_mesh.transform.localPosition = new Vector3(0, global_unit.scale, 0);
        name_text_mesh.color = color;
        if (global_unit.type == 1)
        {
            name_text_mesh.fontSize = 150;
            name_text_mesh_fon.fontSize = 150;
        }

    }
    //------------------Рисование имени-------------------------------------
    void DrawName()
    {
        //Игрок,Город,Имя
        string temp_name = global_unit.name;
        // name_index > 0 replaces the stored name with the localized one. The label reads name,
        // dash, soldier count, such as "Name-42", and is turned to match the main camera's
        // rotation every LateUpdate while draw_name is set.
        if (global_unit.name_index > 0) { temp_name = script_game.language.unit_name.language[script_game.language.language].text[global_unit.name_index]; }
        string name = temp_name + "-" + global_unit.unit_count;
        name_text_mesh.text = name;
        name_text_mesh_fon.text = name;
        name_text_mesh.transform.eulerAngles = Camera.main.transform.eulerAngles;
    }
    //--------------------активация имени-------------------------------------------
    public void ActivateName(bool _activate)
    {
        // A request to show is overridden while fighting, when attack is off, or while paused, so
        // callers may pass true without checking these.
        if (fight || !global_unit.attack || script_game.pause) { _activate = false; }
        name_text_mesh.gameObject.SetActive(_activate);
    }
    //--------------------активация и рисование короны---------------------------------------
    public void ActivateKing()
    {
        //Если это король место жительства/столица то рисуем корону
        if (global_unit.king == 1 && script_info.clan[global_unit.clan].building.Count > 0)
        {
            king_ob.gameObject.SetActive(true);
        }
        else
        {
            king_ob.gameObject.SetActive(false);
        }
    }
    //-----------------Отрисовка имени---------------------------- 
    void DrawNameOld()
    {
        gui_name = false;
        gui_king = false;
        
            if (global_unit.attack && !script_game.pause && !fight && draw_name)
            {
                Vector3 temp_pos = transform.position;
                if (fight) { temp_pos = fight.position; }

                name_pos = Camera.main.WorldToScreenPoint(temp_pos + new Vector3(0, 3 +(global_unit.scale / 2), 0));
                
                Vector3 alt_pos = Camera.main.transform.InverseTransformPoint(temp_pos + new Vector3(0, 3 + (global_unit.scale / 2), 0));

                if (alt_pos.z > 0)
                {
                    //Игрок,Город,Имя
                    string temp_name = global_unit.name;
                    if (global_unit.name_index > 0) { temp_name = script_game.language.unit_name.language[script_game.language.language].text[global_unit.name_index]; }
                    name_text = temp_name + "-" + global_unit.unit_count;

                    //Если это король место жительства/столица то рисуем корону
                    if (global_unit.king == 1 && script_info.clan[global_unit.clan].building.Count > 0)
                    {
                        float temp_screen = (Screen.width + Screen.height) / 60;
                        rect_king = new Rect((name_pos.x - temp_screen / 2), (Screen.height - name_pos.y) - temp_screen, temp_screen, temp_screen);
                        gui_king = true;
                    }
                    gui_name = true;
                }
            }

    }

    void OnGUI()
    {


    }
}
