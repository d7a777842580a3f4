/*
 * Tests sc_global_game's map rules on a map built in code. The constructor runs before every test,
 * so each test gets a fresh Engine, a fresh preferences file and the same four clans. The
 * constructor wires the map components through public fields and Inspector.Set; Unit adds map
 * units and registers them with the game and their clan; Fight runs automatic battle rounds. Most
 * assertions read windows.window_num, the window that a step opened.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// sc_global_game on a map built in code: clans 0 (the player's) to 3, at war 0-2 and 2-3;
// each clan's soldier type 0 has level 1, type 1 level 2.
public class GlobalGameTests
{
    /// <summary>
    /// Set in the constructor; new for each test.
    /// </summary>
    sc_global_game game;
    sc_info info;
    global_windows windows;
    sc_global_unit player;

    public GlobalGameTests()
    {
        Engine.Reset();
        PlayerPrefs.path = Path.GetTempFileName();
        Engine.Build(() =>
        {
            info = new GameObject("Info").AddComponent<sc_info>();
            game = new GameObject("GlobalGame").AddComponent<sc_global_game>();
            windows = new GameObject("Windows").AddComponent<global_windows>();
            windows.enabled = false; //no HUD: ActivateWindow only
            windows.script_game = game;
            // 47 placeholder windows with their settings, so any window number the game opens can
            // be indexed.
            windows.window = new Transform[47];
            windows.window_sit = new ClassGWSit[47];
            for (int i = 0; i < windows.window.Length; i++)
            {
                windows.window[i] = new GameObject("window" + i).transform;
                windows.window_sit[i] = new ClassGWSit();
            }
            Inspector.Set(windows, "input", new GameObject("input").transform);
            Inspector.Set(windows, "camera_transform", new GameObject("camera").transform);
            game.script_windows = windows;
            game.script_fight = new GameObject("FightInfo").AddComponent<sc_fight_info>();
            game.language = new GameObject("Language").AddComponent<sc_language>();
            game._camera = new GameObject("Camera").transform;
            game._camera.position = new Vector3(1000, 0, 0); //names not drawn
            Inspector.Set(game, "script_info", info);
            Inspector.Set(game, "label_saved", new GameObject("saved").AddComponent<gui_label>());
            Inspector.Set(game, "lab_money_add", new GameObject("money").AddComponent<gui_label>());
            info.clan = new ClassClan[4];
            for (int c = 0; c < 4; c++)
            {
                // Each clan respects itself (1) and stands at 0 toward the others until the wars
                // below are set.
                info.clan[c] = new ClassClan { index = c, respect = new int[4], booty = new ClassInt[0] };
                info.clan[c].respect[c] = 1;
                info.clan[c].type = new[] { new ClassClanType { unit = new[] { 0 } } };
                info.clan[c].units = new[] { new ClassGlobalUnit { level = 1 }, new ClassGlobalUnit { level = 2 } };
            }
            // War is set both ways, as -1 in each clan's respect for the other.
            info.clan[0].respect[2] = info.clan[2].respect[0] = -1;
            info.clan[2].respect[3] = info.clan[3].respect[2] = -1;
            info.experience_max = 100;
            // The player is a clan 0 lord with 10 soldiers of type 0, and is the game's own unit.
            player = Unit(0, 0, 0, 10);
            player.player = true;
            game.script_unit = player;
        });
    }

    // a map unit (type 0 lord, 1 castle, 2 town) with count soldiers of a type
    sc_global_unit Unit(int clan, int type, int solder, int count)
    {
        // The index is taken from the map's unit count before the unit is added, so indices follow
        // creation order and match positions in game.unit.
        sc_global_unit u = new GameObject("unit" + game.unit.Count).AddComponent<sc_global_unit>();
        Inspector.Set(u, "name_text_mesh", new GameObject().AddComponent<TextMesh>());
        Inspector.Set(u, "name_text_mesh_fon", new GameObject().AddComponent<TextMesh>());
        Inspector.Set(u, "king_ob", new GameObject().transform);
        u.script_info = info;
        u.script_game = game;
        u.global_unit.index = game.unit.Count;
        u.global_unit.clan = u.global_unit.old_clan = clan;
        u.global_unit.type = type;
        u.global_unit.unit.Add(new ClassGlobalTypeUnit { clan = clan, type = solder, count = count });
        // Recomputes the unit's totals from the soldier entry just added.
        u.ColculateSolders();
        game.unit.Add(u.transform);
        // Lords are listed among the clan's units; castles and towns are listed among its
        // buildings and in the game's buildings.
        if (type == 0) { info.clan[clan].global_unit.Add(u.global_unit.index); }
        else
        {
            info.clan[clan].building.Add(u.global_unit.index);
            game.buildings.Add(u);
        }
        return u;
    }

    // rounds until a side is empty; the dead of each side, checked to be of its clan
    int[] Fight(List<sc_global_unit> side_0, List<sc_global_unit> side_1)
    {
        // Copies of the starting sides: the rounds remove beaten units from side_0 and side_1,
        // while the checks and EndFight still need the full lists.
        List<sc_global_unit> all_0 = new List<sc_global_unit>(side_0), all_1 = new List<sc_global_unit>(side_1);
        int[] dead = new int[2];
        // At most 100 rounds, ending when either side is empty.
        for (int i = 0; i < 100 && side_0.Count > 0 && side_1.Count > 0; i++)
        {
            ClassAutoFightUnit loss = game.GlobalFight(side_0, side_1);
            // Every soldier lost on a side must belong to the clan of that side's first unit.
            foreach (ClassGlobalTypeUnit d in loss.unit_0) { Assert.Equal(all_0[0].global_unit.clan, d.clan); }
            foreach (ClassGlobalTypeUnit d in loss.unit_1) { Assert.Equal(all_1[0].global_unit.clan, d.clan); }
            dead[0] += loss.unit_0.Count;
            dead[1] += loss.unit_1.Count;
            game.EndFight(side_0, side_1, all_0, all_1, null, false);
        }
        return dead;
    }

    [Fact]
    public void GlobalFight_stronger_side_wins_a_lord_goes_home_a_town_changes_clan()
    {
        player.global_unit.unit[0].type = 1; //10 soldiers of level 2 against 3 of level 1
        player.ColculateSolders();
        // A low experience maximum, so add_level is checked after the win.
        info.experience_max = 20;
        sc_global_unit home = Unit(2, 1, 0, 5);
        home.transform.position = new Vector3(50, 0, 0);
        sc_global_unit lord = Unit(2, 0, 0, 2);
        lord.global_unit.home = home.global_unit.index;
        lord.global_unit.commander = new ClassGlobalTypeUnit { clan = 2, type = 1, lord = true };
        // The commander is added to the lord's soldiers: 2 plus him against the player.
        lord.AddSoldersSingle(lord.global_unit.commander, true);
        // The lord gets a mover, with a body and its own unit, so that losing can send him home.
        sc_global_move move = lord.gameObject.AddComponent<sc_global_move>();
        Inspector.Set(move, "body", new GameObject("body").transform);
        Inspector.Set(move, "script_unit", lord);

        List<sc_global_unit> side_0 = new List<sc_global_unit> { player }, side_1 = new List<sc_global_unit> { lord };
        int[] dead = Fight(side_0, side_1);
        Assert.Empty(side_1);
        // The player lost whatever remains short of his 10; the enemy lost all 3.
        Assert.Equal(new[] { 10 - player.global_unit.unit_count, 3 }, dead);
        Assert.Equal(home.transform.position, lord.transform.position);
        Assert.True(lord.hide); //hides at home with its commander back
        Assert.True(lord.global_unit.unit[0].lord && lord.global_unit.lord_death == 0);
        Assert.True(info.add_level && game.script_fight.booty.active);

        // As king, the player takes the town's clan when he wins.
        player.global_unit.king = 1;
        sc_global_unit town = Unit(3, 2, 0, 2);
        Fight(new List<sc_global_unit> { player }, new List<sc_global_unit> { town });
        Assert.Equal(0, town.global_unit.clan);
        Assert.Contains(town.global_unit.index, info.clan[0].building);
        Assert.DoesNotContain(town.global_unit.index, info.clan[3].building);
        Assert.Equal(34, windows.window_num); //the king chooses its recruitment
    }

    [Fact]
    public void War_and_peace_set_both_clans_relations_and_show_the_news()
    {
        // Opens window 28 with both clans and war_index 0; the later peace sets war_index 1.
        game.DeclareWarSingle(1, 3);
        Assert.Equal(new[] { -1, -1 }, new[] { info.clan[1].respect[3], info.clan[3].respect[1] });
        Assert.Equal(new[] { 28, 1, 3, 0 }, new[] { windows.window_num, windows.clan_0, windows.clan_1, windows.war_index });
        game.MakesPeaceSingle(3, 1);
        Assert.Equal(new[] { 0, 0, 1 }, new[] { info.clan[1].respect[3], info.clan[3].respect[1], windows.war_index });
        // The clan 1 unit in the list does not put clan 1 at war with itself: its own respect
        // stays 1.
        game.DeclareWar(Unit(1, 0, 0, 1), new List<sc_global_unit> { Unit(3, 0, 0, 1), Unit(1, 0, 0, 1) });
        Assert.Equal(new[] { -1, -1, 1 }, new[] { info.clan[1].respect[3], info.clan[3].respect[1], info.clan[1].respect[1] });
    }

    [Fact]
    public void Each_new_day_pay_and_income_are_summed_applied_and_shown()
    {
        player.global_unit.king = 1;
        Unit(0, 1, 0, 4); //castle: 5000 - 4
        sc_global_unit town = Unit(0, 2, 1, 1); //town: 3000 - 2
        town.global_unit.profit = 3000;
        game.bisnes = new[] { new ClassBisnes { price = 10, profit = 100 } };
        // Marks business 0 as owned in the town, adding its profit of 100 to the day.
        PlayerPrefs.SetInt("bisnes" + town.global_unit.index + "_0", 1);
        // The first frame finds no save and opens window 3, which is closed before the day's
        // check.
        Engine.Frame();
        Assert.Equal(3, windows.window_num); //no save: a new game
        windows.ActivateWindow(false, 0);
        info.money = 0;
        // Setting day1 to 1 makes the next frame run the new day and open window 37.
        game.time.day1 = 1;
        Engine.Frame();
        Assert.Equal(37, windows.window_num);
        // Each entry is a type with its money: -10, -6, 5000, 3000 and 100 sum to 8084, added to
        // money that was set to 0.
        Assert.Equal(new[] { 0, -10, 1, -6, 2, 5000, 3, 3000, 5, 100 }, game.profit.SelectMany(p => new[] { p.type, p.money }));
        Assert.Equal(8084, info.money);
    }

    [Fact]
    public void Meetings_open_the_window_they_call_for_and_AI_armies_start_a_battle()
    {
        player.global_unit.king = 1;
        sc_global_unit town = Unit(3, 2, 0, 5), castle = Unit(0, 1, 0, 5), enemy = Unit(2, 0, 0, 5), lord = Unit(3, 0, 0, 2);
        lord.hide = true;
        town.friend.Add(lord.transform);
        // Meeting the enemy town opens window 8, listing the town and the lord hidden in it as its
        // friend.
        game.HitUnit(player, town);
        Assert.Equal(8, windows.window_num);
        Assert.Equal(new[] { town, lord }, windows.unit_1);
        game.HitUnit(player, castle);
        Assert.Equal(10, windows.window_num);
        // A lord of clan 2, at war with clan 0, meeting the player opens window 5 with the player
        // as the first side.
        game.HitUnit(enemy, player);
        Assert.Equal(5, windows.window_num);
        Assert.Same(player, windows.global_unit_0);

        GameObject prefab = Engine.Prefab("fight");
        prefab.AddComponent<sc_global_fight>();
        game.fight_prefab = prefab.transform;
        // Clans 2 and 3 are at war, so this meeting spawns a fight from the prefab, with the town
        // and its hidden lord together on the second side and sharing the same fight object.
        game.HitUnit(enemy, town);
        sc_global_fight fight = enemy.fight.GetComponent<sc_global_fight>();
        Assert.Equal(new[] { enemy }, fight.units1);
        Assert.Equal(new[] { town, lord }, fight.units2);
        Assert.Same(enemy.fight, lord.fight);
    }
}
