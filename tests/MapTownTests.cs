/*
 * Plays new games to towns, castles, markets and the sea. Visit steers the army, and each test
 * checks the windows that open, info's money, inventory and ships, the army's unit counts,
 * PlayerPrefs keys and Engine.errors. NewGame chooses a clan by its row in the list and can first
 * tap the difficulty slider at its right end. King and Siege build the longer starting states that
 * several tests share. Some tests overwrite state before pressing anything: a town's pools, the
 * inventory, or a garrison. The counts and prices they expect then follow from those set values
 * and not from chance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The map's town and castle windows, played as the start plays them. Screen points (X, Y) of the places:
// Moscow (castle of Rus, where a new game in Rus starts) 200 520, Istanbul 1080 520, Ankara 1080 200,
// Vladimir (the player's castle) 640 140; the sea along the top (Y below 64).
public class MapTownTests
{
    /// <summary>
    /// Path.GetTempFileName creates a new empty file, and xUnit makes a new instance for each test,
    /// so each test gets its own prefs path.
    /// </summary>
    string prefs = Path.GetTempFileName();
    sc_info info;
    sc_global_game game;
    global_windows windows;

    // a new game in Rus (the first clan of the list) or the Ottoman Empire (the second); poor: the hardest difficulty
    void NewGame(int clan = 0, bool poor = false)
    {
        MenuTests.Start(0, prefs);
        info = GameObject.Find("Info").GetComponent<sc_info>();
        game = GameObject.Find("GlobalGame").GetComponent<sc_global_game>();
        windows = GameObject.Find("Windows").GetComponent<global_windows>();
        // The slider's rect is taken from the GUI draw records by owner name, so the menu must
        // have drawn it already.
        Rect slider = GUI.records.Find(r => r.owner.name == "slider_difficulty").rect;
        // The tap lands one pixel inside the right edge, at the vertical centre. For example, a
        // slider at x 100 with width 200 is tapped at 299.
        if (poor) MenuTests.Play("tap " + (int)(slider.x + slider.width - 1) + " " + (int)slider.center.y);
        // Rows are 44 pixels apart: clan 0 is at 180 and clan 1 at 224.
        MenuTests.Play("tap 300 " + (180 + clan * 44), "press button_ok", "wait 0.2", "press button_ok", "wait 0.2");
    }

    bool Window(int n) { return windows.window[n].gameObject.activeSelf; }
    sc_global_unit Army { get { return game.script_unit; } }
    /// <summary>
    /// Returns the first unit in game.unit whose map unit belongs to that clan.
    /// </summary>
    sc_global_unit Lord(int clan) { return game.unit.Find(t => t.GetComponent<sc_global_unit>().global_unit.clan == clan).GetComponent<sc_global_unit>(); }

    // a tap on a place, the unit asked for from the list when several stand there, Go: the march until a window opens
    void Visit(string place, Predicate<sc_global_unit> which)
    {
        MenuTests.Play("tap " + place, "wait 0.1");
        // Window 7 is the list of units at the place. Its rows are 43 pixels apart from 115, so
        // index 0 is 115, 1 is 158 and 2 is 201. If no unit matches, FindIndex gives -1 and the
        // tap falls at 72.
        if (Window(7)) MenuTests.Play("tap 300 " + (115 + 43 * windows.unit_0.FindIndex(which)));
        MenuTests.Play("press button_go", "wait 0.1");
        // The loop polls the window at window_num once per second of play, for at most 40 waits.
        // If none opens, the test goes on anyway and fails at its own assert.
        for (int s = 0; s < 40 && !windows.window[windows.window_num].gameObject.activeSelf; s++) MenuTests.Play("wait 1");
    }
    /// <summary>
    /// Type 0 is what the lord visit asks for, and every other type counts as a building here.
    /// </summary>
    static bool Building(sc_global_unit u) { return u.global_unit.type != 0; }

    // the M key's money and fame, the crown: the player rules his clan, and Vladimir is his castle
    void King()
    {
        // After key M, button_king and OK, Back closes the crown window, and king must then be 1
        // before Vladimir is visited.
        MenuTests.Play("key M", "press button_king", "wait 0.1", "press button_ok", "wait 0.1", "press button_back", "wait 0.1");
        Assert.Equal(1, Army.global_unit.king);
        Visit("640 140", Building);
        Assert.True(Window(10));
    }

    [Fact]
    public void Meeting_a_lord_opens_his_dialog_and_an_enemy_army_the_fight_window()
    {
        // Clan 1 puts the player in the Ottoman Empire.
        NewGame(1);
        Visit("1080 520", u => u.global_unit.type == 0); // the lord at Istanbul
        Assert.True(Window(25));
        // After a meeting, global_unit_1 holds the unit met, here one of type 0.
        Assert.Equal(0, windows.global_unit_1.global_unit.type);
        MenuTests.Play("press button_back", "wait 0.1");
        Visit("1080 200", u => u.global_unit.clan == 15); // the bandits at Ankara, at war with everybody
        Assert.True(Window(5));
        // In the fight window, unit_1 is the enemy side and unit_0 begins with the player's army.
        Assert.Contains(windows.unit_1, u => u.global_unit.clan == 15);
        Assert.Equal(Army, windows.unit_0[0]);
    }

    // the player waits in Moscow; the bandits reach it
    sc_global_unit Siege()
    {
        NewGame();
        // Window 8 opens when the army reaches Moscow, and button_wait then hides the army in the
        // town.
        Visit("200 520", Building);
        Assert.True(Window(8));
        sc_global_unit moscow = windows.global_unit_1;
        MenuTests.Play("press button_wait", "wait 0.1");
        Assert.True(Army.hide);
        // The bandit lord is made to hit Moscow directly instead of marching there, and one short
        // wait is enough for window 26.
        Lord(15).HitUnit(moscow.transform);
        MenuTests.Play("wait 0.1");
        Assert.True(Window(26));
        return moscow;
    }

    [Fact]
    public void An_enemy_at_the_town_the_player_waits_in_opens_the_defence_window_and_Back_leaves_the_town()
    {
        Siege();
        // Back closes the defence window and brings the army out of hiding.
        MenuTests.Play("press button_back", "wait 0.1");
        Assert.False(Window(26));
        Assert.False(Army.hide);
    }

    [Fact]
    public void Defend_takes_the_player_into_the_towns_fight_against_the_attacker()
    {
        sc_global_unit moscow = Siege();
        // The attacker becomes global_unit_1, and Moscow stands on the player's side in unit_0.
        MenuTests.Play("press button_defend", "wait 0.1");
        Assert.True(Window(5));
        Assert.False(Army.hide);
        Assert.Equal(Lord(15), windows.global_unit_1);
        Assert.Contains(moscow, windows.unit_0);
    }

    [Fact]
    public void Recruits_and_mercenaries_join_the_army_for_their_price_until_the_money_is_out()
    {
        NewGame(0, true); // 1000 money
        Visit("200 520", Building);
        Assert.True(Window(8));
        // the town's pools (random by nature): three volunteers, five mercenaries of level 4
        sc_global_build pool = windows.unit_1[0].GetComponent<sc_global_build>();
        // This checks that each pool's unit_count equals the sum of its entries' counts, before
        // the pools are replaced.
        Assert.Equal(pool.recruit.unit.Sum(u => u.count) + pool.mercenary.unit.Sum(u => u.count), pool.recruit.unit_count + pool.mercenary.unit_count); // All(n)
        // With these pools the outcome no longer depends on chance: 3 recruits of type 0 and 5
        // mercenaries of type 7.
        pool.recruit.unit = new List<ClassGlobalTypeUnit> { new ClassGlobalTypeUnit { clan = 1, type = 0, count = 3 } };
        pool.mercenary.unit = new List<ClassGlobalTypeUnit> { new ClassGlobalTypeUnit { clan = 1, type = 7, count = 5 } };
        MenuTests.Play("press button_recruit", "wait 0.1", "press button_recruit", "wait 0.1", "press button_recruit", "wait 0.1");
        // Three presses take two recruits: the pool goes from 3 to 1, the army from 6 to 8, and 10
        // comes off the money.
        Assert.Equal(1000 - 10, info.money);
        Assert.Equal(1, pool.recruit.unit[0].count);
        Assert.Contains(GUI.records, r => r.text == "Recruit-Rus");
        Assert.Equal(8, Army.global_unit.unit_count);
        MenuTests.Play("press button_back", "wait 0.1", "press button_mercenary", "wait 0.1");
        // Four mercenaries at 200 each leave 1000 - 10 - 800 = 190, which is less than 200. The
        // fifth press therefore buys nothing, and the pool ends at 1 with the army at 12.
        for (int i = 0; i < 5; i++) MenuTests.Play("press button_recruit", "wait 0.1");
        Assert.Equal(1000 - 10 - 4 * 200, info.money);
        Assert.Equal(12, Army.global_unit.unit_count);
        Assert.Equal(1, pool.mercenary.unit[0].count);
        Assert.True(GameObject.Find("help_simple")); // "No money."
        Assert.Equal(0, windows.help_simple_index);
        // The window under the message is remembered, so the test can show that Back closes only
        // the message.
        int tavern = windows.window_num;
        MenuTests.Play("press button_back", "wait 0.1");
        Assert.False(GameObject.Find("help_simple"));
        Assert.True(Window(tavern)); // the window under the message stays
    }

    [Fact]
    public void The_squad_window_upgrades_a_veteran_for_the_better_soldiers_price()
    {
        NewGame();
        // The army's second unit entry holds the recruits that are upgraded below.
        ClassGlobalTypeUnit recruits = Army.global_unit.unit[1];
        recruits.experience = 150; // five recruits back from their battles
        MenuTests.Play("press button[2]", "wait 0.1", "tap 300 417", "wait 0.1", "press button_upgrade", "wait 0.1");
        Assert.True(windows.window[2].Find("upgrade").gameObject.activeSelf);
        MenuTests.Play("tap 900 237", "wait 0.1"); // the first of the better soldiers: type 1, level 2
        // One recruit is promoted: 5 becomes 4 and experience drops from 150 to 50. A type 1 entry
        // with one man appears, the army total stays at 6, and 10 comes off the money.
        Assert.Equal(4, recruits.count);
        Assert.Equal(50, recruits.experience);
        Assert.Contains(Army.global_unit.unit, u => u.type == 1 && u.count == 1);
        Assert.Equal(6, Army.global_unit.unit_count);
        Assert.Equal(5000 - 10, info.money);
    }

    [Fact]
    public void The_castles_squad_gives_soldiers_to_the_garrison_and_takes_them_back()
    {
        NewGame();
        King();
        // King leaves the castle of Vladimir in global_unit_1.
        sc_global_unit castle = windows.global_unit_1;
        // Two give_0 presses move two men from the first row into the garrison, so the army goes
        // from six to four.
        MenuTests.Play("press button_solders", "wait 0.1", "tap 300 223", "press button_give_0", "wait 0.1", "press button_give_0", "wait 0.1");
        Assert.True(Window(11));
        Assert.Equal(4, Army.global_unit.unit_count);
        Assert.Equal(32, castle.global_unit.unit_count);
        MenuTests.Play("tap 900 180", "press button_give_1", "wait 0.1"); // an archer of the garrison
        Assert.Equal(5, Army.global_unit.unit_count);
        Assert.Equal(31, castle.global_unit.unit_count);
        Assert.Contains(Army.global_unit.unit, u => u.type == 3 && u.count == 1);
        castle.global_unit.unit.Clear(); // a garrison with no soldiers: its list stays empty
        // With the garrison emptied, the window is reopened and give_1 pressed. The window must
        // stay open and no engine error may be logged.
        MenuTests.Play("press button_back", "wait 0.1", "press button_solders", "wait 0.1", "press button_give_1", "wait 0.1");
        Assert.True(Window(11));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void Control_buys_the_castles_gate_and_a_tower_once()
    {
        NewGame();
        King();
        ClassGlobalMapUnit castle = windows.global_unit_1.global_unit;
        int money = info.money;
        // One gate purchase sets gate to 2.
        MenuTests.Play("press button_control", "wait 0.1", "press button_gate", "wait 0.1", "tap 300 244", "press button_buy", "wait 0.1");
        Assert.Equal(2, castle.gate);
        // The tower at index 2 is bought through the same steps. Together with the gate, 8000
        // comes off the money.
        MenuTests.Play("press button_tower[2]", "wait 0.1", "tap 300 244", "press button_buy", "wait 0.1", "press button_buy", "wait 0.1");
        Assert.Equal(2, castle.tower[2]);
        Assert.Equal(money - 2000 - 6000, info.money);
    }

    // Moscow's market (16), the army standing at Moscow
    void Market()
    {
        Visit("200 520", Building);
        MenuTests.Play("press button_market", "wait 0.1");
        Assert.True(Window(16));
    }

    [Fact]
    public void The_market_sells_armour_weapons_siege_engines_and_horses()
    {
        NewGame();
        // The expected inventory is the current one plus, in buying order, the costume 2, the
        // sword 5, the catapult 9 and the horse 7.
        List<int> inventory = new List<int>(info.inventory);
        inventory.AddRange(new[] { 2, 5, 9, 7 });
        Market();
        // market button, the shop's category button, the shop window: a costume, a sword, a catapult, a horse
        int[,] shop = { { 0, 17, 18 }, { 1, 19, 18 }, { 3, 21, 35 }, { 4, 22, 18 } };
        for (int i = 0; i < 4; i++)
        {
            MenuTests.Play("press button[" + shop[i, 0] + "]", "wait 0.1");
            Assert.True(Window(shop[i, 1]));
            MenuTests.Play("press button[0]", "wait 0.1", "press button_buy", "wait 0.1");
            // The catapult row ends in window 35, while the other three rows end in 18.
            Assert.True(Window(shop[i, 2]));
            // Two Backs return to the market window, 16, before the next row is played.
            MenuTests.Play("press button_back", "wait 0.1", "press button_back", "wait 0.1");
        }
        Assert.Equal(inventory, info.inventory);
        // The four prices add up to 3500, so 1500 of the starting 5000 is left.
        Assert.Equal(5000 - 300 - 200 - 2000 - 1000, info.money);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void Sale_sells_one_then_each_tapped_then_all_but_the_locked_slots()
    {
        NewGame();
        info.inventory = new List<int> { 5, 5, 6, 8, 1 }; // two swords, a bow, bread, a helmet
        // The sale price is the item's value divided by this number in whole numbers. At
        // difficulty 0 the divisor is 4.
        int price = 4 * (1 + info.difficulty), money = info.money;
        Market();
        // The point 230 324 is the second cell, the second sword.
        MenuTests.Play("press button[2]", "wait 0.1", "tap 230 324", "press button_sale", "wait 0.1"); // the second sword
        Assert.Equal(new List<int> { 5, 6, 8, 1 }, info.inventory);
        // In sale mode each tap sells the cell's item at once, and the list closes up. The second
        // cell is therefore first the bow and then the bread, which leaves 5 and 1.
        MenuTests.Play("press button_sale_mode", "tap 230 324", "wait 0.1", "tap 230 324", "wait 0.1", "press button_sale_mode"); // the bow, the bread
        Assert.Equal(new List<int> { 5, 1 }, info.inventory);
        // One locked slot keeps the first item, the sword. Sell all removes the helmet, and the
        // lock count is saved as not_sell_index.
        MenuTests.Play("press button_lock_plus", "press button_sale_all", "wait 0.1", "press button_back", "wait 0.1");
        Assert.Equal(new List<int> { 5 }, info.inventory);
        // Each item is divided separately. At divisor 4 that gives 50 + 37 + 5 + 25 = 117, with
        // 150 / 4 rounding down to 37.
        Assert.Equal(money + 200 / price + 150 / price + 20 / price + 100 / price, info.money);
        Assert.Equal(1, PlayerPrefs.GetInt("not_sell_index"));
    }

    /// <summary>
    /// The map icon is the first child under the army's body, and the test reads its animation
    /// speed.
    /// </summary>
    sc_global_anim Icon() { return Army.transform.Find("body").GetChild(0).GetComponent<sc_global_anim>(); }
    bool Ship() { return Army.transform.Find("body/ship(Clone)").gameObject.activeSelf; }

    [Fact]
    public void Ships_bought_and_sold_give_the_fleets_speed_and_capacity_on_the_sea()
    {
        NewGame();
        MenuTests.Play("key M", "wait 0.1");
        int price = 4 * (1 + info.difficulty), money = info.money;
        Visit("200 520", Building);
        // Buying the second ship gives the fleet 93 and 94, with speed 15 and capacity 105.
        MenuTests.Play("press button_ships", "wait 0.1", "tap 230 259", "press button_buy", "wait 0.1"); // the second ship
        Assert.Equal(new List<int> { 93, 94 }, info.ships);
        Assert.Equal(15f, info.overall_speed);
        Assert.Equal(105, info.overall_capacity);
        MenuTests.Play("press button_sell", "wait 0.1", "press button_sell", "wait 0.1"); // the first ship; the last one stays
        Assert.Equal(new List<int> { 94 }, info.ships);
        // Two ships cost 8000, and one is sold back for 5000 divided by the divisor, which is 1250
        // at divisor 4.
        Assert.Equal(money - 8000 + 5000 / price, info.money);
        Assert.Equal(100, info.overall_capacity);
        // The tap at 200 40 is on the sea. After 2 s the army is still on land, and the icon's
        // speed there is kept as the base.
        MenuTests.Play("press button_back", "wait 0.1", "press button_back", "wait 0.1", "tap 200 40", "wait 2");
        float land = Icon().speed;
        Assert.False(Ship());
        // Fourteen more seconds put the army on the water. The speed is compared to 3 decimal
        // places, and no window may be open.
        MenuTests.Play("wait 14");
        Assert.True(Ship());
        Assert.Equal(land * 2, Icon().speed, 3); // speed 20 of 10
        Assert.False(windows.window[windows.window_num].gameObject.activeSelf);
    }

    [Fact]
    public void On_the_sea_an_army_above_the_ships_capacity_is_told_so()
    {
        NewGame(); // six men, a boat for five
        // After 16 s the army is aboard, and window 12 opens with help_index 13.
        MenuTests.Play("tap 200 40", "wait 16");
        Assert.True(Ship());
        Assert.True(Window(12));
        Assert.Equal(13, windows.help_index);
    }

    [Fact]
    public void Land_bought_in_a_town_brings_its_profit_each_day()
    {
        NewGame();
        MenuTests.Play("key M", "wait 0.1");
        Visit("200 520", Building);
        // The town's index forms the prefs key bisnes<index>_1 checked below.
        int index = windows.global_unit_1.global_unit.index, money = info.money;
        MenuTests.Play("press button_bis", "wait 0.1", "tap 300 223", "press button_buy", "wait 0.1", "press button_buy", "wait 0.1"); // the pigsty
        Assert.Equal(1, PlayerPrefs.GetInt("bisnes" + index + "_1"));
        // The pigsty costs 20000.
        Assert.Equal(money - 20000, info.money);
        // Key T is pressed after both Backs. It opens window 37, and the profit list gains a type
        // 6 entry worth 600.
        MenuTests.Play("press button_back", "wait 0.1", "press button_back", "wait 0.1", "key T", "wait 0.1");
        Assert.True(Window(37));
        Assert.Contains(game.profit, p => p.type == 6 && p.money == 600);
        // The net change after the purchase is 600 - 6.
        Assert.Equal(money - 20000 - 6 + 600, info.money);
    }
}
