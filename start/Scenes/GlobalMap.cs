using System;
using UnityEngine;

// The global map (build index 0): "Info", "Language", "GlobalGame", "Camera", "FightInfo", the player, the windows and
// their HUD, the towns and castles, the clans' AI; prefabs of the map units, their icons, the AI battle and the body.
// The map is 320 x 180; the camera shows all of it: a screen point (X, Y) is the map point (X / 4, 180 - Y / 4).
public static class GlobalMapScene
{
    // global_windows.window[N]; null: an empty window
    static readonly Type[] window = {
        typeof(gwn_menu), typeof(gwn_map), typeof(gwn_units), typeof(gwn_player_menu), typeof(gwn_unit_info), typeof(gwn_fight),
        typeof(gwn_auto_fight), typeof(gwn_many_units), typeof(gwn_menu_town), typeof(gwn_help), typeof(gwn_menu_st),
        typeof(gwn_units_town), typeof(gwn_help), typeof(gwn_fight_set), typeof(gwn_booty), typeof(gwn_inventory),
        typeof(gwn_open_window), typeof(gwn_shop_objects), typeof(gwn_shop), typeof(gwn_shop_objects), typeof(gwn_sale),
        typeof(gwn_shop_objects), typeof(gwn_shop_objects), typeof(gwn_info), typeof(gwn_level), typeof(gwn_dialog),
        typeof(gwn_defence_town), typeof(gwn_mail), typeof(gwn_war), typeof(gwn_king), typeof(gwn_army), typeof(gwn_war_peace),
        typeof(gwn_wp_aply), typeof(gwn_town_control), typeof(gwn_town_loss), typeof(gwn_shop2), typeof(gwn_open_window),
        typeof(gwn_profit), typeof(gwn_self_lord), typeof(gwn_unions), typeof(gwn_clans), null, null, null,
        typeof(gwn_shop_ships), null, typeof(gwn_bisnes) };
    // the windows that show the body (time runs, no map camera)
    static readonly int[] body_windows = { 2, 11, 15, 18 };
    // inspector values of some windows: the market (16) and the player's menu (36), the four shops (17, 19, 21, 22)
    static readonly int[][] open_window = { new[] { 17, 19, 20, 21, 22 }, new[] { 24, 23 } };
    static readonly int[] shop_window = { 17, 19, 21, 22 }, shop_buttons = { 4, 6, 1, 2 };
    // control arrays: their lengths
    static readonly string[] sizes = {
        "global_windows.button", "8", "gwn_menu.button", "4", "gwn_sale.label", "8", "gwn_shop.label", "4", "gwn_shop2.label", "4",
        "gwn_units.label", "4", "gwn_units.bar", "4", "gwn_town_loss.tumb_recruit", "3", "gwn_town_loss.lab_recruit", "3",
        "gwn_town_control.button_tower", "4", "gwn_info.label", "3", "gwn_info.bar", "3", "gwn_inventory.button_inventory", "7",
        "gwn_inventory.label", "4", "gwn_level.button_plus", "3", "gwn_level.label_plus", "4", "gwn_level.bar_plus", "4" };
    const int ground_layer = 8;

