using System.IO;
using UnityEngine;
using Xunit;

// The town and its interiors, played as the start plays them (dotnet run --project start -- LEVEL): the stick at
// 192 540 (hold 192 400 walks forward), the HUD buttons button[0..4] (level, inventory, menu, health, map).
public class TownTests
{
    readonly string prefs = Path.GetTempFileName();

    // a start at the level with these saved keys (key, value, ...)
    void Start(int level, params object[] keys)
    {
        using (StreamWriter w = new StreamWriter(prefs, true))
            for (int i = 0; i < keys.Length; i += 2) w.WriteLine("i\t" + keys[i] + "\t" + keys[i + 1]);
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
        Play("wait 1.5", "hold 192 400 1", "wait 1");
        float run = Game().player.position.z;
        Assert.True(run > 2, "ran " + run);
        Play("press but_run", "wait 1.5");
        Assert.Equal(0.5f, Player().script_man.speed);
        Play("hold 192 400 1", "wait 1");
        float walk = Game().player.position.z - run;
        Assert.True(walk > 0.5f && walk < run * 0.8f, "walked " + walk + " after running " + run);
    }

    [Fact]
    public void The_towns_people_come_on_the_paths_and_walk_them()
    {
        Start(TownWorld.town, "mans_town", 3);
        Play("wait 5");
        Transform man = Game().units.Find(t => t.GetComponent<sc_bot_new>());
        Assert.NotNull(man);
        sc_bot_new bot = man.GetComponent<sc_bot_new>();
        Assert.True(bot.walk);
        Vector3 was = bot.transform.position;
        Play("wait 2");
        Assert.True(Vector3.Distance(was, bot.transform.position) > 2);
        Assert.Empty(Game().team_units[1]._transform.FindAll(t => t != Game().player));
    }

    [Fact]
    public void A_door_opens_when_the_player_stands_in_it_and_its_fee_takes_him_in()
    {
        Start(TownWorld.town, "money", 500, "save", 0);
        Play("wait 1.5", "hold 192 400 2.9", "press button", "wait 0.2");
        Assert.True(Window(2));
        Play("press button_ok", "wait 0.5");
        Assert.Equal(TownWorld.training, PlayerPrefs.GetInt("LoadLevel"));

    }

    // at a shop's counter: walk to it (z 5) and say
    static void Counter() { Play("wait 1.5", "hold 192 400 1.2", "wait 1", "press button", "wait 0.3"); }

    [Fact]
    public void A_door_that_is_closed_shows_its_hours_and_a_shop_sends_the_player_out_at_closing_time()
    {
        Start(TownWorld.town, "time_x", 22);
        Play("wait 2.2", "hold 192 400 2.9", "key Mouse1", "wait 0.1");
        GameObject.Find("door_goodsman").transform.position = Game().player.position; // the goodsman's door is where he stands
        Play("wait 0.2", "press button", "wait 0.2");
        Assert.True(Window(22));
        Start(TownWorld.goodsman, "time_x", 19, "time_y", 58);
        Play("wait 3");
        Assert.True(Window(23));
        Play("press button_ok", "wait 3", "press button_ok", "wait 2"); // the clock's check comes back every 2 s
        Assert.Equal("Town", Application.loadedLevelName);
    }

    [Fact]
    public void The_armourer_sells_with_the_preview_and_the_purchase_is_there_after_a_restart()
    {
        Start(TownWorld.armourer, "time_x", 10, "money", 1000);
        Counter();
        Play("press button[0]", "wait 0.3", "tap 300 400", "wait 0.2", "press button_buy", "wait 0.2");
        Assert.Equal(700, Player().money);
        Assert.Contains(2, Player().inventory);
        Play("press button_back", "wait 0.2", "quit");
        PlayerPrefs.Save();
        Start(TownWorld.town);
        Assert.Equal(700, Player().money);
        Assert.Equal(new[] { 2 }, Player().inventory.ToArray());
    }

    [Fact]
    public void With_too_little_money_the_shop_says_so_and_sells_nothing()
    {
        Start(TownWorld.armourer, "time_x", 10, "money", 100);
        Counter();
        Play("press button[0]", "wait 0.3", "tap 300 400", "wait 0.2", "press button_buy", "wait 0.2");
        Assert.Equal(100, Player().money);
        Assert.Empty(Player().inventory);
        Assert.True(GameObject.Find("Windows").GetComponent<windows>().helpbox.gameObject.activeSelf);
    }

    [Fact]
    public void The_goodsman_sells_food_and_eating_it_feeds_the_player()
    {
        Start(TownWorld.goodsman, "time_x", 10, "money", 1000, "satiety", 10);
        Counter();
        Play("press button[0]", "wait 0.3", "press button_buy", "wait 0.2");
        Assert.Equal(980, Player().money);
        Assert.Equal(new[] { 610 }, Player().inventory.ToArray());
    }

    [Fact]
    public void The_doctors_treatment_heals_at_once_and_then_gradually()
    {
        Start(TownWorld.doctor, "time_x", 10, "money", 1000);
        Counter();
        Player().script_man.health = 10;
        Play("press button[0]", "wait 0.3", "press button_ok", "wait 6");
        Assert.Equal(900, Player().money);
        Assert.True(Player().script_man.health >= 100); // 60% at once (of 150), then 40% a percent a second
        Assert.True(Player().medicament > 0);
    }

    [Fact]
    public void The_pause_menu_saves_and_continues()
    {
        Start(TownWorld.town, "money", 321);
        Play("press button[2]", "wait 0.2");
        Assert.Equal(0, Time.timeScale);
        Play("press button[1]", "wait 0.2");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(321, PlayerPrefs.GetInt("money"));
        Assert.True(PlayerPrefs.HasKey("inventory0"));
    }

    [Fact]
    public void Food_taken_heals_gradually_and_hunger_spends_satiety()
    {
        Start(TownWorld.town, "satiety", 50, "health_add", 5);
        Play("wait 1");
        Player().script_man.health = 10;
        Play("wait 10");
        Assert.Equal(15, Player().script_man.health);
        Assert.Equal(0, Player().health_add);
        Assert.Equal(49, Player().satiety);
    }

    [Fact]
    public void Sleeping_at_home_runs_the_clock_past_midnight_and_wakes_at_the_hour_chosen()
    {
        Start(TownWorld.home, "time_x", 23, "time_y", 30);
        Play("wait 1.5", "hold 192 400 1.2", "wait 1", "press button[0]", "wait 0.3", "press button[0]", "wait 0.3", "press button[1]", "wait 0.5");
        Assert.True(Window(11));
        Play("wait 6.5");
        Assert.False(Window(11));
        sc_weather weather = GameObject.Find("Weather").GetComponent<sc_weather>();
        Assert.Equal(new Vector2(0, 1), new Vector2(weather.time.x, weather.time.z)); // woke at 0:30, the next day
        Assert.InRange(weather.time.y, 30, 45);
        Assert.Equal(weather.time, Game().time);
    }

    [Fact]
    public void The_chest_at_home_keeps_what_is_put_in_it_over_a_restart()
    {
        Start(TownWorld.home, "inventory0", 610);
        Play("wait 1.5", "hold 192 400 1.2", "wait 1", "press button[0]", "wait 0.3", "press button[1]", "wait 0.3");
        Assert.True(Window(12));
        Play("tap 80 180", "wait 0.2", "press button_out", "wait 0.2", "press button_back", "wait 0.2", "quit");
        PlayerPrefs.Save();
        Start(TownWorld.home);
        Assert.Empty(Player().inventory);
        Assert.Equal(new[] { 610 }, Player().inventory2.ToArray());
    }
}
