/*
 * Each test starts a game through MenuTests.Start with its own prefs file, then plays taps,
 * presses, keys and waits through MenuTests.Play and reads the outcome from the scene's sc_info,
 * sc_global_game and global_windows components, from GUI.records and from PlayerPrefs. NewGame
 * fills the three component fields, and every helper reads them, so NewGame has to run first in
 * each test. The two ad tests set the WWW_HOST environment variable to decide what the game
 * reaches: a local listener that answers 200, a port with nothing behind it, or no host at all.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The player's own windows on the global map (inventory, level, info, map, clans, waiting, game menu, the ad offer),
// played as the start plays them. A new game in Rus: the army stands in Moscow (screen 200 520), Smolensk is at 640 360.
public class MapPlayerTests
{
    /// <summary>
    /// Path.GetTempFileName creates an empty file and returns its path, and xUnit builds a new
    /// instance for every test, so each test hands MenuTests.Start a path of its own.
    /// </summary>
    string prefs = Path.GetTempFileName();
    /// <summary>
    /// NewGame looks these three up by object name, and the helpers below dereference them, so they
    /// stay null until NewGame runs.
    /// </summary>
    sc_info info;
    sc_global_game game;
    global_windows windows;

    void NewGame()
    {
        // The components are looked up after Start and before any tap, so the fields already point
        // at the scene while the menu is still being played.
        MenuTests.Start(0, prefs);
        info = GameObject.Find("Info").GetComponent<sc_info>();
        game = GameObject.Find("GlobalGame").GetComponent<sc_global_game>();
        windows = GameObject.Find("Windows").GetComponent<global_windows>();
        // A tap at 300 180 is the first row of the clan list, the same point MapTownTests.NewGame
        // taps for clan 0, and each OK is followed by a 0.2 s wait.
        MenuTests.Play("tap 300 180", "press button_ok", "wait 0.2", "press button_ok", "wait 0.2");
    }

    /// <summary>
    /// activeSelf reads the window's own flag and ignores whether its parents are active.
    /// </summary>
    bool Window(int n) { return windows.window[n].gameObject.activeSelf; }
    /// <summary>
    /// The tests treat the first unit of the first clan in info.clan as the player.
    /// </summary>
    ClassGlobalUnit Player() { return info.clan[0].units[0]; }
    /// <summary>
    /// The last matching Label wins, so the text comes from the most recent draw, and Last throws
    /// InvalidOperationException when that owner has drawn no label.
    /// </summary>
    static string Text(string name) { return GUI.records.Last(r => r.owner.name == name && r.kind == "Label").text; }

    [Fact]
    public void Inventory_equips_takes_off_and_eats_and_the_horse_changes_the_map_icon()
    {
        NewGame();
        Assert.Equal(new[] { 1, 7, 8 }, info.inventory); // helmet, horse, bread
        // The horse, 7, taken from the second cell goes into armour slot 6.
        MenuTests.Play("press button[6]", "wait 0.1", "tap 230 324", "press button_take", "wait 0.1"); // the second cell
        Assert.Equal(7, Player().armor[6].value[0]);
        MenuTests.Play("tap 230 324", "press button_take", "wait 0.1"); // the bread, now second
        // Taking the bread opens window 9 instead of equipping anything.
        Assert.True(Window(9));
        // OK on window 9 uses up the bread: window 15 shows again and only the helmet is left.
        MenuTests.Play("press button_ok", "wait 0.1");
        Assert.True(Window(15));
        Assert.Equal(new[] { 1 }, info.inventory);
        // The cells sit at X 100, 230 and 358, so 100 is the first cell, which now holds the
        // helmet; it goes into armour slot 0.
        MenuTests.Play("tap 100 324", "press button_take", "wait 0.1");
        Assert.Equal(1, Player().armor[0].value[0]);
        Assert.Empty(info.inventory);
        // button_out sends the helmet in slot 0 back to the inventory.
        MenuTests.Play("press button_inventory[0]", "press button_out", "wait 0.1");
        Assert.Equal(0, Player().armor[0].value[0]);
        Assert.Equal(new[] { 1 }, info.inventory);
        MenuTests.Play("press button_back", "wait 0.2");
        // Back is what applies the horse to the map: squad 2, a horse icon clone as the first
        // child under body, and 7 kept under the prefs key armor6.
        Assert.Equal(2, info.global_unit[0].squad);
        Assert.Equal("icon_horse(Clone)", game.script_unit.transform.Find("body").GetChild(0).name);
        Assert.Equal(7, PlayerPrefs.GetInt("armor6"));
    }

    [Fact]
    public void Refusing_to_eat_keeps_the_food_and_equips_nothing()
    {
        NewGame();
        // The point 358 324 is the third cell, the bread. Back on the window that opens leaves the
        // food uneaten and fills no slot.
        MenuTests.Play("press button[6]", "wait 0.1", "tap 358 324", "press button_take", "wait 0.1", "press button_back", "wait 0.1");
        Assert.True(Window(15));
        Assert.Equal(new[] { 1, 7, 8 }, info.inventory);
        Assert.Equal(0, Player().armor[0].value[0]);
    }

    [Fact]
    public void Level_points_go_into_health_and_power()
    {
        NewGame();
        // These values are read before the window opens, so the gains can be checked as deltas.
        int health = Player().health, power = Player().power;
        MenuTests.Play("press button[5]", "wait 0.1", "press button[0]", "wait 0.1");
        Assert.True(Window(24));
        // One plus on each stat gives health 10 and power 1. Window 36 is the one button[5] opens,
        // and the info test returns to it as well.
        MenuTests.Play("press button_plus[0]", "press button_plus[1]", "wait 0.1", "press button_ok", "wait 0.1");
        Assert.Equal(health + 10, Player().health);
        Assert.Equal(power + 1, Player().power);
        Assert.Equal(998, PlayerPrefs.GetInt("score"));
        Assert.True(Window(36));
    }

    [Fact]
    public void Player_info_shows_fame_respect_and_throne()
    {
        NewGame();
        MenuTests.Play("press button[5]", "wait 0.1", "press button[1]", "wait 0.1");
        Assert.True(Window(23));
        // bar[0] starts at 0 of 1000.
        Assert.Equal("0/1000", Text("bar[0]"));
        // bar[2] is read only after key M and a 0.1 s wait, and Text takes the newest label, so
        // the value comes from a frame drawn after the key.
        MenuTests.Play("key M", "wait 0.1");
        Assert.Equal("1000/1000", Text("bar[2]"));
        MenuTests.Play("press button_back", "wait 0.1");
        Assert.True(Window(36));
    }

    [Fact]
    public void Map_window_zooms_and_pans()
    {
        NewGame();
        MenuTests.Play("press button[1]", "wait 0.1");
        Camera map = windows.window[1].Find("map_camera").GetComponent<Camera>();
        float size = map.orthographicSize, x = map.transform.position.x;
        MenuTests.Play("press button_zoom_plus", "wait 0.1");
        // The first zoom step has to shrink the orthographic size by more than 5.
        Assert.True(map.orthographicSize < size - 5);
        // A drag 200 pixels to the left has to move the camera more than 20 units to the right.
        MenuTests.Play("drag 640 400 440 400");
        Assert.True(map.transform.position.x > x + 20);
        MenuTests.Play("press button_zoom_minus", "wait 0.1");
        // Zooming out brings the size back above that mark.
        Assert.True(map.orthographicSize > size - 5);
        MenuTests.Play("press button_ok", "wait 0.1", "press button[1]", "wait 0.1"); // the OK that closed it is not seen again
        Assert.True(Window(1));
        // the target: a finger on the map (20 above the army, at 8 pixels to 1) sets the army's target under it
        Vector3 army = game.script_unit.transform.position;
        MenuTests.Play("press button_target", "wait 0.1", "hold 640 200 0.1", "wait 0.1");
        Vector3 target = game.script_global_player.target.position;
        // Only X and Z are compared, so the height of the target marker does not count; the target
        // must lie within 1 unit of the point 20 above the army on Z.
        Assert.True(Vector3.Distance(new Vector3(target.x, 0, target.z), new Vector3(army.x, 0, army.z + 20)) < 1);
    }

    [Fact]
    public void Clans_window_lists_each_clans_wars()
    {
        NewGame();
        MenuTests.Play("press button[3]", "wait 0.1");
        Assert.True(Window(40));
        gui_list_box wars = windows.window[40].Find("list_1").GetComponent<gui_list_box>();
        // Before any tap, the list shows the wars of Rus, the player's clan.
        Assert.Equal(new[] { "OTTOMAN EMPIRE", "BANDITS" }, wars.element.Select(e => e.name));
        MenuTests.Play("tap 300 158", "wait 0.1"); // the Ottoman Empire
        // After the tap, the same list holds the wars of the tapped clan.
        Assert.Equal(new[] { "RUS", "BANDITS" }, wars.element.Select(e => e.name));
        MenuTests.Play("press button_back", "wait 0.1");
        Assert.False(Window(40));
    }

    [Fact]
    public void Waiting_in_a_town_hides_the_army_there_until_it_marches_off()
    {
        NewGame();
        // The army gets 15 s to march to Smolensk, and button_wait then puts it in the town.
        MenuTests.Play("tap 640 360", "wait 0.1", "press button_go", "wait 15", "press button_wait", "wait 0.5");
        // After the visit, global_unit_1 holds the town.
        sc_global_unit town = windows.global_unit_1;
        Assert.False(Window(8));
        Assert.True(game.script_unit.hide);
        // While the army waits, its transform is listed in the town's friend list and the unit is
        // hidden.
        Assert.Contains(game.script_unit.transform, town.friend);
        // A tap elsewhere makes the army leave. One second later it is visible again, out of the
        // friend list, and more than 5 units from the town.
        MenuTests.Play("tap 800 200", "wait 1");
        Assert.False(game.script_unit.hide);
        Assert.DoesNotContain(game.script_unit.transform, town.friend);
        Assert.True(Vector3.Distance(game.script_unit.transform.position, town.transform.position) > 5);
    }

    [Fact]
    public void Game_menu_continues_and_exits_with_a_save_and_reset_writes_the_unit_file()
    {
        NewGame();
        // The first button[0] opens the game menu, window 0, and the second, Continue, closes it.
        MenuTests.Play("press button[0]", "wait 0.1", "press button[0]", "wait 0.1");
        Assert.False(Window(0));
        // The save file is deleted first, so the count below can only come from the write that
        // button[7] makes. The path is relative to the working directory.
        if (File.Exists("Assets/Data/Save/sv_file.xml")) File.Delete("Assets/Data/Save/sv_file.xml");
        MenuTests.Play("press button[7]", "wait 0.1");
        // The root of the new file must hold 600 child elements.
        Assert.Equal(600, System.Xml.Linq.XDocument.Load("Assets/Data/Save/sv_file.xml").Root.Elements().Count());
        // The save key is set to 0 beforehand, so the 1 checked below can only come from the exit.
        PlayerPrefs.SetInt("save", 0);
        MenuTests.Play("press button[0]", "wait 0.1", "press button[3]");
        Assert.True(Application.quit_requested);
        Assert.Equal(1, PlayerPrefs.GetInt("save"));
    }

    // a server on this machine that answers every GET with 200; WWW_HOST points at it while the test runs
    static TcpListener Server()
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint below.
        TcpListener server = TcpListener.Create(0);
        server.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                // Clients are served one at a time: a single read of at most 4096 bytes, then a
                // fixed answer, then both the stream and the client are disposed.
                using (TcpClient client = await server.AcceptTcpClientAsync())
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] buffer = new byte[4096];
                    await stream.ReadAsync(buffer, 0, buffer.Length);
                    // The body "ok" is 2 bytes, which matches the Content-Length, and Connection:
                    // close tells the client not to reuse the socket.
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
                    await stream.WriteAsync(answer, 0, answer.Length);
                }
            }
        });
        Environment.SetEnvironmentVariable("WWW_HOST", "localhost:" + ((IPEndPoint)server.LocalEndpoint).Port);
        return server;
    }

    [Fact]
    public void Ad_offer_with_the_internet_gives_the_money_after_the_ad()
    {
        // The server is started before NewGame, so WWW_HOST is already set when the game comes up.
        TcpListener server = Server();
        try
        {
            // The instance comes from a static accessor, so the flag is cleared first; the assert
            // below then sees the value set by this test's own ad.
            AdmobAd.Instance().interstitial_shown = false;
            NewGame();
            MenuTests.Play("wait 2", "press button_money", "wait 0.1");
            Assert.True(GameObject.Find("AdMobShow").transform.Find("show_window").gameObject.activeSelf);
            // With the offer open, time is stopped.
            Assert.Equal(0, Time.timeScale);
            MenuTests.Play("press ok", "wait 0.1");
            // Accepting the ad adds 500 to the starting 5000, and time runs again.
            Assert.Equal(5500, info.money);
            Assert.True(AdmobAd.Instance().interstitial_shown);
            Assert.Equal(1, Time.timeScale);
            // the button comes back 30 s after the ad; the internet lost at that moment, it comes when it answers again
            MenuTests.Play("tap 300 450", "wait 0.1"); // the army, sent to the sea by the button's tap, back on land
            string host = Environment.GetEnvironmentVariable("WWW_HOST");
            // Nothing listens on port 1 of this machine, so no 200 comes back while this host is
            // set.
            Environment.SetEnvironmentVariable("WWW_HOST", "localhost:1");
            PlayerPrefs.SetInt("show", -10); // no offer of its own meanwhile
            MenuTests.Play("wait 31");
            // GameObject.Find returns null when no active object has that name, and a null
            // UnityEngine.Object converts to false.
            Assert.False(GameObject.Find("button_money"));
            Environment.SetEnvironmentVariable("WWW_HOST", host);
            // The host is restored, and a second wait of 31 s gives the button time to come back.
            MenuTests.Play("wait 31");
            Assert.True(GameObject.Find("button_money"));
        }
        finally
        {
            // The finally block clears WWW_HOST so later tests start with no host, and it stops
            // the listener even when an assert fails.
            Environment.SetEnvironmentVariable("WWW_HOST", null);
            server.Stop();
        }
    }

    [Fact]
    public void Without_the_internet_no_ad_is_offered()
    {
        NewGame();
        // The server is never started here, so WWW_HOST stays unset, as the ad test leaves it in
        // its finally block.
        MenuTests.Play("wait 2", "press button_money", "wait 11"); // the offer would come after 10 s
        Assert.False(GameObject.Find("AdMobShow").transform.Find("show_window").gameObject.activeSelf);
        Assert.False(GameObject.Find("button_money").GetComponent<gui_button2>().enabled);
        // The money stays at the starting 5000.
        Assert.Equal(5000, info.money);
    }
}