    public static void Build()
    {
        Make.singletons.Clear();
        for (int i = 0; i < sizes.Length; i += 2) Make.sizes[sizes[i]] = int.Parse(sizes[i + 1]);
        Make.Language();

        // the camera over the whole map and the ground its taps reach
        GameObject camera = Make.Go("Camera");
        camera.tag = "MainCamera";
        Camera main = Make.Add<Camera>(camera, "orthographic", true, "orthographicSize", 90f);
        camera.transform.position = new Vector3(160, 10, 90);
        camera.transform.eulerAngles = new Vector3(90, 0, 0);
        GameObject ground = Make.Go("Ground");
        ground.layer = ground_layer;
        ground.AddComponent<TerrainCollider>();
        GameObject sea = Make.Go("sea");
        sea.layer = ground_layer;
        sea.tag = "global_water";
        sea.transform.position = new Vector3(World.sea[0], 0, World.sea[1]);
        Make.Add<BoxCollider>(sea, "size", new Vector3(World.sea[2], 0.2f, World.sea[3]));

        // the singletons
        GameObject fight_info = GameObject.Find("FightInfo");
        if (!fight_info) fight_info = Make.Add<sc_fight_info>(Make.Go("FightInfo")).gameObject;
        Make.Single(fight_info.GetComponent<sc_fight_info>());
        ClassClan[] clan = World.Clans();
        sc_info info = Make.Single(Make.Add<sc_info>(Make.Go("Info"), "clan", clan, "objects", World.Objects(Soldier.Man(Soldier.Controller()), Prefab("ship"), Horse()),
            "global_unit", World.Units(), "unit_prefab", new[] { Unit("lord", true), Unit("castle", false), Unit("town", false) },
            "icon", new[] { Icon("icon_man"), Icon("icon_horse") }, "hand", new[] { Prefab("hand_l"), Prefab("hand_r") },
            "head", new[] { Prefab("head") }, "hair", new[] { Prefab("hair") }, "all_clans", new[] { 1, 2, 15 }, "ships", new System.Collections.Generic.List<int> { 93 },
            "inventory", new System.Collections.Generic.List<int>(World.inventory)));
        GameObject fight = Engine.Prefab("fight");
        fight.AddComponent<sc_global_fight>();
        sc_global_game game = Make.Single(Make.Add<sc_global_game>(Make.Go("GlobalGame"), "_camera", camera.transform,
            "lm_global_unit", (LayerMask)(1 << ground_layer), "fight_prefab", fight.transform, "sector", Sectors(), "bisnes", World.Bisnes()));
        GameObject target = Make.Go("target", null, false);
        sc_global_player player = Make.Single(Make.Add<sc_global_player>(Make.Go("Player"), "target", target.transform, "main_camera", main));
        global_windows windows = Make.Single(Make.Go("Windows").AddComponent<global_windows>());
        // the body screen first: a window's controls of the same names (button_back) are drawn after its own
        sc_body_screen body = Make.Single(Make.Wire(BodyScreen()));
        Make.Into(body.gui, body, "button_back", "button_next");
        for (int i = 0; i < 2; i++) Make.Place(body.gui.GetChild(i), 0.55f + i * 0.23f, 0.8f, 0.2f, 0.075f);

        // the clans' AI (sc_info links each to its clan)
        sc_clan_ai[] ai = new sc_clan_ai[clan.Length];
        for (int i = 0; i < clan.Length; i++)
        {
            ai[i] = Make.Go("clan_ai[" + i + "]", info.transform).AddComponent<sc_clan_ai>();
            clan[i].clan_ai = i;
        }
        Make.Set(info, "clan_ai", ai);

        // the windows and the HUD: the buttons along the bottom, where a tap does not move the army
        Transform[] w = new Transform[window.Length];
        ClassGWSit[] sit = new ClassGWSit[window.Length];
        for (int i = 0; i < window.Length; i++)
        {
            w[i] = Make.Go("window[" + i + "]", windows.transform, false).transform;
            w[i].gameObject.AddComponent<AudioSource>(); // the sound some play when they open
            bool body_window = Array.IndexOf(body_windows, i) >= 0;
            sit[i] = new ClassGWSit { time = body_window || i == 1 ? 1 : 0, _camera = !body_window && i != 1 }; // the map's zoom runs on time
            if (window[i] == null) continue;
            if (window[i] == typeof(gwn_open_window)) Make.sizes["gwn_open_window.button"] = open_window[i == 16 ? 0 : 1].Length;
            if (window[i] == typeof(gwn_shop_objects)) Make.sizes["gwn_shop_objects.button"] = shop_buttons[Array.IndexOf(shop_window, i)];
            Make.Wire(w[i].gameObject.AddComponent(window[i]));
        }
        GameObject input = Make.Go("input", windows.transform);
        GameObject help_simple = Make.Go("help_simple", windows.transform, false);
        Make.Wire(help_simple.AddComponent<gwn_help_simple>());
        Make.Place(help_simple.transform.Find("button_back"), 0.7f, 0.38f, 0.22f, 0.075f); // where no window has a button
        Make.Wire(Make.Set(windows, "window", w, "window_sit", sit, "icons_profit", new Texture2D[10], "input", input.transform,
            "camera_transform", Make.Go("camera_control", windows.transform).transform, "help_simple", help_simple.transform));
        Make.Into(input.transform, windows, "button", "button_king");
        for (int i = 0; i < input.transform.childCount; i++) Make.Place(input.transform.GetChild(i), 0.01f + i * 0.11f, 0.9f, 0.1f, 0.08f);
        Windows(w);

        // the labels of the game and the player along the top: the money, a change of it, "Saving"
        Make.Wire(game);
        Make.Wire(player);
        Make.Place(player.transform.Find("lab_money"), 0.8f, 0.02f, 0.18f, 0.06f);
        Make.Place(game.transform.Find("label_saved"), 0.45f, 0.02f, 0.2f, 0.06f);
        Make.Place(game.transform.Find("lab_money_add"), 0.2f, 0.02f, 0.2f, 0.06f);
        game.transform.Find("label_saved").GetComponent<gui_label>().enabled = false;
        game.transform.Find("lab_money_add").GetComponent<gui_label>().enabled = false;

        // the ad offer (AdMob stand-in): its window with OK opens once the internet check passes; the money button asks for it
        AdMobShow ad = Make.Wire(Make.Go("AdMobShow").AddComponent<AdMobShow>());
        Make.Into(Make.Go("show_window", ad.transform, false).transform, ad, "ok");
        Make.Set(ad, "show_window", ad.transform.Find("show_window"));
        Make.Place(ad.transform.Find("button_money"), 0.01f, 0.02f, 0.15f, 0.06f);
        Make.Place(ad.transform.Find("show_window/ok"), 0.4f, 0.45f, 0.2f, 0.075f); // in the middle, clear of the money button
        Make.Set(ad.transform.Find("button_money").GetComponent<gui_button2>(), "text", "+500");
        Make.Set(ad.transform.Find("show_window/ok").GetComponent<gui_button2>(), "text", "OK");
        Make.Set(w[5].GetComponent<gwn_fight>(), "adMobShow", ad);

        // the towns and castles (each adds itself to the map units) and the area where lords wander
        for (int i = 0; i < World.towns.GetLength(0); i++)
        {
            GameObject town = Make.Go("town[" + i + "]");
            town.transform.position = new Vector3(World.towns[i, 3], 0, World.towns[i, 4]);
            Make.Wire(Make.Add<sc_global_build_set>(town, "unit", World.Town(i)));
        }
        GameObject place = Make.Go("place");
        place.transform.position = new Vector3(160, 0, 90);
        Make.Add<sc_global_place>(place, "size", new Vector2(140, 75));
    }

