/*
 * Runs the world map. A game clock settles pay and income at each new day. Meetings between armies
 * and towns either open a window for the player or start a battle object between AI armies. It
 * also rolls those battles, handles their aftermath and war and peace between clans, and hands
 * both sides, the town and the reward to the shared fight info before a battle scene. Money, fame,
 * respect, throne, experience and clan relations are read and written through script_info, while
 * script_windows carries the selected units and each window is opened by its index.
 */
using UnityEngine;
using System.Collections.Generic;

//Global map manager (the map's twin of sc_game)
public class sc_global_game : MonoBehaviour
{
    /// <summary>
    /// While true, Update still fades the saved and money labels, but the game clock and the daily
    /// profit stop.
    /// </summary>
    public bool pause;
    public bool nav_mesh;
    public Transform _camera;
    public LayerMask lm_global_unit;
    public Transform fight_prefab; //battle object of two AI armies (sc_global_fight)

    //Map units: unit[global_unit.index]
    public List<Transform> unit = new List<Transform>();
    /// <summary>
    /// Each entry's global_unit.index is part of the PlayerPrefs keys that Profit reads to see
    /// which businesses a building owns.
    /// </summary>
    public List<sc_global_unit> buildings = new List<sc_global_unit>();
    public List<Transform> building_points = new List<Transform>();
    public List<ClassPathPoint> path = new List<ClassPathPoint>();
    /// <summary>
    /// Areas for GetRandomPlace: each holds a centre (_position) and half-extents (size.x on x,
    /// size.y on z).
    /// </summary>
    public List<ClassTarget> target = new List<ClassTarget>();
    public List<ClassGlobalSector> sector = new List<ClassGlobalSector>();
    public float sector_size = 100;

    //Time and money
    public ClassTime time = new ClassTime();
    /// <summary>
    /// One entry per business kind n; Profit pays bisnes[n].profit once for every building whose
    /// flag for kind n is set.
    /// </summary>
    public ClassBisnes[] bisnes;
    /// <summary>
    /// Rebuilt by Profit on each new day, with one line per nonzero income or cost.
    /// </summary>
    public List<ClassProfit> profit = new List<ClassProfit>();

    //Script
    public sc_global_unit script_unit; //the player's army
    public sc_global_player script_global_player;
    public global_windows script_windows;
    public sc_language language;
    public sc_fight_info script_fight;
    [SerializeField]
    private sc_info script_info;
    [SerializeField]
    private gui_label label_saved;
    [SerializeField]
    private gui_label lab_money_add;
    [SerializeField]
    private GUIStyle gui_style_0;
    [SerializeField]
    private float minute_time = 0.2f; //seconds of a game minute

    /// <summary>
    /// Each flag marks a visible label whose timer counts up to 3 seconds before it is hidden.
    /// </summary>
    private bool saved, money_add;
    /// <summary>
    /// minute_timer counts seconds toward the next game minute.
    /// </summary>
    private float saved_timer, money_timer, minute_timer;

    /// <summary>
    /// Finds the shared fight info by object name before anything uses script_fight.
    /// </summary>
    void Start()
    {
        script_fight = GameObject.Find("FightInfo").GetComponent<sc_fight_info>();
        label_saved.text = language.other.language[language.language].text[17];

        // The save flag chooses between loading the game and opening window 3. After a load,
        // window 14 opens when the booty is still active.
        if (PlayerPrefs.GetInt("save") == 1)
        {
            script_info.Load();
            //Back from a won battle
            if (script_fight.booty.active) { script_windows.ActivateWindow(true, 14); }
        }
        else { script_windows.ActivateWindow(true, 3); }
    }

