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
        Assert.True(walk > 0.5f && walk < run * 0.6f, "walked " + walk + " after running " + run);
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
        Play("wait 1.5", "hold 192 400 2.6", "press button", "wait 0.2");
        Assert.True(Window(2));
        Play("press button_ok", "wait 0.5");
        Assert.Equal(TownWorld.training, PlayerPrefs.GetInt("LoadLevel"));

    }
}