    // inspector values of the windows
    static void Windows(Transform[] w)
    {
        Make.Set(w[3].GetComponent<gwn_player_menu>(), "clan", World.start_clans);
        Make.Set(w[3].Find("slider_difficulty").GetComponent<gui_slider>(), "max", 4);
        Make.Set(w[13].Find("sla_fight_scale").GetComponent<gui_slider>(), "min", 10); // the battle size, as in the options
        gwn_help message = w[12].GetComponent<gwn_help>();
        UnityEngine.Object.Destroy(message.transform.Find("button_ok").gameObject);
        Make.Set(message, "button_ok", null);
        for (int i = 0; i < 2; i++) Make.Set(w[i == 0 ? 16 : 36].GetComponent<gwn_open_window>(), "index", i, "window", open_window[i]);
        for (int i = 0; i < shop_window.Length; i++)
        {
            ClassListInt[] objects = new ClassListInt[shop_buttons[i]];
            for (int j = 0; j < objects.Length; j++) objects[j] = new ClassListInt();
            Make.Set(w[shop_window[i]].GetComponent<gwn_shop_objects>(), "index", i, "shop2", i == 2, "objects", objects);
        }
        // the map window: its own camera, the player's icon and the target's
        GameObject camera = Make.Go("map_camera", w[1]);
        camera.transform.position = new Vector3(160, 50, 90);
        camera.transform.eulerAngles = new Vector3(90, 0, 0);
        Make.Set(w[1].GetComponent<gwn_map>(), "_camera", Make.Add<Camera>(camera, "orthographic", true, "orthographicSize", 45f),
            "script_icon_player", Make.Go("icon_player", w[1]).AddComponent<sc_icon_player>(), "icon_target", Make.Go("icon_target", w[1]).transform,
            "size_x_max", new Vector2(320, 0), "size_y_max", new Vector2(180, 0));
        Make.Set(w[44].GetComponent<gwn_shop_ships>(), "ships", World.shipyard);
        Make.Set(w[44].Find("inventory_1").GetComponent<gui_inventory>(), "index", 1); // the ships owned: the second selection
        // the squad's upgrade: the list of the better soldiers and its Back, shown instead of the body
        Make.Into(Make.Go("upgrade", w[2], false).transform, w[2].GetComponent<gwn_units>(), "list_upgrade", "button_back_upgrade");
        Make.Set(w[2].GetComponent<gwn_units>(), "upgrade", w[2].Find("upgrade"));
        Make.Place(w[2].Find("upgrade/list_upgrade"), 0.52f, 0.3f, 0.44f, 0.35f);
        Make.Place(w[2].Find("upgrade/button_back_upgrade"), 0.55f, 0.8f, 0.2f, 0.075f);
        // the lists whose rows are the second selection (list_index_1): the upgrades, the castle's garrison
        Make.Set(w[2].Find("upgrade/list_upgrade").GetComponent<gui_list>(), "select_index", 1);
        Make.Set(w[11].Find("list_1").GetComponent<gui_units>(), "select_index", 1);
        Make.Set(w[33].GetComponent<gwn_town_control>(), "objects", World.Fortify(), "texture", new Texture2D[4]);
        ClassGIS[] bisnes = new ClassGIS[5];
        for (int i = 0; i < bisnes.Length; i++) bisnes[i] = new ClassGIS { text_0 = "" };
        Make.Set(w[46].Find("inv_bisnes").GetComponent<gui_inventory_simple>(), "objects", new System.Collections.Generic.List<ClassGIS>(bisnes));
        // the lord's dialog: its buttons are made from a prefab
        GameObject button = Engine.Prefab("dialog_button");
        button.AddComponent<gui_button2>();
        Make.Set(w[25].GetComponent<gwn_dialog>(), "dialog", World.Dialog(), "button_ob", button.transform,
            "button_pos", new Vector2(0.3f, 0.3f), "button_scale", new Vector2(0.4f, 0.075f), "button_step", 0.09f);
    }

