using UnityEngine;

// The scenes "Loading" (the hop between scenes) and "Menu" (the title menu).
public static class MenuScenes
{
    public static void Loading()
    {
        Make.Go("Loading").AddComponent<sc_loading>();
    }

    public static void Menu()
    {
        Make.singletons.Clear();
        sc_language language = Make.Language();
        Make.sizes["win_main_menu.button"] = 6;
        Make.sizes["win_main_menu.button_language"] = 4;
        Make.sizes["win_main_menu.slider"] = 8;
        win_main_menu menu = Make.Wire(Make.Go("Menu").AddComponent<win_main_menu>());
        Transform[] panel = new Transform[5];
        for (int i = 0; i < panel.Length; i++) panel[i] = Make.Go("panel[" + i + "]", menu.transform).transform;
        Make.Into(panel[0], menu, "button");
        Make.Into(panel[1], menu, "label_question", "button_yes", "button_no");
        Make.Into(panel[2], menu, "button_language");
        Make.Into(panel[3], menu, "slider");
        Make.Place(menu.transform.Find("button_back"), 0.75f, 0.88f, 0.22f, 0.075f);
        Make.Set(menu, "panel", panel);

        // the options: from, to and the value before one is chosen, in the order of win_main_menu's keys
        int[,] range = { { 0, 4, 2 }, { 10, 100, 30 }, { 0, 100, 50 }, { 0, 1, 1 }, { 0, 5, 2 }, { 0, 1, 1 }, { 0, 1, 1 }, { 0, 1, 0 } };
        for (int i = 0; i < 8; i++)
            Make.Set(panel[3].Find("slider[" + i + "]").GetComponent<gui_slider>(), "min", range[i, 0], "max", range[i, 1], "value", range[i, 2]);

        // what's new: the versions, the newest last
        ClassWNEText text = new ClassWNEText { text = "Program 1.0: the global map, new game, saving and continuing", type = -1 };
        ClassWhatsNewElement element = new ClassWhatsNewElement { version = 1, armor = new Texture2D[0], text = new[] { text } };
        Make.Add<gui_list_watsnew>(Make.Go("whats_new", panel[4]), "language", language, "element", new[] { element });
        Make.Rows(panel[4]);
    }
}
