/*
 * Drives the global map scene through scripted input, the way a player would: each test starts a
 * new game through the title menu, then taps, presses buttons and keys and waits, and checks the
 * army's position, the open windows and the values in sc_info. Taps land on map points by the
 * conversion in the class comment, so a tap at 400 400 aims at map point (100, 80). The fields
 * info, game and windows must be refreshed by Find after every scene load, because a load replaces
 * those objects.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The global map, played as the start plays it. The screen point (X, Y) is the map point (X / 4, 180 - Y / 4):
// Moscow (castle of Rus, with its lord Ivan Grozny) at 200 520, Smolensk (town of Rus) at 640 360, Istanbul at 1080 520.
public class GlobalMapTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own temporary PlayerPrefs
    /// file and no save carries over between tests.
    /// </summary>
    string prefs = Path.GetTempFileName();
    sc_info info;
    sc_global_game game;
    global_windows windows;

    // a new game in Rus (the first clan of the list) or the Ottoman Empire (the second)
    void NewGame(int clan = 0)
    {
        MenuTests.Start(0, prefs);
        // Find must run after Start has loaded the scene, because Window below reads windows.
        Find();
        // The clan's row on the new-game list is at y 180 + clan * 44: 180 for Rus, 224 for the
        // Ottoman Empire. OK starts the game, and window 24 must then be open before the second OK
        // closes it.
        MenuTests.Play("tap 300 " + (180 + clan * 44), "press button_ok", "wait 0.2");
        Assert.True(Window(24));
        MenuTests.Play("press button_ok", "wait 0.2");
    }

    void Find()
    {
        info = GameObject.Find("Info").GetComponent<sc_info>();
        game = GameObject.Find("GlobalGame").GetComponent<sc_global_game>();
        windows = GameObject.Find("Windows").GetComponent<global_windows>();
    }

    /// <summary>
    /// True while window n's GameObject is active, whatever its parents do.
    /// </summary>
    bool Window(int n) { return windows.window[n].gameObject.activeSelf; }
    Vector3 Army() { return game.script_unit.transform.position; }
    /// <summary>
    /// Distance on the ground plane, ignoring height, so a unit standing on terrain still matches a
    /// map point given with y 0.
    /// </summary>
    static float Flat(Vector3 a, Vector3 b) { return Vector3.Distance(new Vector3(a.x, 0, a.z), new Vector3(b.x, 0, b.z)); }

    [Fact]
    public void New_game_puts_the_army_in_the_chosen_clans_castle_with_the_difficultys_money()
    {
        MenuTests.Start(0, prefs);
        Find();
        // GUI.records holds the drawn controls with their rects; the slider is found by its
        // owner's name so that a tap can hit its right end.
        Rect slider = GUI.records.Find(r => r.owner.name == "slider_difficulty").rect;
        // A tap one pixel inside the slider's right edge, at its middle, sets the highest
        // difficulty, 4, which has 1000 money. 'tap 300 224' picks the second clan, the Ottoman
        // Empire, so the army starts at Istanbul, map point (270, 50).
        MenuTests.Play("press lab_name", "type Ivan", "tap " + (int)(slider.x + slider.width - 1) + " " + (int)slider.center.y, "tap 300 224", "press button_ok", "wait 0.2");
        Assert.True(Window(24));
        MenuTests.Play("press button_ok", "wait 0.2");
        Assert.Equal("Ivan", info.global_unit[0].name);
        Assert.Equal(4, info.difficulty);
        Assert.Equal(1000, info.money);
        // The starting money is written to PlayerPrefs as well as to info.
        Assert.Equal(1000, PlayerPrefs.GetInt("money"));
        Assert.True(Flat(Army(), new Vector3(270, 0, 50)) < 1);
        Assert.Equal(6, game.script_unit.global_unit.unit_count);
        Assert.False(Window(24));
    }

    [Fact]
    public void A_tap_on_the_ground_moves_the_army_there()
    {
        NewGame();
        // 400 400 is map point (100, 80), and ten seconds are enough for the march.
        MenuTests.Play("tap 400 400", "wait 10");
        Assert.True(Flat(Army(), new Vector3(100, 0, 80)) < 1);
        // out of the camera's view it moves in steps, as fast (150 at about 10 a second)
        MenuTests.Play("tap 1000 400", "wait 0.1");
        // Moving the camera 1000 along x takes the army's path out of view.
        game._camera.position += new Vector3(1000, 0, 0);
        MenuTests.Play("wait 20");
        // 1000 400 is map point (250, 80).
        Assert.True(Flat(Army(), new Vector3(250, 0, 80)) < 1);
    }

    [Fact]
    public void A_tap_on_a_town_shows_its_info_and_Go_leads_the_army_to_its_menu()
    {
        NewGame();
        // 640 360 is Smolensk, map point (160, 90); the tap opens window 4 with its info.
        MenuTests.Play("tap 640 360", "wait 0.1");
        Assert.True(Window(4));
        MenuTests.Play("press button_go", "wait 20");
        Assert.True(Window(8));
        Assert.Equal(5, windows.global_unit_1.global_unit.name_index); // Smolensk
    }

    [Fact]
    public void A_tap_on_several_units_lists_them_and_Go_leads_to_the_chosen_one()
    {
        NewGame();
        // Moscow's place holds both the castle and its lord, so the tap opens the list window 7
        // with both of them.
        MenuTests.Play("tap 200 520", "wait 0.1");
        Assert.True(Window(7));
        Assert.Equal(2, windows.unit_0.Count);
        MenuTests.Play("press button_go", "wait 0.1");
        // Go sends the player's move toward the first unit of the list.
        Assert.Equal(windows.unit_0[0].transform, game.script_global_player.script_move.target);
    }

    [Fact]
    public void The_map_window_centres_on_the_army_and_names_the_towns()
    {
        NewGame();
        MenuTests.Play("press button[1]", "wait 0.1");
        Assert.True(Window(1));
        Assert.True(Flat(windows.window[1].Find("map_camera").position, Army()) < 1);
        Assert.Contains(GUI.records, r => r.owner == windows.window[1].gameObject && r.text == "MOSCOW-30");
        MenuTests.Play("press button_ok", "wait 0.1");
        Assert.False(Window(1));
    }

    [Fact]
    public void The_world_lives_lords_move_recruit_and_fight_and_clans_attack()
    {
        NewGame();
        List<Vector3> start = new List<Vector3>();
        // start keeps each unit's place in game.unit's order, so index i compares the same unit
        // later.
        foreach (Transform t in game.unit) start.Add(t.position);
        bool moved = false, fought = false, attacked = false, recruited = false;
        // At most 300 steps of one second, stopping early once all four events have been seen.
        for (int s = 0; s < 300 && !(moved && fought && attacked && recruited); s++)
        {
            MenuTests.Play("wait 1");
            // A window the world opened during the step is closed with its Back button before the
            // next step.
            if (windows.window_num != 0 && windows.window[windows.window_num].gameObject.activeSelf) MenuTests.Play("press button_back", "wait 0.1");
            // Index 0 is left out: it is the player's army.
            for (int i = 1; i < game.unit.Count; i++)
            {
                sc_global_unit unit = game.unit[i].GetComponent<sc_global_unit>();
                // A type 0 unit, a lord, counts as having moved once it stands more than 5 from
                // its start.
                moved |= unit.global_unit.type == 0 && Flat(game.unit[i].position, start[i]) > 5;
                fought |= unit.fight;
                // Any other unit counts as recruiting once its count passes 30 for type 1, or 15
                // for other types.
                recruited |= unit.global_unit.type != 0 && unit.global_unit.unit_count > (unit.global_unit.type == 1 ? 30 : 15);
            }
            foreach (sc_clan_ai ai in info.clan_ai) attacked |= ai.attack;
        }
        // The message lists each flag, so a failure shows which event never happened.
        Assert.True(moved && fought && attacked && recruited, "moved " + moved + " fought " + fought + " attacked " + attacked + " recruited " + recruited);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void A_new_day_pays_the_soldiers()
    {
        NewGame();
        // Key T brings the next day and opens window 37.
        MenuTests.Play("key T", "wait 0.1");
        Assert.True(Window(37));
        Assert.Equal(5000 - 6, info.money); // the player (level 1) and five recruits (level 1)
    }

    [Fact]
    public void Save_on_the_HUD_and_Continue_after_a_restart_give_back_money_army_and_place()
    {
        NewGame();
        // button[4] on the HUD saves after the march to map point (100, 80).
        MenuTests.Play("tap 400 400", "wait 10", "press button[4]", "wait 0.2");
        Vector3 place = Army();
        int money = info.money, count = game.script_unit.global_unit.unit_count;
        // Start(-1, ...) loads the title menu again on the same prefs file; button[1] is Continue
        // and button_yes confirms it.
        MenuTests.Start(-1, prefs);
        MenuTests.Play("press button[1]", "wait 0.1", "press button_yes", "wait 0.2");
        // The scene was loaded again, so the cached components must be looked up again.
        Find();
        Assert.Equal(money, info.money);
        Assert.Equal(count, game.script_unit.global_unit.unit_count);
        Assert.True(Flat(Army(), place) < 0.1f);
        Assert.False(Window(3));
    }

    [Fact]
    public void The_game_menu_saves_and_leaves_to_the_title_menu()
    {
        NewGame();
        // button[0] opens the game menu, and its button[1] saves, which sets the save key to 1.
        MenuTests.Play("press button[0]", "wait 0.1", "press button[1]", "wait 0.2");
        Assert.Equal(1, PlayerPrefs.GetInt("save"));
        Assert.False(Window(0));
        MenuTests.Play("press button[0]", "wait 0.1", "press button[2]", "wait 0.2");
        // button[2] of the same menu leaves for the Menu scene, and FightInfo does not come along.
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Null(GameObject.Find("FightInfo"));
    }
}
