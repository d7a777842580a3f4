/*
 * Plays the town and its interiors from a start at a TownWorld level, then checks the scene's
 * components and PlayerPrefs. Each test's Start appends its key and value pairs to that test
 * instance's prefs file and then goes through MenuTests.Start with that file, so the level loads
 * with those keys saved. Counter, Buy and TrainingFight chain a start with the walk to a counter
 * and the first window buttons. Tests that cross a restart call PlayerPrefs.Save and then Start
 * again with the same file, so the second run reads what the first one stored.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The town and its interiors, played as the start plays them (dotnet run --project start -- LEVEL): the stick at
// 192 540 (hold 192 400 walks forward), the HUD buttons button[0..4] (level, inventory, menu, health, map).
public class TownTests
{
    /// <summary>
    /// xUnit builds a new instance for each Fact, so each test has its own file, while every Start
    /// within one test shares it.
    /// </summary>
    readonly string prefs = Path.GetTempFileName();

    // a start at the level with these saved keys (key, value, ...)
    void Start(int level, params object[] keys)
    {
        // The writer appends, so keys from an earlier Start in the same test stay. Keys must come
        // in pairs: Start(level, "time_x", 19, "time_y", 58) writes one "i" line for time_x with
        // 19 and one for time_y with 58.
        using (StreamWriter w = new StreamWriter(prefs, true))
            for (int i = 0; i < keys.Length; i += 2) w.WriteLine("i\t" + keys[i] + "\t" + keys[i + 1]);
        // Passing the path keeps MenuTests.Start from making a new file, so LoadLevel is written
        // into this one.
        MenuTests.Start(level, prefs);
    }

    static void Play(params string[] lines) { MenuTests.Play(lines); }
    static sc_game Game() { return GameObject.Find("Game").GetComponent<sc_game>(); }
    static sc_player Player() { return GameObject.Find("Game").GetComponent<sc_player>(); }
    static bool Window(int n) { return GameObject.Find("Windows").GetComponent<windows>().window[n].gameObject.activeSelf; }

    [Fact]
    public void The_stick_walks_the_player_by_root_motion_and_the_run_button_slows_him()
    {
        Start(TownWorld.town);
        // The 1.5 s wait lets the level settle before the stick is held forward for one second.
        Play("wait 1.5", "hold 192 400 1", "wait 1");
        float run = Game().player.position.z;
        Assert.True(run > 2, "ran " + run);
        Play("press but_run", "wait 1.5");
        // but_run drops the man's speed to 0.5, so the next hold of the same length moves him
        // less.
        Assert.Equal(0.5f, Player().script_man.speed);
        Play("hold 192 400 1", "wait 1");
        float walk = Game().player.position.z - run;
        // For a run of 3, the walk must fall between 0.5 and 2.4.
        Assert.True(walk > 0.5f && walk < run * 0.8f, "walked " + walk + " after running " + run);
    }

    [Fact]
    public void The_towns_people_come_on_the_paths_and_walk_them()
    {
        Start(TownWorld.town); // as many as the scene has (man_max) while no option sets "mans_town"
        Play("wait 5");
        // The first unit carrying sc_bot_new is taken as a townsman.
        Transform man = Game().units.Find(t => t.GetComponent<sc_bot_new>());
        Assert.NotNull(man);
        sc_bot_new bot = man.GetComponent<sc_bot_new>();
        Assert.True(bot.walk);
        Vector3 was = bot.transform.position;
        Play("wait 2");
        // Moving more than 2 units in 2 s shows he keeps walking rather than standing.
        Assert.True(Vector3.Distance(was, bot.transform.position) > 2);
        // Team 1 holds nobody but the player, so the townspeople are not on his side.
        Assert.Empty(Game().team_units[1]._transform.FindAll(t => t != Game().player));
    }

    [Fact]
    public void A_door_opens_when_the_player_stands_in_it_and_its_fee_takes_him_in()
    {
        Start(TownWorld.town, "money", 500, "save", 0);
        // 2.9 s forward brings the player into the doorway, where the button opens window 2 with
        // the fee.
        Play("wait 1.5", "hold 192 400 2.9", "press button", "wait 0.2");
        Assert.True(Window(2));
        Play("press button_ok", "wait 0.5");
        // Paying the fee out of 500 writes the training level as the next LoadLevel.
        Assert.Equal(TownWorld.training, PlayerPrefs.GetInt("LoadLevel"));

    }

    // at a shop's counter: walk to it (z 5) and say
    static void Counter() { Play("wait 1.5", "hold 192 400 1.2", "wait 1", "press button", "wait 0.3"); }

    [Fact]
    public void A_door_that_is_closed_shows_its_hours_and_a_shop_sends_the_player_out_at_closing_time()
    {
        // time_x is the hour, and at 22 the door is closed.
        Start(TownWorld.town, "time_x", 22);
        // The stick is held right (300 540) and then forward to reach a door, whose button shows
        // window 22 with its hours.
        Play("wait 1.5", "hold 300 540 2.8", "wait 1", "hold 192 400 2.9", "wait 0.2", "press button", "wait 0.2");
        Assert.True(Window(22));
        // The second start in this test puts the player inside the goodsman's at 19:58, so closing
        // comes within seconds and window 23 opens.
        Start(TownWorld.goodsman, "time_x", 19, "time_y", 58);
        Play("wait 3");
        Assert.True(Window(23));
        Play("press button_ok", "wait 3", "press button_ok", "wait 2"); // the clock's check comes back every 2 s
        Assert.Equal("Town", Application.loadedLevelName);
    }

    // at a shop's counter in its opening hours with this money: its first window button, the goods chosen, buy
    void Buy(int level, int money, params string[] choose)
    {
        // Hour 10 falls in the shops' opening hours, and the money is saved along with it.
        Start(level, "time_x", 10, "money", money);
        Counter();
        // button[0] opens the shop's first list before the chosen taps run.
        Play("press button[0]", "wait 0.3");
        Play(choose);
        Play("press button_buy", "wait 0.2");
    }

    [Fact]
    public void The_armourer_sells_with_the_preview_and_the_purchase_is_there_after_a_restart()
    {
        // The costume costs 300, so 1000 leaves 700.
        Buy(TownWorld.armourer, 1000, "tap 300 400", "wait 0.2");
        Assert.Equal(700, Player().money);
        Assert.Contains(GUI.records, r => r.owner.name == "label[0]" && r.text == "Costume");
        // The costume is item 2 in the inventory list.
        Assert.Contains(2, Player().inventory);
        // Quit followed by PlayerPrefs.Save writes money and inventory to the file that the next
        // Start reads.
        Play("press button_back", "wait 0.2", "quit");
        PlayerPrefs.Save();
        // Because the file is the same, the restart in town shows 700 and the one costume.
        Start(TownWorld.town);
        Assert.Equal(700, Player().money);
        Assert.Equal(new[] { 2 }, Player().inventory.ToArray());
        Start(TownWorld.weaponsmith, "time_x", 10); // the weaponsmith's axes and spears carry their names
        Counter();
        Play("press button[1]", "wait 0.3");
        Assert.Contains(GUI.records, r => r.owner.name == "label[0]" && r.text == "Axe");
        // Going back, speaking at the counter again and pressing button[2] opens the spears list.
        Play("press button_back", "wait 0.3", "press button", "wait 0.3", "press button[2]", "wait 0.3");
        Assert.Contains(GUI.records, r => r.owner.name == "label[0]" && r.text == "Spear");
    }

    [Fact]
    public void With_too_little_money_the_shop_says_so_and_sells_nothing()
    {
        // With 100, the costume's 300 is out of reach, so money and inventory stay the same and
        // the help box explains.
        Buy(TownWorld.armourer, 100, "tap 300 400", "wait 0.2");
        Assert.Equal(100, Player().money);
        Assert.Empty(Player().inventory);
        Assert.True(Windows().helpbox.gameObject.activeSelf);
    }

    [Fact]
    public void The_goodsman_sells_food()
    {
        // With no taps, the goodsman's first goods, item 610, are bought for 20, so 1000 becomes
        // 980.
        Buy(TownWorld.goodsman, 1000);
        Assert.Equal(980, Player().money);
        Assert.Equal(new[] { 610 }, Player().inventory.ToArray());
    }

    [Fact]
    public void The_doctors_treatment_heals_at_once_and_then_gradually()
    {
        Start(TownWorld.doctor, "time_x", 10, "money", 1000);
        Counter();
        // Health is lowered after reaching the counter, so the treatment's effect can be seen.
        Player().script_man.health = 10;
        Play("press button[0]", "wait 0.3", "press button_ok", "wait 6");
        // The treatment costs 100.
        Assert.Equal(900, Player().money);
        Assert.True(Player().script_man.health >= 100); // 60% at once (of 150), then 40% a percent a second
        Assert.True(Player().medicament > 0);
    }

    [Fact]
    public void The_pause_menu_saves_and_continues()
    {
        Start(TownWorld.town, "money", 321);
        Play("press button[2]", "wait 0.2");
        // button[2] opens the pause menu and stops time.
        Assert.Equal(0, Time.timeScale);
        // button[1] saves and continues: time resumes, and money 321 and the inventory keys are in
        // PlayerPrefs.
        Play("press button[1]", "wait 0.2");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(321, PlayerPrefs.GetInt("money"));
        Assert.True(PlayerPrefs.HasKey("inventory0"));
        // Pausing and then pressing the pause menu's button[2] returns to the title menu.
        Play("press button[2]", "wait 0.2", "press button[2]", "wait 0.5");
        Assert.Equal("Menu", Application.loadedLevelName);
        Start(TownWorld.town);
        // After a fresh start, the pause menu's button[3] quits.
        Play("press button[2]", "wait 0.2", "press button[3]");
        Assert.True(Application.quit_requested);
    }

    [Fact]
    public void The_health_window_shows_health_satiety_and_stamina()
    {
        Start(TownWorld.town, "satiety", 40, "stamina", 70);
        Play("wait 1.5", "press button[3]", "wait 0.2");
        Assert.True(Window(21));
        Transform w = Windows().window[21];
        // Bars show tenths, so satiety 40 reads 4/10 and stamina 70 reads 7/10.
        Assert.Equal("4/10", w.Find("bar[1]").GetComponent<gui_bar>().text);
        Assert.Equal("7/10", w.Find("bar[2]").GetComponent<gui_bar>().text);
    }

    [Fact]
    public void A_full_inventory_takes_nothing_more()
    {
        // max_inventory 1 with item 611 already held leaves no free cell.
        Start(TownWorld.goodsman, "time_x", 10, "money", 1000, "max_inventory", 1, "inventory0", 611);
        Counter();
        Play("press button[0]", "wait 0.3", "press button_buy", "wait 0.2");
        // The purchase is refused: money stays at 1000, item 611 is alone in the list and the help
        // box shows.
        Assert.Equal(1000, Player().money);
        Assert.Equal(new[] { 611 }, Player().inventory.ToArray());
        Assert.True(Windows().helpbox.gameObject.activeSelf);
    }

    [Fact]
    public void Food_taken_heals_gradually_and_hunger_spends_satiety()
    {
        Start(TownWorld.town, "satiety", 50, "health_add", 5);
        Play("wait 1");
        // Health is set low after the first second, so health_add has room to act.
        Player().script_man.health = 10;
        Play("wait 10");
        // The saved health_add of 5 is paid out over the 10 s wait, so 10 becomes 15 and
        // health_add falls to 0, while satiety drops by one, from 50 to 49.
        Assert.Equal(15, Player().script_man.health);
        Assert.Equal(0, Player().health_add);
        Assert.Equal(49, Player().satiety);
    }

    [Fact]
    public void Sleeping_at_home_runs_the_clock_past_midnight_and_wakes_at_the_hour_chosen()
    {
        Start(TownWorld.home, "time_x", 23, "time_y", 30, "satiety", 50);
        Play("wait 1.5", "hold 192 400 1.2", "wait 1", "press button[0]", "wait 0.3");
        Player().script_man.health = 10;
        // The bed's buttons start the sleep, which window 11 shows.
        Play("press button[0]", "wait 0.3", "press button[1]", "wait 0.5");
        Assert.True(Window(11));
        Play("wait 6.5");
        // After 6.5 s the sleep window has closed.
        Assert.False(Window(11));
        sc_weather weather = GameObject.Find("Weather").GetComponent<sc_weather>();
        Assert.Equal(new Vector2(0, 1), new Vector2(weather.time.x, weather.time.z)); // woke at 0:30, the next day
        // Minutes 30 to 45 allow for the time the wake-up takes.
        Assert.InRange(weather.time.y, 30, 45);
        // Weather and sc_game hold the same time.
        Assert.Equal(weather.time, Game().time);
        Assert.True(Player().script_man.health > 10); // healed in his sleep
    }

    [Fact]
    public void Leaving_an_interior_by_its_door_puts_the_player_before_that_door_in_the_town()
    {
        Start(TownWorld.home);
        // Holding the stick below its centre (192 640) walks back to the interior's door.
        Play("wait 1.5", "hold 192 640 2.5", "wait 0.5");
        Play("press button", "wait 0.5");
        Assert.Equal("Town", Application.loadedLevelName);
        Play("wait 1.2");
        // This checks he is within 0.5 of (12, 0, 5), the point before the home door in the town.
        Assert.True(Vector3.Distance(new Vector3(12, 0, 5), Game().player.position) < 0.5f, "at " + Game().player.position);
    }

    [Fact]
    public void The_chest_at_home_keeps_what_is_put_in_it_over_a_restart()
    {
        // Keys with the 2 prefix fill the chest (inventory2), so the player holds 610 and the
        // chest holds 611 and 1.
        Start(TownWorld.home, "inventory0", 610, "2inventory0", 611, "2inventory1", 1);
        Play("wait 1.5", "hold 192 400 1.2", "wait 1", "press button[0]", "wait 0.3", "press button[1]", "wait 0.3");
        Assert.True(Window(12));
        Play("tap 845 194", "wait 0.2", "press button_take", "wait 0.2"); // the chest's second cell
        // Taking the chest's second cell gives the player [610, 1]. Putting out his first cell,
        // 610, then leaves him [1] and the chest [611, 610], which the restart must read back.
        Play("tap 80 180", "wait 0.2", "press button_out", "wait 0.2", "press button_back", "wait 0.2", "quit");
        PlayerPrefs.Save();
        Start(TownWorld.home);
        Assert.Equal(new[] { 1 }, Player().inventory.ToArray());
        Assert.Equal(new[] { 611, 610 }, Player().inventory2.ToArray());
    }

    static windows Windows() { return GameObject.Find("Windows").GetComponent<windows>(); }

    // a start in training that joins the fight with the second weapon against the second level
    sc_training TrainingFight()
    {
        // button_weapon[1] and button_level[1] choose the second weapon and the second level, and
        // after 1.5 s the fight is on.
        Start(TownWorld.training);
        Counter();
        Play("press button_weapon[1]", "press button_level[1]", "press button_ok", "wait 1.5");
        return GameObject.Find("Training").GetComponent<sc_training>();
    }

    [Fact]
    public void Training_swaps_in_the_chosen_weapon_against_the_chosen_level_and_gives_the_weapons_back()
    {
        sc_training training = TrainingFight();
        sc_man_new man = Player().script_man;
        // During the fight the player is on team 1 with weapon 47.
        Assert.Equal(1, man.team);
        Assert.Equal(47, man.weapon_current.index);
        Assert.Equal(3, training.unit2.Count);
        // The second level brings three enemies at level 3.
        Assert.Equal(3, training.unit2[0].GetComponent<sc_man_new>().level);
        Assert.Contains(man.transform, Game().team_units[1]._transform); // the enemies (team 2) find him
        // Killing every enemy ends the fight, and after 6 s he is on team 0 with his own weapons
        // 69, 46 and 70 back.
        foreach (Transform t in training.unit2.ToArray()) t.GetComponent<sc_man_new>().Damage(10000, Vector3.zero, 0, null);
        Play("wait 6");
        Assert.Equal(0, man.team);
        Assert.Equal(new[] { 69, 46, 70 }, man.weapon.ConvertAll(w => w.index).ToArray());
    }

    [Fact]
    public void A_trainee_killed_in_the_fight_comes_back_and_fights_again_with_the_chosen_weapon()
    {
        sc_training training = TrainingFight();
        foreach (Transform t in training.unit1.ToArray()) t.GetComponent<sc_man_new>().Damage(10000, Vector3.zero, 0, null); // he and his side
        // After the 6 s, a short walk forward and the counter again start a new fight, where he
        // must be alive, on team 1 and holding weapon 47.
        Play("wait 6", "hold 192 400 0.5", "wait 1", "press button", "wait 0.3", "press button_ok", "wait 0.5");
        sc_man_new man = Game().player.GetComponent<sc_man_new>();
        Assert.False(man.death);
        Assert.Equal(1, man.team);
        Assert.Equal(47, man.weapon_current.index);
    }

    [Fact]
    public void A_bet_in_the_underground_pays_twice_when_its_side_wins_and_the_next_round_follows()
    {
        // Hour 19 has the underground open.
        Start(TownWorld.underground, "time_x", 19, "money", 1000);
        Counter();
        // button[1] places the bet, and a 50 stake out of 1000 leaves 950.
        Play("press button[1]", "wait 0.3", "press button_ok", "wait 0.3", "press button[1]", "press button_ok", "wait 0.5");
        Assert.Equal(950, Player().money);
        sc_underground ground = GameObject.Find("Underground").GetComponent<sc_underground>();
        Assert.Equal(1, ground.unit1[0].GetComponent<sc_man_new>().team);
        Assert.Equal(2, ground.unit2[0].GetComponent<sc_man_new>().team);
        // Side 2 falls and side 1 wins, so the stake comes back twice: 950 + 100 = 1050.
        ground.unit2[0].GetComponent<sc_man_new>().Damage(10000, Vector3.zero, 0, null);
        Play("wait 0.5");
        Assert.Equal(1050, Player().money);
        Play("wait 6");
        // Six seconds later a new round has one fighter in unit2.
        Assert.Single(ground.unit2);
    }

    [Fact]
    public void The_lumberjack_is_paid_for_five_trees()
    {
        // Money starts at 0, so all the pay seen comes from the trees.
        Start(TownWorld.forest, "time_x", 10, "money", 0);
        Play("wait 1.5");
        for (int i = 0; i < 5; i++)
        {
            Game().player.position = Vector3.zero; // a swing steps forward: back to the tree
            Play("key Mouse0", "wait 1.3"); // the axe's heavy swing is the longest
        }
        // Five trees give 300, which is 60 each, with the axe, weapon 56, in hand.
        Assert.Equal(300, Player().money);
        Assert.Equal(56, Player().script_man.weapon_current.index);
    }

    [Fact]
    public void Game_killed_in_the_hunt_leaves_its_meat_and_skin_in_the_inventory()
    {
        Start(TownWorld.forest2);
        // Polls up to twelve times, at most 60 s, until an animal comes.
        for (int i = 0; i < 12 && Game().animals.Count == 0; i++) Play("wait 5");
        Transform animal = Game().animals[0];
        // The animal is placed two units ahead, where the three swings reach it.
        animal.position = Game().player.position + Game().player.forward * 2;
        for (int i = 0; i < 3; i++) Play("key Mouse0", "wait 1");
        // The kill leaves meat 611 and skin 613 and removes the animal from the list.
        Assert.Equal(new[] { 611, 613 }, Player().inventory.ToArray());
        Assert.Empty(Game().animals);
        Play("press button[1]", "wait 0.3", "tap 230 324", "wait 0.2");
        // The screen command returns a text table of the GUI with one row per element, and the
        // tapped cell's name shows as Skin.
        Assert.Contains("label[0] | Label | Skin |", Commands.Execute("screen"));
    }

    [Fact]
    public void The_inventory_eats_the_food_chosen()
    {
        Start(TownWorld.town, "inventory0", 610, "satiety", 10);
        Play("wait 1.5", "press button[1]", "wait 0.3", "tap 100 324", "wait 0.2", "press button_take", "wait 0.2", "press button_ok", "wait 0.2");
        Assert.Empty(Player().inventory);
        Assert.Equal(Player().satiety_max, Player().satiety); // bread's 50 calories, seven points each
    }

    [Fact]
    public void The_backpack_bought_at_home_makes_room_for_eighteen_and_stays()
    {
        Start(TownWorld.home, "money", 1000);
        // The home's button[2] buys the backpack for 500, so 1000 becomes 500 and the room grows
        // to 18.
        Play("wait 1.5", "hold 192 400 1.2", "wait 1", "press button[0]", "wait 0.3", "press button[2]", "wait 0.3", "press button_ok", "wait 0.3");
        Assert.Equal(500, Player().money);
        Assert.Equal(18, Player().max_inventory);
        PlayerPrefs.Save();
        // After saving and restarting in town, the 18 cells remain.
        Start(TownWorld.town);
        Assert.Equal(18, Player().max_inventory);
    }

    [Fact]
    public void Levelling_up_gives_points_to_spend_on_health()
    {
        Start(TownWorld.town);
        // Key L brings up the level-up window 0, and the health read next is the value before any
        // point is spent.
        Play("wait 1.5", "key L", "wait 0.3");
        Assert.True(Window(0));
        int health = GameObject.Find("Info").GetComponent<sc_info>().clan[0].units[0].health;
        // A point on button_plus[0] raises health, and ok stores level 2 with the higher health.
        Play("press button_plus[0]", "wait 0.1", "press button_ok", "wait 0.3");
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.True(PlayerPrefs.GetInt("health") > health);
    }

    [Fact]
    public void The_map_window_zooms_and_closes()
    {
        Start(TownWorld.town);
        Play("wait 1.5", "press button[4]", "wait 0.2");
        Assert.True(Window(24));
        Camera map = GameObject.Find("map_camera").GetComponent<Camera>();
        float size = map.orthographicSize;
        Play("press button_zoom_plus", "wait 0.1");
        // Zooming in lowers the map camera's orthographic size.
        Assert.True(map.orthographicSize < size);
        Play("press button_ok", "wait 0.2");
        Assert.False(Window(24));
    }

    [Fact]
    public void The_music_plays_at_the_volume_chosen_and_not_at_all_at_zero()
    {
        Start(TownWorld.town, "music_volume", 70);
        // A volume of 70 out of 100 gives 0.7, checked to three decimal places, and at 0 the Music
        // object is not made at all.
        Assert.Equal(0.7f, GameObject.Find("Music").GetComponent<AudioSource>().volume, 3);
        Start(TownWorld.town, "music_volume", 0);
        Assert.Null(GameObject.Find("Music"));
    }

    [Fact]
    public void Selling_at_the_goodsman_pays_half_the_price()
    {
        // The player holds costume 2 and bread 610.
        Start(TownWorld.goodsman, "time_x", 10, "money", 1000, "inventory0", 2, "inventory1", 610);
        Counter();
        Play("press button[1]", "wait 0.3", "tap 80 240", "wait 0.2", "press button_buy", "wait 0.2");
        // The costume, bought for 300, sells for half, so 1000 + 150 = 1150, and the bread stays.
        Assert.Equal(1150, Player().money);
        Assert.Equal(new[] { 610 }, Player().inventory.ToArray());
    }

    [Fact]
    public void The_servant_brings_the_food_ordered_for_its_price()
    {
        Start(TownWorld.home, "money", 1000, "satiety", 0);
        Play("wait 1.5", "hold 300 540 2.5", "wait 1"); // to the right, where the servant stands
        // The servant's button is enabled once the player stands by him.
        Assert.True(GameObject.Find("Home").transform.Find("button[1]").GetComponent<gui_button2>().enabled);
        Play("press button[1]", "wait 0.3", "press button_buy", "wait 0.3");
        // The meal costs 20 and fills satiety from 0 to its maximum.
        Assert.Equal(980, Player().money);
        Assert.Equal(Player().satiety_max, Player().satiety);
    }

    [Fact]
    public void An_underground_fight_won_pays_the_prize()
    {
        Start(TownWorld.underground, "time_x", 19, "money", 0);
        Counter();
        Play("press button[0]", "wait 0.3", "press button_ok", "wait 0.5");
        sc_underground ground = GameObject.Find("Underground").GetComponent<sc_underground>();
        sc_man_new opponent = ground.unit2[0].GetComponent<sc_man_new>();
        // damage is true while he fights in the arena.
        Assert.True(Player().script_man.damage);
        Assert.Equal(2, opponent.team);
        opponent.Damage(10000, Vector3.zero, 0, null);
        Play("wait 6");
        // The prize is the opponent's level times the arena's money rate plus CalculateArmor of
        // his unit, and since money started at 0 it must equal the player's money.
        Assert.Equal(opponent.level * ground.money + Game().CalculateArmor(opponent.unit, true), Player().money);
        Assert.False(Player().script_man.damage); // back in the stands
    }

    [Fact]
    public void A_fighter_killed_in_the_underground_comes_back_with_his_controls()
    {
        Start(TownWorld.underground, "time_x", 19);
        Counter();
        Play("press button[0]", "wait 0.3", "press button_ok", "wait 0.5");
        Player().script_man.Damage(10000, Vector3.zero, 0, null);
        // After 7 s he is back, and the HUD's button[1] opens window 5.
        Play("wait 7", "press button[1]", "wait 0.3");
        Assert.False(Game().player.GetComponent<sc_man_new>().death);
        Assert.True(Window(5)); // the HUD's inventory button works again
    }

    [Fact]
    public void A_saved_player_who_rides_on_the_map_comes_into_the_town_on_foot()
    {
        Start(TownWorld.town, "level", 1, "armor6", 7); // the map's horse put on; the town has no fight to ride in
        Play("wait 1.5");
        // In the town he is not on horseback.
        Assert.False(Player().script_man.horse);
        Assert.Equal(20, Player().script_man.defence_num); // Start ran to its end
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void A_door_whose_fee_is_more_than_the_money_keeps_the_player_out()
    {
        // 5 is below the door's fee, so ok does not take him in.
        Start(TownWorld.town, "money", 5);
        Play("wait 1.5", "hold 192 400 2.9", "press button", "wait 0.2", "press button_ok", "wait 0.5");
        Assert.Equal("Town", Application.loadedLevelName);
        Assert.Equal(5, Player().money);
    }

    [Fact]
    public void The_inventory_puts_on_a_costume_and_throws_away_the_bread()
    {
        Start(TownWorld.town, "inventory0", 2, "inventory1", 610);
        // Putting on the costume sets armor[1] of the clan's first unit to 2, which leaves the
        // bread alone in the first cell.
        Play("wait 1.5", "press button[1]", "wait 0.3", "tap 100 324", "wait 0.2", "press button_take", "wait 0.2");
        Assert.Equal(2, GameObject.Find("Info").GetComponent<sc_info>().clan[0].units[0].armor[1].value[0]);
        // The same cell now holds the bread, which button_out1 and ok throw away, and leaving the
        // inventory saves armor1 as 2.
        Play("tap 100 324", "wait 0.2", "press button_out1", "wait 0.2", "press button_ok", "wait 0.2", "press button_back", "wait 1.5");
        Assert.Empty(Player().inventory);
        Assert.Equal(2, PlayerPrefs.GetInt("armor1"));
    }

    [Fact]
    public void An_arrow_near_the_middle_of_an_archery_target_gives_experience()
    {
        Start(TownWorld.training, "mobile", 1); // the touch controls: a tap on a button does not swing
        // Holding left for 3 s walks him past x -5, and but_nextweapon switches to a weapon of
        // type 1.
        Play("wait 1.5", "hold 84 540 3", "wait 1", "press but_nextweapon", "wait 0.5");
        Assert.Equal(1, Player().script_man.weapon_current.type);
        Assert.True(Game().player.position.x < -5, "walked left to " + Game().player.position);
        Game().player.position = new Vector3(-10, 0, 0); // at the first target's line
        // From x -10 the fire button shoots, and a hit near the middle gives experience and a help
        // text.
        Play("press but_fire2", "wait 2");
        Assert.True(GameObject.Find("Info").GetComponent<sc_info>().experience > 0);
        Assert.NotEmpty(Game().help_text);
    }
}