    void Update()
    {
        // The label timers run before the pause check, so labels still disappear while the map is
        // paused.
        if (money_add)
        {
            money_timer += Time.deltaTime;
            if (money_timer > 3) { MoneyVisualFalse(); }
        }
        if (saved)
        {
            saved_timer += Time.deltaTime;
            if (saved_timer > 3)
            {
                label_saved.enabled = false;
                saved = false;
            }
        }
        if (pause) { return; }

        // One game minute passes each minute_time seconds: with the default 0.2, an hour takes 12
        // seconds and a day 288 seconds.
        minute_timer += Time.deltaTime;
        if (minute_timer >= minute_time)
        {
            // The timer resets to 0 rather than subtracting, so at most one minute advances per
            // frame.
            minute_timer = 0;
            time.minute++;
            if (time.minute >= 60) { time.minute = 0; time.hour++; }
            // day keeps the running count, while day1 only flags the change for the check below.
            if (time.hour >= 24) { time.hour = 0; time.day++; time.day1++; }
        }
        // Runs once per day change, after the clock has rolled over to 0:00, and clears the flag
        // before paying.
        if (time.day1 > 0)
        {
            time.day1 = 0;
            Profit();
        }
    }

    //-------------------------Time and GUI----------------------------------
    public void Pause(bool _active, int _time_scale)
    {
        // Pausing sets Time.timeScale to the given value, so 0 also freezes deltaTime-driven code
        // elsewhere, while the pause flag alone stops the clock here. Unpausing always restores 1.
        pause = _active;
        if (_active) { Time.timeScale = _time_scale; }
        else { Time.timeScale = 1; }
    }

    /// <summary>
    /// Money changes through script_info first. The label only shows for a nonzero amount when a
    /// visual is asked for.
    /// </summary>
    public void AddMoney(int _money, bool _visual)
    {
        script_info.AddMoney(_money);
        if (_visual && _money != 0)
        {
            // Negative text and red are set first and then replaced for a gain: -50 shows "-50" in
            // red, and 50 shows "+50" in yellow.
            lab_money_add.text = _money.ToString();
            lab_money_add.gui_style.normal.textColor = Color.red;
            if (_money > 0)
            {
                lab_money_add.text = "+" + _money;
                lab_money_add.gui_style.normal.textColor = Color.yellow;
            }
            lab_money_add.enabled = true;
            money_add = true;
            // Restarting the timer keeps a new amount on screen for a full 3 seconds, even if an
            // earlier one was showing.
            money_timer = 0;
        }
    }

    /// <summary>
    /// Hides the money label at once; Update calls this when its 3 seconds run out.
    /// </summary>
    public void MoneyVisualFalse()
    {
        lab_money_add.enabled = false;
        money_add = false;
    }

    /// <summary>
    /// Shows the saved label; Update hides it 3 seconds later.
    /// </summary>
    public void VisualSave()
    {
        label_saved.enabled = true;
        saved = true;
        saved_timer = 0;
    }

    /// <summary>
    /// Each reward is clamped to 0..1000: fame 990 plus 30 gives 1000, and 5 minus 20 gives 0.
    /// </summary>
    public void AddFame(int _value) { script_info.fame = Mathf.Clamp(script_info.fame + _value, 0, 1000); }
    public void AddRespect(int _value) { script_info.respect = Mathf.Clamp(script_info.respect + _value, 0, 1000); }
    public void AddThrone(int _value) { script_info.throne = Mathf.Clamp(script_info.throne + _value, 0, 1000); }

    //_position: screen point (y from the bottom)
    public void DrawText(Vector3 _position, string _text, int _gui_style, Color _color)
    {
        // Font size follows the screen: at 1920x1080 it is (1920+1080)*0.01 = 30. The GUI calls
        // mean this runs only inside an OnGUI pass.
        float f_temp = (Screen.width + Screen.height) * 0.01f;
        gui_style_0.fontSize = (int)f_temp;
        // GUI space counts y from the top, so the screen point's y is flipped.
        Rect rect = new Rect(_position.x, Screen.height - _position.y, 100, 100);

        GUI.color = Color.black;
        // A black copy drawn a tenth of the font size up and to the left (3 pixels at size 30)
        // gives the text a shadow.
        GUI.Label(new Rect(rect.x - f_temp / 10f, rect.y - f_temp / 10f, 100, 100), _text, gui_style_0);
        GUI.color = _color;
        GUI.Label(rect, _text, gui_style_0);
        // Restores white so later GUI drawing is not tinted.
        GUI.color = Color.white;
    }

