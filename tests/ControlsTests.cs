using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Every test drives the one engine: none runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The controls, helpers and the weather clock that the jobs rest on.
public class ControlsTests
{
    [Fact]
    public void Button_is_down_in_the_frame_of_the_tap_and_pressed_until_the_touch_ends()
    {
        Engine.Reset();
        gui_button2 button = null;
        Engine.Build(() =>
        {
            button = new GameObject("button").AddComponent<gui_button2>();
            button.transform.localPosition = new Vector3(0.1f, 0.1f, 0); //128, 72
            button.transform.localScale = new Vector3(0.2f, 0.1f, 1); //256 x 72
        });
        Input.Tap(200, 100);
        Engine.Frame();
        Assert.True(button.down_pressed && button.pressed);
        Engine.Frame(); //the touch ends
        Assert.False(button.down_pressed);
        Assert.True(button.pressed);
        Engine.Frame();
        Assert.False(button.pressed);
        Input.Tap(500, 100); //beside it
        Engine.Frame();
        Assert.False(button.down_pressed || button.pressed);
    }

    [Fact]
    public void Inventory_sorts_and_a_tapped_cell_selects_its_object_in_the_window_script()
    {
        Engine.Reset();
        windows script_windows = null;
        gui_inventory inventory = null;
        Engine.Build(() =>
        {
            script_windows = new GameObject("Windows").AddComponent<windows>();
            script_windows.enabled = false;
            inventory = new GameObject("inventory").AddComponent<gui_inventory>();
            inventory.transform.localScale = new Vector3(0.3f, 0.2f, 1);
            inventory.scale = new Vector2(3, 2); //cells of 128 x 72
            Inspector.Set(inventory, "script_windows", script_windows);
        });
        inventory.objects = new List<int> { 15, 11, 14, 10, 13, 12 };
        inventory.Sort();
        Assert.Equal(new[] { 10, 11, 12, 13, 14, 15 }, inventory.objects);
        Input.Tap(320, 108); //row 1, column 2
        Engine.Frame();
        Assert.Equal(5, script_windows.select_index);
        Assert.Equal(15, script_windows.object_index);
        Input.Tap(200, 30); //row 0, column 1
        Engine.Frame();
        Assert.Equal(11, script_windows.object_index);
    }

    [Fact]
    public void CopyCGU_leaves_the_original_armor_untouched()
    {
        ClassGlobalUnit unit = new ClassGlobalUnit { armor = new[] { new ClassInt { value = new[] { 5, 1 } } }, body = new ClassInt[0] };
        ClassGlobalUnit copy = Functions.CopyCGU(unit);
        copy.armor[0].value[0] = 231;
        Assert.Equal(5, unit.armor[0].value[0]);
        Assert.Equal(new[] { 231, 1 }, copy.armor[0].value);
    }

    [Fact]
    public void Weather_clock_wraps_hours_and_weekdays_feeds_the_game_and_saves()
    {
        Engine.Reset();
        PlayerPrefs.path = Path.GetTempFileName();
        PlayerPrefs.SetInt("time_x", 23);
        PlayerPrefs.SetInt("time_y", 59);
        PlayerPrefs.SetInt("time_z", 6);
        sc_weather weather = null;
        sc_game game = null;
        Engine.Build(() =>
        {
            game = new GameObject("Game").AddComponent<sc_game>();
            game.enabled = false;
            weather = new GameObject("Weather").AddComponent<sc_weather>();
            Inspector.Set(weather, "script_game", game);
        });
        Assert.Equal(new Vector3(23, 59, 6), weather.time);
        Engine.Run(0.6f); //2 minutes a second: one minute
        Assert.Equal(new Vector3(0, 0, 0), weather.time);
        Assert.Equal(3, weather._time); //night
        Assert.Equal(weather.time, game.time);
        Assert.Equal(0, PlayerPrefs.GetInt("time_z"));
    }
}
