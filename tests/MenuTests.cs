/*
 * Drives the title menu through text commands. Start resets the engine, points PlayerPrefs at a
 * prefs file, writes LoadLevel and starts the program. Play passes each command line in turn to
 * Commands.Execute. Each test then checks the loaded scene, PlayerPrefs, GUI.records or button
 * texts, and TownTests reuses Start and Play with prefs files it fills itself.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The Loading scene and the title menu, played as the start plays them: from Loading with PlayerPrefs "LoadLevel".
public class MenuTests
{
    // a new run of the program: the saved PlayerPrefs (a file of the test's own) and LoadLevel
    public static void Start(int level, string prefs = null)
    {
        // The reset comes before the prefs path and LoadLevel are set, so Commands.Start begins
        // from the reset engine and reads this run's LoadLevel.
        Engine.Reset();
        // With no path, each run gets a new empty temp file, so no key saved by another test is
        // read.
        PlayerPrefs.path = prefs ?? Path.GetTempFileName();
        PlayerPrefs.SetInt("LoadLevel", level);
        Commands.Start();
        // The short wait lets Loading move on, so Start(-1) returns with "Menu" already loaded.
        Play("wait 0.2");
    }

    public static void Play(params string[] lines)
    {
        // Lines run in the given order, and a "wait" line is what lets time pass between a press
        // and the next check.
        foreach (string line in lines) Commands.Execute(line);
    }

    static string Text(string name) { return GameObject.Find(name).GetComponent<gui_button2>().text; }

    [Fact]
    public void Loading_loads_the_title_menu_for_minus_one_and_the_map_for_zero()
    {
        Start(-1);
        Assert.Equal("Menu", Application.loadedLevelName);
        Start(0);
        Assert.Equal("GlobalMap", Application.loadedLevelName);
    }

    [Fact]
    public void New_game_after_the_question_clears_the_save_and_opens_the_new_game_window()
    {
        Start(-1);
        // This is set after the start, so the test can see New game put it back to 0.
        PlayerPrefs.SetInt("save", 1);
        Play("press button[0]", "wait 0.1", "press button_yes", "wait 0.2");
        Assert.Equal(0, PlayerPrefs.GetInt("save"));
        Assert.Equal("GlobalMap", Application.loadedLevelName);
        Assert.True(GameObject.Find("Windows").GetComponent<global_windows>().window[3].gameObject.activeSelf);
    }

    [Fact]
    public void Language_is_kept_and_the_map_speaks_it()
    {
        Start(-1);
        Play("press button[2]", "wait 0.1", "press button_language[1]", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("language"));
        Assert.Equal("Новая игра", Text("button[0]"));
        Play("press button[0]", "wait 0.1", "press button_yes", "wait 0.2", "tap 300 180", "press button_ok", "wait 0.2", "press button_ok", "wait 0.2");
        Assert.Equal("Меню", Text("button[0]"));
    }

    [Fact]
    public void Options_show_the_saved_values_and_keep_the_chosen_ones()
    {
        Start(-1);
        PlayerPrefs.SetInt("music_volume", 70);
        Play("press button[3]", "wait 0.1");
        Assert.Contains(GUI.records, r => r.owner.name == "slider[2]" && r.text == "70 Music volume");
        Rect slider = GUI.records.Find(r => r.owner.name == "slider[2]").rect;
        // The tap lands one pixel inside the slider's right end, which moves it to its top value,
        // 100. For a rect at x 100 with width 200, the tap is at x 299.
        Play("tap " + (int)(slider.x + slider.width - 1) + " " + (int)slider.center.y, "press button_back", "wait 0.1");
        Assert.Equal(100, PlayerPrefs.GetInt("music_volume"));
        // fight_scale was never set, yet leaving options by back stores 30 for it.
        Assert.Equal(30, PlayerPrefs.GetInt("fight_scale"));
        Assert.True(GameObject.Find("button[0]").activeInHierarchy);
    }

    [Fact]
    public void Whats_new_lists_the_versions()
    {
        Start(-1);
        Play("press button[4]", "wait 0.1");
        Assert.Contains(GUI.records, r => r.owner.name == "whats_new" && r.text.StartsWith("Program 1.0"));
    }

    [Fact]
    public void Exit_after_the_question_ends_the_program()
    {
        Start(-1);
        Play("press button[5]", "wait 0.1", "press button_no", "wait 0.1");
        Assert.False(Application.quit_requested);
        Play("press button[5]", "wait 0.1", "press button_yes");
        Assert.True(Application.quit_requested);
    }
}