    //Called by Invoke after the player was moved home
    void DrawNames()
    {
        // Asks each map unit to update itself through InCamera.
        for (int i = 0; i < unit.Count; i++) { unit[i].GetComponent<sc_global_unit>().InCamera(); }
    }

    /// <summary>
    /// Sums info[0] of the object record behind each slot's value[0]. Slots 0..2 always count and
    /// later slots count only with _weapon: slots worth 5, 3, 2 and 10 give 10 without it and 20
    /// with it.
    /// </summary>
    public int CalculateArmor(ClassGlobalUnit _unit, bool _weapon)
    {
        float f_temp = 0;
        for (int i = 0; i < _unit.armor.Length; i++)
        {
            if (_weapon || i < 3) { f_temp += script_info.objects[_unit.armor[i].value[0]].info[0]; }
        }
        return (int)f_temp;
    }

    //-------------------------Meetings----------------------------------
    //Click on one unit: its info (4), whose "Go" leads the player there
    public void GoTo(Transform _unit, Transform _target)
    {
        // The target becomes the only unit of side 1 before window 4 opens.
        script_windows.global_unit_1 = _target.GetComponent<sc_global_unit>();
        script_windows.unit_1 = new List<sc_global_unit>();
        script_windows.unit_1.Add(script_windows.global_unit_1);
        script_windows.ActivateWindow(true, 4);
    }

    //_unit_0 has reached _unit_1
    public void HitUnit(sc_global_unit _unit_0, sc_global_unit _unit_1)
    {
        // A player on the second side is swapped into first place, so the code below always finds
        // the player, if any, in _unit_0.
        if (_unit_1.player) { HitUnit(_unit_1, _unit_0); return; }
        // Clans are at war when the respect entry is -1. Only one direction is read, since
        // SetRespect writes both.
        bool war = script_info.clan[_unit_0.global_unit.clan].respect[_unit_1.global_unit.clan] == -1;

        //Two AI units: a battle, or a lord hides in a friendly town
        if (!_unit_0.player)
        {
            // At war the AI units fight. Otherwise an AI unit meeting a unit whose type is not 0
            // hides inside it.
            if (war) { StartFight(_unit_0, _unit_1); }
            else if (_unit_1.global_unit.type != 0) { _unit_0.GetComponent<sc_global_move>().Hide(true, _unit_1.transform); }
            //The town the player waits in is attacked
            if (war && script_unit.hide && _unit_1.friend.Contains(script_unit.transform))
            {
                // Window 26 gets the player as side 0 and the attacker as side 1.
                script_windows.global_unit_0 = script_unit;
                script_windows.global_unit_1 = _unit_0;
                script_windows.ActivateWindow(true, 26);
            }
            // AI meetings end here and never reach the player's windows below.
            return;
        }

        //The player: both sides with the lords hiding in a town and the armies already fighting there
        script_windows.global_unit_0 = _unit_0;
        // Each side starts with its own unit, and new lists are made so nothing is kept from an
        // earlier meeting.
        script_windows.global_unit_1 = _unit_1;
        script_windows.unit_0 = new List<sc_global_unit>();
        script_windows.unit_1 = new List<sc_global_unit>();
        script_windows.unit_0.Add(_unit_0);
        script_windows.unit_1.Add(_unit_1);
        // Units hiding in the target join its side; AddSide skips the player and duplicates.
        for (int i = 0; i < _unit_1.friend.Count; i++) { AddSide(script_windows.unit_1, _unit_1.friend[i].GetComponent<sc_global_unit>()); }
        // If the target is already in a battle, the battle side that holds it joins side 1 and the
        // other joins side 0. For a besieged town in units1, the besiegers in units2 end up on the
        // player's side.
        if (_unit_1.fight)
        {
            sc_global_fight fight = _unit_1.fight.GetComponent<sc_global_fight>();
            bool side_1 = fight.units1.Contains(_unit_1);
            for (int i = 0; i < fight.units1.Count; i++) { AddSide(side_1 ? script_windows.unit_1 : script_windows.unit_0, fight.units1[i]); }
            for (int i = 0; i < fight.units2.Count; i++) { AddSide(side_1 ? script_windows.unit_0 : script_windows.unit_1, fight.units2[i]); }
        }
        // Separate copies: the working lists can shrink as armies are emptied, while the unit_all
        // lists keep every participant, as EndFight expects.
        script_windows.unit_all_0 = new List<sc_global_unit>(script_windows.unit_0);
        script_windows.unit_all_1 = new List<sc_global_unit>(script_windows.unit_1);

        // Windows in priority order: war or a running battle opens 5, and a target of type 0 opens
        // 25. A same-clan target with the player as king opens 10, and anything else keeps 8.
        int window = 8; //town menu
        if (war || _unit_1.fight) { window = 5; }
        else if (_unit_1.global_unit.type == 0) { window = 25; }
        else if (_unit_1.global_unit.clan == _unit_0.global_unit.clan && _unit_0.global_unit.king == 1) { window = 10; }
        script_windows.ActivateWindow(true, window);
    }

