/*
 * Drives the battle scene the way a player does, through MenuTests.Start and MenuTests.Play
 * scripts of taps, button presses, keys and waits, and checks the scene's components, found by
 * object name. There are two ways in. Start writes saved preferences to a temp file and loads the
 * battle directly. FromTheMap starts a new game on the map, meets a chosen map unit and presses
 * through the fight window. Both end in Find, which rebinds game and fight to the objects of the
 * scene just loaded. Most tests poll in bounded loops and then assert, so a battle that never
 * reaches the awaited state fails an assertion instead of hanging.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The battle (build index 3), played as the start plays it: started alone it is the test battle, 75 against 75
// scaled down to the battle size ("fight_scale"); the armies stand 40 m from the middle of the field.
public class BattleTests
{
    /// <summary>
    /// Set only by Find; after any new scene load they point at the old scene's objects until Find
    /// runs again, which is why the restart test calls it.
    /// </summary>
    sc_game game;
    sc_fight fight;

    // a new run straight into the battle, with these PlayerPrefs (key, value, ...) saved before
    void Start(params object[] prefs)
    {
        // Each key and value pair becomes one tab-separated line headed by the field "i":
        // Start("fight_scale", 6) writes "i\tfight_scale\t6\n". The arguments must come in pairs,
        // since prefs[i + 1] is read for every even i; with no arguments the file is empty.
        string file = Path.GetTempFileName();
        string text = "";
        for (int i = 0; i < prefs.Length; i += 2) text += "i\t" + prefs[i] + "\t" + prefs[i + 1] + "\n";
        File.WriteAllText(file, text);
        MenuTests.Start(3, file);
        Find();
    }

    void Find()
    {
        game = GameObject.Find("Game").GetComponent<sc_game>();
        fight = GameObject.Find("Fight").GetComponent<sc_fight>();
    }

    /// <summary>
    /// Builds a new array from game.team_units on every call, so it follows the side's current
    /// list, and Team(1)[0] is whichever soldier comes first at that moment.
    /// </summary>
    sc_man_new[] Team(int team) { return game.team_units[team]._transform.Select(t => t.GetComponent<sc_man_new>()).ToArray(); }

    [Fact]
    public void Soldiers_walk_to_the_enemy_and_their_swings_hurt()
    {
        // A battle size of 6 splits the scaled-down test battle into 3 a side, as the next two
        // assertions check.
        Start("fight_scale", 6);
        MenuTests.Play("wait 2");
        Assert.Equal(3, Team(0).Length);
        Assert.Equal(3, Team(1).Length);
        // The first enemy's z is taken after the spawn; 25 s later it must have moved more than 10
        // m along the axis joining the two armies.
        float z = Team(1)[0].transform.position.z;
        MenuTests.Play("wait 25");
        Assert.True(Mathf.Abs(Team(1)[0].transform.position.z - z) > 10);
        // Dead soldiers are searched too, so a soldier who was hurt and then killed still counts
        // as a hit.
        Assert.Contains(game.units.Concat(game.death_units), t => t.GetComponent<sc_man_new>().health < t.GetComponent<sc_man_new>().health_max);
        Assert.Empty(Engine.errors);
    }

    // a new game on the map (in Rus), the player meets the bandits (their lord, 12 swordsmen) and opens his
    // battle: the fight window's Fight, the settings (battle size as saved), Fight
    void FromTheMap(int fight_scale = 30, int mobile = 0, int enemy = 134, System.Action<sc_global_game, sc_global_unit> before = null, bool near = false, string settings = null)
    {
        // A fresh temp file as the preferences store, so the new game starts from no save.
        string prefs = Path.GetTempFileName();
        MenuTests.Start(0, prefs);
        MenuTests.Play("tap 300 180", "press button_ok", "wait 0.2", "press button_ok", "wait 0.2");
        sc_global_game map = GameObject.Find("GlobalGame").GetComponent<sc_global_game>();
        // First throws unless a map unit has this name_index, so enemy must name an existing unit:
        // 134 for the bandits' lord, 11 for the castle tests.
        sc_global_unit lord = map.unit.Select(t => t.GetComponent<sc_global_unit>()).First(u => u.global_unit.name_index == enemy);
        // Runs after the map exists but before the meeting, so changes here to the lord, the
        // player's army or preferences are what the battle is built from.
        if (before != null) before(map, lord);
        map.HitUnit(map.script_unit, lord);
        // Written after the meeting and before the Fight presses, so the battle reads these values
        // for its size and its control mode.
        PlayerPrefs.SetInt("fight_scale", fight_scale);
        PlayerPrefs.SetInt("mobile", mobile);
        MenuTests.Play("wait 0.1", "press button_fight", "wait 0.1");
        // Both extras run between the two Fight presses, while the settings are on screen.
        if (near) MenuTests.Play("press tumb_nearfight");
        if (settings != null) MenuTests.Play(settings);
        // The second Fight starts the battle; the 2.5 s wait covers the scene load and the armies'
        // spawn before Find rebinds.
        MenuTests.Play("press button_fight", "wait 2.5");
        Find();
    }

    sc_fight_info FightInfo() { return GameObject.Find("FightInfo").GetComponent<sc_fight_info>(); }
    /// <summary>
    /// Reads whether battle window n is active; 26 is the end-of-battle window and 27 the next
    /// wave's, as the tests below use them.
    /// </summary>
    bool Window(int n) { return GameObject.Find("Windows").GetComponent<windows>().window[n].gameObject.activeSelf; }
    string Text(string name) { return GameObject.Find(name).GetComponent<gui_label>().text; }

    [Fact]
    public void A_battle_from_the_map_spawns_both_armies_and_the_player_among_his_own()
    {
        FromTheMap();
        Assert.Equal("Battle", Application.loadedLevelName);
        Assert.Equal(6, Team(0).Length);  // the player and his five recruits
        // The lord and his 12 swordsmen: all 19 soldiers fit in a battle size of 30.
        Assert.Equal(13, Team(1).Length);
        Assert.True(Team(0).Single(m => m.player).transform == game.player);
        // Every soldier of the player's side stands within 10 m of the first one, so the player
        // spawned with his own army.
        Assert.True(Team(0).All(m => Vector3.Distance(m.transform.position, Team(0)[0].transform.position) < 10));
        Assert.Equal("6 VS 13", Text("lab_solders"));
        Assert.Empty(Engine.errors);
    }

    // U (sc_fight's key) kills half the enemies each time: until none is left
    void KillEnemies()
    {
        // At most 8 presses, stopping as soon as the enemy side is empty; if enemies remain after
        // 8, the victory assertions that follow fail.
        for (int i = 0; i < 8 && Team(1).Length > 0; i++) MenuTests.Play("key U");
        MenuTests.Play("wait 0.2");
    }

    [Fact]
    public void A_won_battle_shows_the_losses_and_leaving_brings_the_booty_to_the_map()
    {
        FromTheMap();
        // The bandits' map index, read before the battle ends; the preference keys checked after
        // leaving are built from it.
        int bandits = FightInfo().FU_1[0].index;
        KillEnemies();
        Assert.True(Window(26));
        Assert.Equal("VICTORY", Text("lab_winer"));
        // All 13 enemies are counted as lost.
        Assert.Equal("enemy loss (13)", Text("lab_loss_1"));
        MenuTests.Play("press button_exit", "wait 0.5");
        Assert.Equal("GlobalMap", Application.loadedLevelName);
        Assert.True(FightInfo().booty.active);
        Assert.True(GameObject.Find("Windows").GetComponent<global_windows>().window[14].gameObject.activeSelf);
        // The bandits' saved soldier count is 0 once the map has taken the battle's result.
        Assert.Equal(0, PlayerPrefs.GetInt("global_unit" + bandits + "_units"));
        MenuTests.Play("press but_back", "wait 0.2");
        Assert.False(PlayerPrefs.HasKey("start_loss" + bandits)); // the map has taken the loss
    }

    [Fact]
    public void Another_wave_brings_the_survivors_that_the_battle_size_left_out()
    {
        FromTheMap(6);
        Assert.Equal(5, Team(1).Length);  // 6 of 19 soldiers: 1 of the player's, 5 bandits
        // The player is killed first; he still returns for the next wave (input_child below) and
        // counts among its 14, which are his 6 and the 8 bandits left.
        for (int i = 0; i < 5 && !Player().death; i++) MenuTests.Play("key K");
        KillEnemies();
        Assert.True(Window(26));
        // Fight on the victory window opens window 27; the Fight there starts the next wave, and
        // the 3 s wait covers its spawn.
        MenuTests.Play("press button_fight", "wait 0.1");
        Assert.True(Window(27));
        MenuTests.Play("press button_fight", "wait 3");
        Assert.False(Window(27));
        Assert.Equal(4, Team(1).Length);  // 6 of 14: 2 and 4
        Assert.True(GameObject.Find("input_child")); // the player is back with his controls
        // The 13 bandits less the 5 killed in the first wave leave 8 in the fight info.
        Assert.Equal(8, FightInfo().FU_1[0].unit.Sum(u => u.count));
    }

    sc_man_new Player() { return game.player.GetComponent<sc_man_new>(); }

    [Fact]
    public void The_players_swings_hurt_the_enemy_that_comes_to_him_and_give_experience()
    {
        Start("fight_scale", 2, "aim", 1);  // the player against one enemy, auto-aim on
        MenuTests.Play("wait 2");
        sc_man_new enemy = Team(1)[0];
        // Waits up to 40 s for the enemy to come within 2.5 m, so the swings below can reach him.
        for (int i = 0; i < 40 && Vector3.Distance(enemy.transform.position, game.player.position) > 2.5f; i++) MenuTests.Play("wait 1");
        sc_info info = GameObject.Find("Info").GetComponent<sc_info>();
        // Up to 10 swings, stopping at the first one that lowers the enemy's health; Mouse0 is the
        // swing key.
        for (int i = 0; i < 10 && enemy.health == enemy.health_max; i++)
        {
            if (Vector3.Distance(enemy.transform.position, game.player.position) > 2) MenuTests.Play("hold 192 450 0.3");  // a step closer: his spear reaches further
            MenuTests.Play("key Mouse0", "wait 1");
        }
        Assert.True(enemy.health < enemy.health_max);
        // Experience rises only when the player's own hit lands.
        Assert.True(info.experience > 0);
    }

    [Fact]
    public void The_sword_does_not_aim_at_an_enemy_behind_the_player()
    {
        Start("fight_scale", 2);  // the player against one enemy
        MenuTests.Play("wait 2");
        sc_player player = game.GetComponent<sc_player>();
        // Weapon type 0 is the sword; type 1 is the bow, as the stick test shows.
        Assert.Equal(0, player.script_man.weapon_current.type);
        Vector3 back = player._camera.forward;
        // The camera's forward is flattened onto the ground (y zeroed, then normalized), so the
        // enemy stands exactly 3 m behind the player horizontally, even with the camera tilted.
        Team(1)[0].transform.position = game.player.position - new Vector3(back.x, 0, back.z).normalized * 3;
        MenuTests.Play("wait 1");
        Assert.Null(player.script_man_enemy);
    }

    [Fact]
    public void L_opens_the_level_window_M_breaks_the_shield_and_K_hurts_the_player_until_he_dies_and_the_camera_shows_the_others()
    {
        Start("fight_scale", 6);
        MenuTests.Play("wait 2");
        // L adds one level and opens window 0; OK closes it again.
        int level = Player().level;
        MenuTests.Play("key L", "wait 0.1");
        Assert.True(Window(0));
        Assert.Equal(level + 1, Player().level);
        MenuTests.Play("press button_ok", "wait 0.1");
        Assert.False(Window(0));
        Assert.True(Player().have_shield);
        MenuTests.Play("key M");  // breaks the shield
        Assert.False(Player().have_shield);
        // K hurts the player; up to 5 presses, stopping at his death.
        for (int i = 0; i < 5 && !Player().death; i++) MenuTests.Play("key K");
        Assert.True(Player().death);
        sc_camera2 camera = GameObject.Find("Camera").GetComponent<sc_camera2>();
        // Right after the death the camera index is 0; 6 s later its target is a living soldier.
        Assert.Equal(0, camera.index);
        MenuTests.Play("wait 6");
        Assert.False(camera.target.GetComponent<sc_man_new>().death);
        MenuTests.Play("key P", "wait 2.5"); // a player and an enemy of the battle's two teams
        // Single needs exactly one soldier on side 1 without script_fight, the one P added, and
        // that soldier must fight side 0.
        Assert.Equal(0, Team(1).Single(m => !m.script_fight).team_enemy);
        Assert.Empty(Engine.errors);
    }

    /// <summary>
    /// The player's side without the player: the bots that the squad orders move.
    /// </summary>
    sc_bot_new[] Bots() { return Team(0).Where(m => !m.player).Select(m => m.GetComponent<sc_bot_new>()).ToArray(); }

    [Fact]
    public void The_squad_menu_puts_the_soldiers_in_formation_to_follow_and_the_keys_change_it()
    {
        Start("fight_scale", 10);
        MenuTests.Play("wait 3", "press but_squad", "wait 0.1");
        Assert.True(GameObject.Find("squad_menu").activeSelf);
        // Squad 0, command 2 and then close: the bots follow the player in formation, so the
        // squad's target is the player.
        MenuTests.Play("press but_squad[0]", "wait 0.1", "press but_command[2]", "wait 0.1", "press but_close", "wait 0.1");
        Assert.Null(GameObject.Find("squad_menu"));
        sc_squad squad = GameObject.Find("squad[0]").GetComponent<sc_squad>();
        Assert.Equal(game.player, squad.target);
        // Each bot's place in the formation is a child of the squad object.
        Assert.All(Bots(), b => Assert.True(b.squad_target.parent == squad.transform));
        // The formation's places, kept to show that the keys below give every bot a new one.
        Transform[] line = Bots().Select(b => b.squad_target).ToArray();
        // Keypad2 changes the squad to 1 and Alpha1 the command to 0; the squad then targets
        // itself instead of the player.
        MenuTests.Play("key Keypad2", "key Alpha1", "wait 0.1");
        Assert.Equal(1, squad.squad);
        Assert.Equal(0, squad.command);
        Assert.Equal(squad.transform, squad.target);
        Assert.All(Bots(), b => Assert.True(System.Array.IndexOf(line, b.squad_target) < 0)); // the column's places
    }

    [Fact]
    public void The_player_walks_with_the_stick_changes_to_his_bow_shoots_and_changes_the_camera()
    {
        FromTheMap(30, 1);  // the touch controls: a tap on a button does not swing too
        Vector3 start = game.player.position;
        MenuTests.Play("hold 192 450 2");  // the upper part of the stick (192 540): forward
        Assert.True(Vector3.Distance(game.player.position, start) > 2);
        MenuTests.Play("press but_nextweapon", "wait 0.5");
        Assert.Equal(1, Player().weapon_current.type);  // the bow
        // The bow's shot needs about a second to leave, hence the 1.3 s wait before looking for
        // the arrow.
        MenuTests.Play("press but_fire2", "wait 1.3");
        Assert.NotNull(GameObject.Find("arrow(Clone)"));
        sc_camera2 camera = GameObject.Find("Camera").GetComponent<sc_camera2>();
        // V cycles the camera; one press from the start gives index 3.
        MenuTests.Play("key V");
        Assert.Equal(3, camera.index);
        MenuTests.Play("press but_aim");  // auto-aim on: the aiming buttons give way to it
        Assert.Equal(1, PlayerPrefs.GetInt("aim"));
        // With auto-aim on, the first fire button is disabled.
        Assert.False(GameObject.Find("but_fire1").GetComponent<gui_button2>().enabled);
    }

    [Fact]
    public void A_castle_is_besieged_its_towers_and_the_catapults_shoot_and_the_wall_crusher_breaks_the_gate()
    {
        // the bandits' castle Derbent, with a small and a big tower; the player's army has bought two siege engines
        FromTheMap(30, 0, 11, (map, castle) => { castle.global_unit.tower[0] = 1; castle.global_unit.tower[1] = 2; map.script_unit.global_unit.siege.AddRange(new[] { 9, 9 }); });
        // Meeting unit 11 gives a castle battle.
        Assert.True(fight.castle);
        Assert.Equal(100, fight.points_sworder.Count);  // the defence points are loaded
        // The two towers set on the castle before the meeting stand on the defenders' side, and
        // the two siege engines of type 9 bought for the player's army become two catapults on the
        // attackers' side.
        Assert.Equal(2, game.team_siege[1]._transform.Count(t => t.GetComponent<sc_tower>()));
        Assert.Equal(2, game.team_siege[0]._transform.Count(t => t.GetComponent<sc_catapult>()));
        // but_cat_tar[3] sets every catapult's target type to 3, the gate.
        MenuTests.Play("wait 1", "press but_squad", "wait 0.1", "press but_cat_tar[3]", "press but_close", "wait 0.1");
        Assert.All(game.team_siege[0]._transform, t => Assert.Equal(3, t.GetComponent<sc_catapult>().target_type));  // at the gate
        bool stone = false, arrow = false;
        // Up to 80 s until the attackers may attack, noting whether a stone or an arrow was in
        // flight in any second; a found GameObject converts to true and a missing one to false.
        for (int i = 0; i < 80 && !fight.can_attack; i++)
        {
            MenuTests.Play("wait 1");
            stone |= GameObject.Find("stone(Clone)");
            arrow |= GameObject.Find("arrow(Clone)");
        }
        Assert.True(stone && arrow);
        Assert.True(fight.can_attack);  // the gate is broken: the attackers go in
        Assert.Null(GameObject.Find("gate"));
        // Every defender stands past the wall's x.
        Assert.All(Team(1), m => Assert.True(m.transform.position.x > Siege.wall_x));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void A_stone_hurts_the_defender_it_lands_beside_more_than_one_further_off()
    {
        // the bandits' castle Derbent; the player's army has bought a catapult: its first stone comes down 0.7 m from one
        // defender and about 2.4 m from another
        FromTheMap(30, 0, 11, (map, castle) => map.script_unit.global_unit.siege.Add(9));
        GameObject stone = null;
        // Up to 60 waits of 0.5 s, about 30 s, for the first stone to be in flight.
        for (int i = 0; i < 60 && !stone; i++) { MenuTests.Play("wait 0.5"); stone = GameObject.Find("stone(Clone)"); }
        sc_man_new near = Team(1)[0], far = Team(1)[1];
        Vector3 at = near.transform.position;
        // The second defender is moved 2.8 m along x from the first, so the fall point set next
        // lies at different distances from the two.
        far.transform.position = at + new Vector3(2.8f, 0, 0);
        // 0.5 m across and 0.5 m up from the first defender: about 0.71 m from him (the square
        // root of 0.5² + 0.5²) and about 2.35 m from the second (the square root of 2.3² + 0.5²).
        stone.transform.position = at + new Vector3(0.5f, 0.5f, 0);
        // A fall of 5 m/s brings the stone down within the 0.2 s wait.
        stone.GetComponent<Rigidbody>().velocity = Vector3.down * 5;
        int near_health = near.health, far_health = far.health;
        MenuTests.Play("wait 0.2");
        // The nearer defender must lose more health than the farther one, and the farther one must
        // still lose some.
        Assert.True(near_health - near.health > far_health - far.health);
        Assert.True(far.health < far_health);
    }

    [Fact]
    public void The_player_rides_his_horse_and_his_lowered_lance_strikes_the_enemy_he_rides_at()
    {
        // the horse put on in the map's inventory (its second cell); a spear and a shield taken; horses on in the options
        FromTheMap(30, 0, 134, (map, lord) =>
        {
            PlayerPrefs.SetInt("horses", 1);
            MenuTests.Play("press button[6]", "wait 0.1", "tap 230 324", "press button_take", "wait 0.1", "press button_back", "wait 0.1");
            // The player's own unit record on the map; its armour slots 3 and 4 are set to 4 and
            // 10 for the battle built next.
            ClassGlobalUnit me = GameObject.Find("Info").GetComponent<sc_info>().clan[0].units[0];
            me.armor[3].value[0] = 4;
            me.armor[4].value[0] = 10;
        });
        Assert.True(Player().horse);
        Assert.Equal(2, Player().weapon_current.horse_anim);  // the lance
        // Mouse1 lowers the lance; shield_index 1 is its lowered state.
        MenuTests.Play("key Mouse1");
        Assert.Equal(1, Player().shield_index);  // lowered
        Vector3 start = game.player.position;
        sc_info info = GameObject.Find("Info").GetComponent<sc_info>();
        // Rides forward on the stick, a second at a time for up to 10 s, until a hit gives
        // experience; the ride itself must cover more than 10 m.
        for (int i = 0; i < 10 && info.experience == 0; i++) MenuTests.Play("hold 192 450 1");
        Assert.True(Vector3.Distance(start, game.player.position) > 10);
        Assert.True(info.experience > 0);  // a hit of the player's
        // Dead soldiers are searched too, in case the lance killed the enemy it struck.
        Assert.Contains(Team(1).Concat(game.death_units.Select(t => t.GetComponent<sc_man_new>())), m => m.team == 1 && m.health < m.health_max);
    }

    [Fact]
    public void The_spear_and_the_shield_bought_in_the_market_make_the_riders_lance()
    {
        // Moscow's market: weapons, spears; armour, shields; then the inventory: the horse, the spear, the shield put on
        FromTheMap(30, 0, 134, (map, lord) =>
        {
            PlayerPrefs.SetInt("horses", 1);
            // The market route buys one spear and one shield, then takes three cells of the
            // inventory: the horse, the spear and the shield.
            MenuTests.Play("tap 200 520", "wait 0.1", "tap 300 158", "press button_go", "wait 1", "press button_market", "wait 0.1",
                "press button[1]", "wait 0.1", "press button[2]", "wait 0.1", "tap 100 190", "press button_buy", "wait 0.1",
                "press button_back", "wait 0.1", "press button_back", "wait 0.1", "press button[0]", "wait 0.1", "press button[3]", "wait 0.1",
                "tap 100 190", "press button_buy", "wait 0.1", "press button_back", "wait 0.1", "press button_back", "wait 0.1",
                "press button_back", "wait 0.1", "press button_back", "wait 0.1", "press button[6]", "wait 0.1",
                "tap 230 324", "press button_take", "wait 0.1", "tap 358 324", "press button_take", "wait 0.1", "tap 486 324", "press button_take", "wait 0.1");
        });
        Assert.True(Player().horse);
        Assert.Equal(2, Player().weapon_current.horse_anim);  // the lance
        MenuTests.Play("key Mouse1");
        Assert.Equal(1, Player().shield_index);  // lowered
    }

    [Fact]
    public void The_armys_archers_shoot_at_the_enemies_they_find()
    {
        // three archers recruited into the player's army
        FromTheMap(30, 0, 134, (map, lord) => { map.script_unit.global_unit.unit.Add(new ClassGlobalTypeUnit { clan = 1, type = 3, count = 3 }); });
        // Three archers besides the player carry bows (weapon type 1).
        Assert.Equal(3, Team(0).Count(m => m.weapon_current.type == 1 && !m.player));
        bool shot = false;
        for (int i = 0; i < 40 && !shot; i++)
        {
            MenuTests.Play("wait 0.5");
            GameObject arrow = GameObject.Find("arrow(Clone)");
            // Each test in the chain guards the next, so a missing arrow, a missing sc_arrow or an
            // arrow with no root gives false instead of throwing; only an arrow from someone other
            // than the player counts.
            shot = arrow && arrow.GetComponent<sc_arrow>() && arrow.GetComponent<sc_arrow>().root && !arrow.GetComponent<sc_arrow>().root.player;
        }
        Assert.True(shot);
    }

    [Fact]
    public void Restart_after_the_players_death_resets_the_save_and_begins_the_battle_again()
    {
        // Level 7 and money 50 are saved before the battle, so the restart's reset to level 1 and
        // 1000 money is visible.
        Start("fight_scale", 6, "level", 7, "money", 50);
        MenuTests.Play("wait 3");
        for (int i = 0; i < 5 && !Player().death; i++) MenuTests.Play("key K");  // after the player's death
        MenuTests.Play("press but_restart", "wait 0.5");
        Assert.Equal("Battle", Application.loadedLevelName);
        Assert.Equal(1000, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        // The restart loaded the battle again, so the references are rebound.
        Find();
        Assert.Empty(game.units);  // the new battle's armies come after a second
        MenuTests.Play("wait 3");
        // Six soldiers, 3 a side at a battle size of 6.
        Assert.Equal(6, game.units.Count);
    }

    [Fact]
    public void The_battle_plays_the_fight_music_at_the_chosen_volume_and_none_at_zero()
    {
        Start("music_volume", 40);
        AudioSource music = GameObject.Find("Music").GetComponent<AudioSource>();
        Assert.Equal("fight", music.clip.name);
        // A saved volume of 40 gives an AudioSource volume of 0.4, compared to 3 decimal places.
        Assert.Equal(0.4f, music.volume, 3);
        // A second run in the same test: at volume 0 the battle has no Music object at all.
        Start("music_volume", 0);
        Assert.Null(GameObject.Find("Music"));
    }

    [Fact]
    public void The_near_battle_of_the_settings_puts_the_armies_close()
    {
        FromTheMap(30, 0, 134, null, true);
        Assert.Equal(1, PlayerPrefs.GetInt("near_fight"));
        Assert.InRange(Mathf.Abs(game.player.position.z - Team(1)[0].transform.position.z), 5, 30);  // not 80: the far battle
    }

    [Fact]
    public void The_smallest_battle_size_of_the_settings_still_brings_both_armies()
    {
        FromTheMap(settings: "tap 965 56");  // the slider's left end
        Assert.Equal(10, PlayerPrefs.GetInt("fight_scale"));
        // The smallest size, 10, places 10 of the 19 soldiers across both sides together.
        Assert.Equal(10, Team(0).Length + Team(1).Length);
    }

    [Fact]
    public void The_raised_shield_takes_the_enemys_blows()
    {
        Start("fight_scale", 2);
        MenuTests.Play("wait 2");
        sc_man_new enemy = Team(1)[0];
        // Waits up to 40 s for the enemy to come within 3.5 m, so the shield goes up before his
        // blows.
        for (int i = 0; i < 40 && Vector3.Distance(enemy.transform.position, game.player.position) > 3.5f; i++) MenuTests.Play("wait 1");
        MenuTests.Play("key Mouse1", "wait 0.5");
        Assert.Equal(1, Player().shield_index);
        int health = Player().health;
        bool swung = false;
        // Watches for 5 s in 0.1 s steps and notes whether the enemy swung (kick not 0) at any
        // step; his swings must not lower the player's health.
        for (int i = 0; i < 50; i++)
        {
            MenuTests.Play("wait 0.1");
            swung |= enemy.kick != 0;
        }
        Assert.True(swung);
        Assert.Equal(health, Player().health);
    }

    [Fact]
    public void After_the_players_death_the_ad_is_offered_when_the_internet_answers()
    {
        // the internet: a server on this machine that answers with 200, where WWW_HOST points
        System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        // Port 0 lets the system choose a free port, which is read and released so that the HTTP
        // server can take it.
        probe.Start();
        int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        System.Net.HttpListener web = new System.Net.HttpListener();
        web.Prefixes.Add("http://localhost:" + port + "/");
        web.Start();
        // Answers every request by closing its response, which sends the default status 200;
        // exceptions are swallowed, including the one GetContext throws when web.Stop ends the
        // loop.
        System.Threading.Tasks.Task.Run(() => { while (web.IsListening) try { web.GetContext().Response.Close(); } catch { } });
        System.Environment.SetEnvironmentVariable("WWW_HOST", "localhost:" + port);
        try
        {
            // AdmobAd.Instance() is shared across runs, so its flag is cleared first to prove that
            // this test's OK press sets it.
            AdmobAd.Instance().interstitial_shown = false;
            Start("fight_scale", 6);
            MenuTests.Play("wait 3");
            for (int i = 0; i < 5 && !Player().death; i++) MenuTests.Play("key K");
            MenuTests.Play("wait 3.5");
            Assert.True(GameObject.Find("AdMobShow").transform.Find("show_window").gameObject.activeSelf);
            // The game is paused (timeScale 0) while the ad window shows, and OK resumes it.
            Assert.Equal(0, Time.timeScale);
            MenuTests.Play("press ok", "wait 0.1");
            Assert.True(AdmobAd.Instance().interstitial_shown);
            Assert.Equal(1, Time.timeScale);
        }
        finally
        {
            // Runs even when an assertion fails, so later tests see no WWW_HOST and no listener.
            System.Environment.SetEnvironmentVariable("WWW_HOST", null);
            web.Stop();
        }
    }
}
