/*
 * Tests single pieces of UI and timekeeping on a bare Engine. Each test resets the Engine, builds
 * only the components it needs inside Engine.Build, and fills their private fields with
 * Inspector.Set. It then feeds touches with Input.Tap and advances one frame with Engine.Frame, or
 * a span of time with Engine.Run. Screen positions are fractions of a 1280 × 720 screen, so 0.1 is
 * 128 px across and 72 px down.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Every test drives the one engine: none runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The controls, helpers and the weather clock that the game rests on.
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
            // The button covers x 128 to 384 and y 72 to 144: the tap at (200, 100) falls inside
            // it and the one at (500, 100) beside it.
            button.transform.localScale = new Vector3(0.2f, 0.1f, 1); //256 x 72
        });
        Input.Tap(200, 100);
        Engine.Frame();
        Assert.True(button.down_pressed && button.pressed);
        // down_pressed holds only in the frame of the tap; pressed stays on through the next frame
        // and is off in the third.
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
            // The windows script is disabled so that it does nothing on its own; the inventory
            // only writes its selection fields.
            script_windows.enabled = false;
            inventory = new GameObject("inventory").AddComponent<gui_inventory>();
            inventory.transform.localScale = new Vector3(0.3f, 0.2f, 1);
            // 0.3 × 0.2 of the screen is 384 × 72·2 px, split 3 × 2 into cells of 128 × 72
            // starting at the screen's corner.
            inventory.scale = new Vector2(3, 2); //cells of 128 x 72
            Inspector.Set(inventory, "script_windows", script_windows);
        });
        inventory.objects = new List<int> { 15, 11, 14, 10, 13, 12 };
        inventory.Sort();
        Assert.Equal(new[] { 10, 11, 12, 13, 14, 15 }, inventory.objects);
        // x 320 / 128 gives column 2 and y 108 / 72 gives row 1, so cell 1 · 3 + 2 = 5, which
        // holds 15 after the sort.
        Input.Tap(320, 108); //row 1, column 2
        Engine.Frame();
        Assert.Equal(5, script_windows.select_index);
        Assert.Equal(15, script_windows.object_index);
        // x 200 gives column 1 and y 30 row 0: cell 1, holding 11.
        Input.Tap(200, 30); //row 0, column 1
        Engine.Frame();
        Assert.Equal(11, script_windows.object_index);
    }

    [Fact]
    public void Lists_of_two_columns_scroll_down_to_a_last_row_half_full_and_draw_an_entry_without_second_text()
    {
        Engine.Reset();
        gui_list list = null;
        gui_list2 list2 = null;
        gui_list_box box = null;
        Engine.Build(() =>
        {
            list = Columns<gui_list>(0);
            list2 = Columns<gui_list2>(0.3f);
            // Placed at 0, 384 and 768 px, each 256 px wide: two columns of 128.
            box = Columns<gui_list_box>(0.6f);
        });
        for (int i = 0; i < 5; i++) //three rows, two of them in view
        {
            list.names.Add("");
            list2.text_0.Add("");
            if (i < 4) list2.text_1.Add(""); //the last has no second text
            box.element.Add(new ClassGUIList());
        }
        // x 64, 448 and 832 are the first column of each list; y 162 lies in the second visible
        // row (72 to 216 in view). Scrolled to the end, 5 entries make 3 rows and the second
        // visible row is row 2, whose first entry is number 4.
        Input.Tap(64, 162); //the last row, first column, of each
        Input.Tap(448, 162);
        Input.Tap(832, 162);
        Engine.Frame();
        Assert.Equal(new[] { 4, 4, 4 }, new[] { list.select_num, list2.select_num, box.select_num });
    }

    // a list at x (a fraction of the screen), y 72: two columns of cells 128 x 72, two rows in view, scrolled down to the end
    static T Columns<T>(float x) where T : Component
    {
        T list = new GameObject(typeof(T).Name).AddComponent<T>();
        list.transform.localPosition = new Vector3(x, 0.1f, 0);
        list.transform.localScale = new Vector3(0.2f, 0.2f, 1);
        Inspector.Set(list, "scale", new Vector2(2, 0));
        Inspector.Set(list, "scroll_size", Vector2.zero);
        // A scroll of 1000, more than the lists' height, for the view at their end.
        Inspector.Set(list, "scrollPosition", new Vector2(0, 1000));
        return list;
    }

    [Fact]
    public void CopyCGU_leaves_the_original_armor_untouched()
    {
        ClassGlobalUnit unit = new ClassGlobalUnit { armor = new[] { new ClassInt { value = new[] { 5, 1 } } }, body = new ClassInt[0] };
        ClassGlobalUnit copy = Functions.CopyCGU(unit);
        // The copy's armour values are separate arrays: writing 231 into the copy leaves the
        // original's 5.
        copy.armor[0].value[0] = 231;
        Assert.Equal(5, unit.armor[0].value[0]);
        Assert.Equal(new[] { 231, 1 }, copy.armor[0].value);
    }

    [Fact]
    public void Weather_clock_wraps_hours_and_weekdays_feeds_the_game_and_saves()
    {
        Engine.Reset();
        PlayerPrefs.path = Path.GetTempFileName();
        // Saved clock of hour 23, minute 59, weekday 6, read when the weather component starts.
        PlayerPrefs.SetInt("time_x", 23);
        PlayerPrefs.SetInt("time_y", 59);
        PlayerPrefs.SetInt("time_z", 6);
        sc_weather weather = null;
        sc_game game = null;
        Engine.Build(() =>
        {
            game = new GameObject("Game").AddComponent<sc_game>();
            // The game is disabled so that only the weather component runs; the test reads only
            // the time it is handed.
            game.enabled = false;
            weather = new GameObject("Weather").AddComponent<sc_weather>();
            Inspector.Set(weather, "script_game", game);
        });
        Assert.Equal(new Vector3(23, 59, 6), weather.time);
        Engine.Run(0.6f); //2 minutes a second: one minute
        // One minute past 23:59 carries into the hour and the day: 0:00, and weekday 6 wraps to 0.
        Assert.Equal(new Vector3(0, 0, 0), weather.time);
        Assert.Equal(3, weather._time); //night
        Assert.Equal(weather.time, game.time);
        Assert.Equal(0, PlayerPrefs.GetInt("time_z"));
    }
}