    void AddSide(List<sc_global_unit> _side, sc_global_unit _unit)
    {
        if (!_unit.player && !_side.Contains(_unit)) { _side.Add(_unit); }
    }

    //AI battle: _unit_0 attacks _unit_1 (and its hidden lords) or joins its battle
    void StartFight(sc_global_unit _unit_0, sc_global_unit _unit_1)
    {
        // Reuses the target's battle if it has one. Otherwise a new battle object spawns at the
        // target, and the target and its non-player friends go to units2.
        Transform fight = _unit_1.fight;
        if (!fight)
        {
            fight = Instantiate(fight_prefab, _unit_1.transform.position, Quaternion.identity) as Transform;
            AddToFight(fight, false, _unit_1);
            for (int i = 0; i < _unit_1.friend.Count; i++)
            {
                sc_global_unit temp = _unit_1.friend[i].GetComponent<sc_global_unit>();
                if (!temp.player) { AddToFight(fight, false, temp); }
            }
        }
        // The attacker joins the side opposite the target: in a fresh battle the target sits in
        // units2, so the attacker goes to units1.
        AddToFight(fight, !fight.GetComponent<sc_global_fight>().units1.Contains(_unit_1), _unit_0);
    }

    /// <summary>
    /// Adds the unit to both the working list and the all-time list of the chosen side, links it to
    /// the battle, then calls ActivateComponents(false) on it.
    /// </summary>
    void AddToFight(Transform _fight, bool _side_1, sc_global_unit _unit)
    {
        sc_global_fight script = _fight.GetComponent<sc_global_fight>();
        if (_side_1) { script.units1.Add(_unit); script.units_all_1.Add(_unit); }
        else { script.units2.Add(_unit); script.units_all_2.Add(_unit); }
        _unit.fight = _fight;
        _unit.ActivateComponents(false);
    }