    static System.Collections.Generic.List<ClassGlobalSector> Sectors()
    {
        var sector = new System.Collections.Generic.List<ClassGlobalSector>();
        for (int i = 0; i < 8; i++) sector.Add(new ClassGlobalSector { _position = new Vector3(50 + i % 4 * 100, 0, 50 + i / 4 * 100) });
        return sector;
    }

    static Transform Prefab(string name) { return Engine.Prefab(name).transform; }

    // a map unit: its name (a text and its background), the crown, the body that carries its icon; a lord moves
    static Transform Unit(string name, bool lord)
    {
        GameObject go = Engine.Prefab(name);
        TextMesh text = Make.Go("name", go.transform).AddComponent<TextMesh>();
        TextMesh fon = Make.Go("name_fon", go.transform).AddComponent<TextMesh>();
        Transform king = Make.Go("king", go.transform, false).transform;
        Make.Add<sc_global_unit>(go, "name_text_mesh", text, "name_text_mesh_fon", fon, "king_ob", king);
        if (!lord) go.AddComponent<sc_global_build>();
        else
        {
            Make.Go("body", go.transform);
            go.AddComponent<sc_global_move>();
            go.AddComponent<sc_global_bot>();
        }
        return go.transform;
    }

    // a horse of the shops: the bone the rider sits on, the collider the body screen removes
    static Transform Horse()
    {
        GameObject go = Engine.Prefab("horse");
        Make.Go("collider", go.transform);
        Make.Add<sc_horse>(go, "bone", Make.Go("bone", go.transform).transform);
        return go.transform;
    }

    static Transform Icon(string name)
    {
        GameObject go = Engine.Prefab(name);
        Make.Add<sc_global_anim>(go, "mesh_filter", go.AddComponent<MeshFilter>(), "mesh_renderer", go.AddComponent<MeshRenderer>(), "run_mesh", new Mesh[1]);
        return go.transform;
    }

    // the body of a soldier or of an item, shown by the squad, inventory, shop and dialog windows
    public static sc_body_screen BodyScreen()
    {
        GameObject go = Make.Go("body_screen", null, false);
        Transform[] point_weapon = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            point_weapon[i] = Prefab("point_weapon");
            Make.Go("point", point_weapon[i]);
        }
        string[] parts = { "create_point", "create_point_horse", "cameras", "gui", "weapon_point" };
        sc_body_screen body = go.AddComponent<sc_body_screen>();
        foreach (string part in parts) Make.Set(body, part, Make.Go(part, go.transform).transform);
        return Make.Set(body, "point_weapon", point_weapon, "point", new Transform[4]);
    }
}