    //-------------------------Fights----------------------------------
    //One round: each death falls on a side with the chance of the other side's power
    public ClassAutoFightUnit GlobalFight(List<sc_global_unit> _units_0, List<sc_global_unit> _units_1)
    {
        // One row per dead soldier, collected in dead.unit_0 or dead.unit_1 by the side that lost
        // him.
        ClassAutoFightUnit dead = new ClassAutoFightUnit();
        // Deaths grow with the total number of soldiers, using integer division: 25 and 17
        // soldiers give 1 + 42/10 = 5 deaths.
        int deaths = 1 + (Count(_units_0) + Count(_units_1)) / 10;
        for (int i = 0; i < deaths; i++)
        {
            // Power is summed again before each death, and the round ends early once either side
            // has none.
            int power_0 = Power(_units_0);
            int power_1 = Power(_units_1);
            if (power_0 <= 0 || power_1 <= 0) { break; }
            // Random.Range with ints excludes its max, so side 0 wins a death with chance
            // power_0/(power_0+power_1). With powers 30 and 10, the values 0..29 of 0..39 kill on
            // side 1, a 75% chance.
            if (Random.Range(0, power_0 + power_1) < power_0) { Kill(_units_1, _units_0, dead.unit_1); }
            else { Kill(_units_0, _units_1, dead.unit_0); }
        }
        return dead;
    }

    /// <summary>
    /// Sums unit_count over the armies; GlobalFight and EndFight use it as a side's soldier total.
    /// </summary>
    int Count(List<sc_global_unit> _units)
    {
        int count = 0;
        for (int i = 0; i < _units.Count; i++) { count += _units[i].global_unit.unit_count; }
        return count;
    }

    /// <summary>
    /// Sums each army's power; GlobalFight uses these totals as weights.
    /// </summary>
    int Power(List<sc_global_unit> _units)
    {
        int power = 0;
        for (int i = 0; i < _units.Count; i++) { power += _units[i].power; }
        return power;
    }

    //A random soldier of a side: his army, and his row in it
    sc_global_unit RandomSolder(List<sc_global_unit> _units, out int _row)
    {
        // Draws an index below the side's total, then subtracts row counts across every army until
        // it drops below zero. For rows of 3 and 4 and n = 5: 5-3 = 2, then 2-4 = -2, so the
        // soldier is in the second row.
        int n = Random.Range(0, Count(_units));
        for (int i = 0; i < _units.Count; i++)
        {
            for (_row = 0; _row < _units[i].global_unit.unit.Count; _row++)
            {
                n -= _units[i].global_unit.unit[_row].count;
                if (n < 0) { return _units[i]; }
            }
        }
        // If the walk runs out of rows, it returns null with row 0.
        _row = 0;
        return null;
    }

    void Kill(List<sc_global_unit> _units, List<sc_global_unit> _killers, List<ClassGlobalTypeUnit> _dead)
    {
        int row;
        sc_global_unit temp = RandomSolder(_units, out row);
        ClassGlobalTypeUnit solder = temp.global_unit.unit[row];
        // The clone is taken before RemoveSolders, so the dead record keeps the soldier's data
        // with count 1.
        ClassGlobalTypeUnit dead = solder.Clone();
        dead.count = 1;
        _dead.Add(dead);
        // A lord's row losing its last man sets lord_death on that army.
        if (solder.lord && solder.count == 1) { temp.global_unit.lord_death = 1; }
        temp.RemoveSolders(row);

        //Experience for a soldier of the killers (and the player)
        int experience = script_info.clan[solder.clan].units[solder.type].level * 10;
        // A random soldier of the killers gets 10 experience per level of the dead soldier's unit
        // type, so a level 3 unit gives 30.
        temp = RandomSolder(_killers, out row);
        temp.global_unit.unit[row].experience += experience;
        if (temp.player)
        {
            script_info.experience += experience;
            // Overflow carries over and the threshold grows by a fifth: 110 of 100 leaves 10 and a
            // new max of 120. The level also rises for clan 0's unit 0, the stored score gains 9
            // and add_level is set, with at most one level per kill.
            if (script_info.experience >= script_info.experience_max)
            {
                script_info.experience -= script_info.experience_max;
                script_info.experience_max = (int)(script_info.experience_max * 1.2f);
                script_info.clan[0].units[0].level++;
                PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + 9);
                script_info.add_level = true;
            }
        }
    }

    //After a round or a retreat: the empty armies leave, a side left empty loses, the battle object ends
    public void EndFight(List<sc_global_unit> _units_0, List<sc_global_unit> _units_1, List<sc_global_unit> _units_all_0, List<sc_global_unit> _units_all_1, Transform _fight, bool _retreat)
    {
        // Booty is flagged only when side 1 has no soldiers left, side 0 still has some, and the
        // player's army took part on side 0.
        if (Count(_units_1) <= 0 && Count(_units_0) > 0 && _units_all_0.Contains(script_unit)) { script_fight.booty.active = true; }
        // Each side is pruned with the other side's first participant as winner, so each all-time
        // list needs at least one entry.
        EndSide(_units_0, _units_all_0, _units_all_1[0].global_unit);
        EndSide(_units_1, _units_all_1, _units_all_0[0].global_unit);
        // The battle object ends when a side has no armies left or on a retreat; a null _fight is
        // skipped.
        if (_fight && (_units_0.Count == 0 || _units_1.Count == 0 || _retreat)) { _fight.GetComponent<sc_global_fight>().End(); }
    }

    /// <summary>
    /// Walks backwards so RemoveAt skips no entries. Each army with no soldiers leaves, and lords
    /// (type 0) call Loss as they go.
    /// </summary>
    void EndSide(List<sc_global_unit> _units, List<sc_global_unit> _units_all, ClassGlobalMapUnit _winner)
    {
        // A side that arrives empty returns at once, and Loss is not called for it.
        if (_units.Count == 0) { return; }
        for (int i = _units.Count - 1; i >= 0; i--)
        {
            if (_units[i].global_unit.unit_count > 0) { continue; }
            if (_units[i].global_unit.type == 0) { _units[i].Loss(_winner); } //a lord goes home
            _units.RemoveAt(i);
        }
        // Only when no army is left does every non-lord participant of the side, including towns
        // already removed above, call Loss.
        if (_units.Count > 0) { return; }
        for (int i = 0; i < _units_all.Count; i++)
        {
            if (_units_all[i].global_unit.type != 0) { _units_all[i].Loss(_winner); } //a town changes clan
        }
    }

    //Captured a town as king: its recruitment (gwn_town_loss)
    public void TownLoss(sc_global_unit _town)
    {
        script_windows.global_town_loss = _town;
        script_windows.ActivateWindow(true, 34);
    }

    //-------------------------War and peace----------------------------------
    public void DeclareWar(sc_global_unit _unit, List<sc_global_unit> _enemies)
    {
        // Sets war with the clan of each enemy outside the unit's own clan. Unlike
        // DeclareWarSingle, it opens no news window.
        for (int i = 0; i < _enemies.Count; i++)
        {
            if (_enemies[i].global_unit.clan != _unit.global_unit.clan) { SetRespect(_unit.global_unit.clan, _enemies[i].global_unit.clan, -1); }
        }
    }

    public void DeclareWarSingle(int _clan_0, int _clan_1)
    {
        // Both directions of respect are set before the news window opens.
        SetRespect(_clan_0, _clan_1, -1);
        War(_clan_0, _clan_1, 0);
    }

    public void AddDeclareWar(int _clan_0, int _clan_1)
    {
        DeclareWarSingle(_clan_0, _clan_1);
    }

    public void MakesPeaceSingle(int _clan_0, int _clan_1)
    {
        // Respect 0 ends the war, because HitUnit treats only -1 as war.
        SetRespect(_clan_0, _clan_1, 0);
        War(_clan_0, _clan_1, 1);
    }

    /// <summary>
    /// Writes both directions so the clan respect table stays symmetric.
    /// </summary>
    void SetRespect(int _clan_0, int _clan_1, int _respect)
    {
        script_info.clan[_clan_0].respect[_clan_1] = _respect;
        script_info.clan[_clan_1].respect[_clan_0] = _respect;
    }

    //News (gwn_war): 0 war, 1 peace
    void War(int _clan_0, int _clan_1, int _index)
    {
        script_windows.clan_0 = _clan_0;
        script_windows.clan_1 = _clan_1;
        script_windows.war_index = _index;
        script_windows.ActivateWindow(true, 28);
    }

    //A clan is going to attack the town of the player's clan (gwn_mail)
    public void PlayerTownAttack(int _clan, sc_global_unit _town)
    {
        // Fills a new mail with the clan and town, then sets mail_index to 1 before opening window
        // 27.
        script_windows.mail = new ClassMail();
        script_windows.mail.clan = _clan;
        script_windows.mail.unit = _town;
        script_windows.mail_index = 1;
        script_windows.ActivateWindow(true, 27);
    }

    //-------------------------Battle scene----------------------------------
    //Booty of the enemy side: its trophies, a thing of its clan, money by its power
    public void Booty()
    {
        // Side 1's armies give their inventories, one random item from a random entry of their
        // clan's booty table if it has entries, and 10 money per power point. Powers 40 and 25
        // give 650.
        ClassBooty booty = script_fight.booty;
        booty.objects.Clear();
        booty.money = 0;
        // Cleared here and set again by EndFight after a player win.
        booty.active = false;
        for (int i = 0; i < script_windows.unit_1.Count; i++)
        {
            sc_global_unit temp = script_windows.unit_1[i];
            ClassInt[] clan_booty = script_info.clan[temp.global_unit.clan].booty;
            booty.objects.AddRange(temp.inventory);
            if (clan_booty.Length > 0)
            {
                int[] value = clan_booty[Random.Range(0, clan_booty.Length)].value;
                booty.objects.Add(value[Random.Range(0, value.Length)]);
            }
            booty.money += temp.power * 10;
        }
    }

    //The two sides, the town (gate, towers, castle type) and the reward for the battle scene
    public void FightInfo()
    {
        // The castle defaults to side 1's target with team 1. A side-0 army whose type is not 0
        // takes over as castle and sets team 0.
        sc_global_unit castle = script_windows.global_unit_1;
        int power = 0;
        script_fight.team = 1;
        // The shared lists are cleared so entries from an earlier battle are not carried over.
        script_fight.FU_0.Clear();
        script_fight.FU_1.Clear();
        script_fight.siege_weapon_0.Clear();
        script_fight.siege_weapon_1.Clear();
        for (int i = 0; i < script_windows.unit_0.Count; i++)
        {
            ClassGlobalMapUnit temp = script_windows.unit_0[i].global_unit;
            script_fight.FU_0.Add(temp);
            script_fight.siege_weapon_0.AddRange(temp.siege);
            if (temp.type != 0)
            {
                castle = script_windows.unit_0[i];
                script_fight.team = 0;
            }
        }
        for (int i = 0; i < script_windows.unit_1.Count; i++)
        {
            script_fight.FU_1.Add(script_windows.unit_1[i].global_unit);
            script_fight.siege_weapon_1.AddRange(script_windows.unit_1[i].global_unit.siege);
            power += script_windows.unit_1[i].power;
        }
        script_fight.gate = castle.global_unit.gate;
        script_fight.tower = castle.global_unit.tower;
        script_fight.type_castle = castle.global_unit.type_castle;
        // Rewards come from side 1's total power in integer division: power 95 gives fame 9 and
        // respect 4.
        script_fight.info.fame = power / 10;
        script_fight.info.respect = power / 20;
    }

    //0 field, 1 castle, 2 town
    public void SetLandscape()
    {
        // The landscape is the type of side 1's target unit.
        script_fight.landscape = script_windows.global_unit_1.global_unit.type;
    }

    //Reward after the booty window
    public void AddInfo()
    {
        // Each reward goes through the 0..1000 clamp of its Add method.
        AddFame(script_fight.info.fame);
        AddRespect(script_fight.info.respect);
        AddThrone(script_fight.info.throne);
    }

    //-------------------------World----------------------------------
    //Paid recruitment in a town of the king's clan: pay or refuse
    public bool AddSoldersOldClan(ClassGlobalTypeUnit _solder)
    {
        // The price is price_index * level * 5 * count: index 2, level 3 and 4 soldiers cost 120.
        // With too little money nothing is paid and false is returned.
        ClassGlobalUnit temp = script_info.clan[_solder.clan].units[_solder.type];
        int price = temp.price_index * temp.level * 5 * _solder.count;
        if (script_info.money < price) { return false; }
        AddMoney(-price, true);
        return true;
    }

    //The ground under a point
    public Vector3 GetPosition(Vector3 _position)
    {
        // Casts down from 500 above the point over 1000 units against the lm_global_unit layers.
        // On a miss, the point comes back unchanged.
        RaycastHit hit;
        if (Physics.Raycast(_position + new Vector3(0, 500, 0), Vector3.down, out hit, 1000, lm_global_unit)) { _position = hit.point; }
        return _position;
    }

    //A point in one of the areas (sc_global_place)
    public Vector3 GetRandomPlace()
    {
        // Picks a random area, then an offset within ±size.x on x and ±size.y on z, snapped to the
        // ground. The target list must not be empty.
        ClassTarget temp = target[Random.Range(0, target.Count)];
        return GetPosition(temp._position + new Vector3(Random.Range(-temp.size.x, temp.size.x), 0, Random.Range(-temp.size.y, temp.size.y)));
    }

    //New day: soldiers' and garrisons' pay, castles', towns' and businesses' income (gwn_profit)
    void Profit()
    {
        // Profit types: 0 is the player's pay; when the player is king, 1 is garrison pay, 2 is
        // income of type 1 buildings and 3 of other buildings; 5+n is business kind n.
        profit.Clear();
        ClassGlobalMapUnit player = script_unit.global_unit;
        AddProfit(0, -Salary(player));
        if (player.king == 1)
        {
            // Indexed by profit type, so slot 0 stays zero and the loop below starts at 1.
            int[] sum = new int[4];
            List<int> building = script_info.clan[player.clan].building;
            for (int i = 0; i < building.Count; i++)
            {
                // The clan's building list holds indices into unit.
                ClassGlobalMapUnit temp = unit[building[i]].GetComponent<sc_global_unit>().global_unit;
                sum[1] -= Salary(temp);
                if (temp.type == 1) { sum[2] += temp.profit; }
                else { sum[3] += temp.profit; }
            }
            for (int i = 1; i < 4; i++) { AddProfit(i, sum[i]); }
        }
        for (int n = 0; n < bisnes.Length; n++)
        {
            int sum_bisnes = 0;
            for (int i = 0; i < buildings.Count; i++)
            {
                // The key joins the building index and the business kind, so building 12 and kind
                // 0 read "bisnes12_0".
                if (PlayerPrefs.GetInt("bisnes" + buildings[i].global_unit.index + "_" + n) == 1) { sum_bisnes += bisnes[n].profit; }
            }
            AddProfit(5 + n, sum_bisnes);
        }
        // Window 37 opens only when at least one nonzero line was added.
        if (profit.Count > 0) { script_windows.ActivateWindow(true, 37); }
    }

    void AddProfit(int _type, int _money)
    {
        // Zero amounts are dropped, so they are neither listed nor paid.
        if (_money == 0) { return; }
        ClassProfit item = new ClassProfit();
        item.type = _type;
        item.money = _money;
        profit.Add(item);
        // Money is changed silently here, since the day's lines are shown together in the profit
        // window.
        AddMoney(_money, false);
    }

    //Daily pay: a fifth of the recruit price
    int Salary(ClassGlobalMapUnit _unit)
    {
        // Each row costs price_index * level * count: index 2, level 3 and 4 soldiers give 24,
        // against 120 to recruit them.
        int sum = 0;
        for (int i = 0; i < _unit.unit.Count; i++)
        {
            ClassGlobalUnit temp = script_info.clan[_unit.unit[i].clan].units[_unit.unit[i].type];
            sum += temp.price_index * temp.level * _unit.unit[i].count;
        }
        return sum;
    }
}
