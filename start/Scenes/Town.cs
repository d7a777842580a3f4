using System;
using System.Collections.Generic;
using UnityEngine;

// The town (build index 1) and its interiors (the levels of the doors, TownWorld): each has the same base, "Info",
// "Language", "Weather", "Paths", "Game" (sc_game and sc_player with their HUD), the camera rig and "Windows" with the
// win_* windows; then its own people and places. The ground is the plane y = 0; a door or a counter is a trigger box
// that the player walks into.
public static class TownScenes
{
    // windows.window[N]
    static readonly Type[] window = {
        typeof(win_level), typeof(win_training), typeof(win_entrance), typeof(win_armorman), typeof(win_shop), typeof(win_inventory),
        typeof(win_armorman), typeof(win_sale), typeof(win_menu), typeof(win_home), typeof(win_sleep), typeof(win_sleep_time),
        typeof(win_inventory2), typeof(win_fight), typeof(win_fight_units), typeof(win_bet), typeof(win_bar), typeof(win_doctor),
        typeof(win_per), typeof(win_shop_goods), typeof(win_goodsman), typeof(win_health), typeof(win_timelimits), typeof(win_closed),
        typeof(win_map), typeof(win_backpack) };
    // control arrays: their lengths
    static readonly string[] sizes = {
        "windows.button", "5", "win_menu.button", "4", "win_health.label", "3", "win_health.bar", "3",
        "win_level.button_plus", "3", "win_level.label_plus", "4", "win_level.bar_plus", "4",
        "win_inventory.button_inventory", "6", "win_inventory.label", "4", "win_shop.label", "4", "win_sale.label", "8",
        "win_home.button", "3", "win_sleep.button", "6", "win_sleep_time.bar", "3", "win_sleep_time.bar_label", "3",
        "win_sleep_time.bar_restore", "3", "win_training.label_fight", "3", "win_training.button_weapon", "4",
        "win_training.button_level", "4", "win_fight.button", "2", "win_fight_units.label", "4", "win_fight_units.bar", "4",
        "win_bet.button", "4", "win_doctor.button", "2", "win_goodsman.button", "2", "win_map.label_icon", "0",
        "sc_home.button", "2" };
    const int ground_layer = 8;
    // the HUD's buttons (windows.button): the level, the inventory, the pause menu, the health, the map
    static readonly string[] hud_names = { "Level", "Inventory", "Menu", "Health", "Map" };

    // what the scene's own builder gets: the game, the player's script, the windows
    static sc_game game;
    static sc_player player;
    static windows wins;
    static sc_info info;
    static sc_language language;
    static Transform rig;

    public static void Register()
    {
        Scenes.Add("Town", TownWorld.town, Town);
        Scenes.Add("Home", TownWorld.home, Home);
        Scenes.Add("Goodsman", TownWorld.goodsman, Goodsman);
        Scenes.Add("Doctor", TownWorld.doctor, Doctor);
        Scenes.Add("Armourer", TownWorld.armourer, () => Smith(0));
        Scenes.Add("Weaponsmith", TownWorld.weaponsmith, () => Smith(1));
        Scenes.Add("Training", TownWorld.training, Training);
        Scenes.Add("Underground", TownWorld.underground, Underground);
        Scenes.Add("Forest", TownWorld.forest, Forest);
        Scenes.Add("Forest2", TownWorld.forest2, Forest2);
    }

    // training: the button "Fight" at the master (z 5); the yard beyond it (z 25 and 35) where two teams of three fight,
    // and the player with them after win_training; the archery targets to the left, 10 m ahead of x -10, -13, ...
    static void Training()
    {
        Base();
        Exit(TownWorld.training, false);
        Transform[] targets = new Transform[6];
        Vector3[] stand = new Vector3[6];
        for (int i = 0; i < 6; i++)
        {
            stand[i] = new Vector3(-10 - 3 * i, 0, 0);
            targets[i] = Make.Go("target[" + i + "]").transform;
            targets[i].localPosition = new Vector3(-10 - 3 * i, 1.5f, 10);
            targets[i].localScale = new Vector3(1, 1.5f, 0.2f);
            targets[i].gameObject.tag = "target";
            targets[i].gameObject.AddComponent<Collider>();
            Make.Go("point", targets[i]).transform.localPosition = Vector3.zero; // the middle
        }
        sc_training training = Make.Add<sc_training>(Make.Go("Training"), "spawn_pints", Ring(),
            "spawn_player", Points("spawn_player", Vector3.zero, new Vector3(0, 0, 3), new Vector3(5, 0, 0)), "spawn_target_pints", Points("spawn_archer", stand),
            "targets", targets, "target_distance", new[] { 0, 2, 4 }, "weapons1", new[] { 46, 47, 48, 49 }, "hit_area", Counter("master", new Vector3(0, 0, 5)));
        Make.Wire(training);
        Show(training, "button");
        Make.Place(training.transform.Find("inventory"), 0.55f, 0.9f, 0.09f, 0.075f);
    }

    // where two sides of three face each other: the first side at z 25, the other at z 35
    static Transform[] Ring()
    {
        Transform[] ring = Points("spawn_fight", new Vector3(-3, 0, 25), new Vector3(0, 0, 25), new Vector3(3, 0, 25), new Vector3(-3, 0, 35), new Vector3(0, 0, 35), new Vector3(3, 0, 35));
        for (int i = 3; i < 6; i++) ring[i].eulerAngles = new Vector3(0, 180, 0);
        return ring;
    }

    // the underground: the host's counter (z 5) opens the fights (win_fight); the ring beyond (z 25 and 35), the
    // stands where the player waits (x 8)
    static void Underground()
    {
        Base();
        sc_door exit = Exit(TownWorld.underground, true);
        sc_underground ground = Make.Add<sc_underground>(Make.Go("Underground"), "spawn_pints", Ring(), "spawn_man", Points("spawn_man", new Vector3(10, 0, 30)),
            "spawn_player", Points("spawn_player", Vector3.zero, new Vector3(0, 0, 27), new Vector3(8, 0, 5)), "spawn_work", Points("spawn_work", new Vector3(0, 0, 7))[0],
            "hit_area", Counter("host", new Vector3(0, 0, 5)), "door", exit, "clan", 1, "money", 50);
        Make.Wire(Link(ground));
        Show(ground, "button");
        Make.Place(ground.transform.Find("button_inventory"), 0.55f, 0.9f, 0.09f, 0.075f);
        Make.Place(ground.transform.Find("button_next_weapon"), 0.65f, 0.9f, 0.09f, 0.075f);
    }

    // the lumberjack's work: trees within a swing ahead (z 1.5, x -3 to 3) to chop with the axe; each felled tree counts one
    static void Forest()
    {
        Base();
        Exit(TownWorld.forest, true);
        sc_object_score score = Make.Go("score").AddComponent<sc_object_score>();
        for (int i = 0; i < 3; i++)
        {
            GameObject tree = Make.Go("tree[" + i + "]");
            tree.transform.localPosition = new Vector3(-3 + 3 * i, 2, 1.5f);
            tree.transform.localScale = new Vector3(0.6f, 4, 0.6f);
            tree.tag = "tree";
            tree.AddComponent<Collider>();
            Make.Add<sc_object>(tree, "script_score", score, "health", 10f);
        }
        sc_forest forest = Make.Add<sc_forest>(Make.Go("Forest"), "spawn_player", Points("spawn_player", Vector3.zero)[0], "spawn_point", new Transform[0],
            "hit_area", Counter("foreman", new Vector3(8, 0, 0)), "script_score", score);
        Make.Wire(forest);
        forest.transform.Find("button").GetComponent<gui_button2>().enabled = false; // its script shows it nowhere
    }

    // hunting: the game (sc_animal) comes 30 m from the player; killed, it leaves meat and skin in the inventory
    static void Forest2()
    {
        Base();
        Exit(TownWorld.forest2, false);
        GameObject animal = Engine.Prefab("deer");
        Transform body = Make.Go("body", animal.transform).transform;
        body.localPosition = new Vector3(0, 0.8f, 0);
        body.localScale = new Vector3(0.6f, 1.6f, 1.4f);
        body.gameObject.AddComponent<Collider>();
        Make.Add<sc_animal>(animal, "target_bone", body, "objects", TownWorld.loot, "health", 30f);
        sc_forest2 forest = Make.Add<sc_forest2>(Make.Go("Forest2"), "spawn_player", Points("spawn_player", Vector3.zero)[0], "camera_transform", rig,
            "spawn_point", new Transform[0], "animals_ob", new[] { animal.transform }, "hit_area", Counter("hunter", new Vector3(8, 0, 0)), "create_distance", 40);
        Make.Wire(forest);
        forest.transform.Find("button").GetComponent<gui_button2>().enabled = false; // its script shows it nowhere
    }

    // the town's doors: name, level, entrance (language.entrance), fee, opening hours (from, to; every day);
    // each stands at x = 6 * its place, z = 10; the player comes out of it at its spawn point (place + 1) at z = 5
    static readonly object[,] doors = {
        { "door_training", TownWorld.training, 2, 10, 0, 24 }, { "door_goodsman", TownWorld.goodsman, 7, 0, 8, 20 },
        { "door_home", TownWorld.home, 8, 0, 0, 24 }, { "door_doctor", TownWorld.doctor, 6, 0, 8, 20 },
        { "door_armourer", TownWorld.armourer, 4, 0, 8, 20 }, { "door_weaponsmith", TownWorld.weaponsmith, 5, 0, 8, 20 },
        { "door_underground", TownWorld.underground, 3, 20, 18, 24 }, { "door_forest", TownWorld.forest, 9, 0, 6, 22 },
        { "door_forest2", TownWorld.forest2, 10, 0, 0, 24 } };
    static readonly float[] door_x = { 0, 6, 12, 18, 24, -6, -12, -18, -24 };

    static int Place(int level)
    {
        for (int i = 0; i < doors.GetLength(0); i++) if ((int)doors[i, 1] == level) return i;
        return 0;
    }

    // the way out of an interior: the door back to the town, at the spawn point of its door there; a shop that
    // closes sends the player out (can_closed)
    static sc_door Exit(int level, bool can_closed)
    {
        int i = Place(level);
        sc_door door = Door("door_exit", new Vector3(0, 0, -6), TownWorld.town, 0, 0, i + 1, true, (int)doors[i, 4], (int)doors[i, 5]);
        Make.Set(door, "can_closed", can_closed);
        return door;
    }

    // a counter: the trigger where the player stands to talk (sc_hitarea)
    static sc_hitarea Counter(string name, Vector3 position)
    {
        GameObject go = Make.Go(name);
        Trigger(go, position);
        return go.AddComponent<sc_hitarea>();
    }

    // the control a script of the scene shows (its field's child), moved to the middle of the screen
    static void Show(Component c, string field, int row = 0)
    {
        Make.Place(c.transform.Find(field), 0.4f, 0.45f + row * 0.1f, 0.2f, 0.075f);
        c.transform.Find(field).GetComponent<MonoBehaviour>().enabled = false;
    }

    // home: sleep, the chest and the backpack at the bed, food from the servant
    static void Home()
    {
        Base();
        Exit(TownWorld.home, false);
        Transform[] player = Points("spawn_player", new Vector3(0, 0, 0), new Vector3(0, 0, -3));
        sc_hitarea bed = Counter("bed", new Vector3(0, 0, 5)), servant = Counter("servant", new Vector3(5, 0, 0));
        sc_home home = Make.Wire(Make.Add<sc_home>(Make.Go("Home"), "spawn_man", Points("spawn_man", new Vector3(-8, 0, 8)), "spawn_player", player,
            "spawn_work", Points("spawn_work", new Vector3(6, 0, 0))[0], "hit_area", new[] { bed, servant }));
        Show(home, "button[0]");
        Show(home, "button[1]", 1);
    }

    static void Goodsman()
    {
        Base();
        sc_goodsman shop = Make.Add<sc_goodsman>(Make.Go("Goodsman"), "spawn_pints", Points("spawn_man", new Vector3(0, 0, 7)),
            "spawn_player", Points("spawn_player", Vector3.zero), "objects", new List<int>(TownWorld.food),
            "hit_area", Counter("counter", new Vector3(0, 0, 5)));
        Exit(TownWorld.goodsman, true);
        Show(Make.Wire(Link(shop)), "button");
    }

    static void Doctor()
    {
        Base();
        Transform body = Make.Go("body", null, false).transform;
        sc_doctor doctor = Make.Add<sc_doctor>(Make.Go("Doctor"), "spawn_pints", Points("spawn_man", new Vector3(0, 0, 7)),
            "spawn_player", Points("spawn_player", Vector3.zero), "objects", new List<int>(TownWorld.medicine),
            "hit_area", Counter("counter", new Vector3(0, 0, 5)), "body", body, "door", Exit(TownWorld.doctor, true));
        Show(Make.Wire(Link(doctor)), "button");
    }

    // the armourer (type 0, window 3) and the weaponsmith (type 1, window 6): their categories of goods
    static void Smith(int type)
    {
        Base();
        int[][] goods = type == 0 ? TownWorld.armour : TownWorld.weapons;
        List<ClassListInt> objects = new List<ClassListInt>();
        foreach (int[] g in goods) objects.Add(new ClassListInt { value = new List<int>(g) });
        sc_armor_man smith = Make.Add<sc_armor_man>(Make.Go("Smith"), "window", type == 0 ? 3 : 6, "spawn_player", Points("spawn_player", Vector3.zero)[0],
            "spawn_point", Points("spawn_man", new Vector3(0, 0, 7)), "hit_area", Counter("counter", new Vector3(0, 0, 5)), "objects", objects);
        Exit(type == 0 ? TownWorld.armourer : TownWorld.weaponsmith, true);
        Show(Make.Wire(smith), "button");
        Make.Set(wins.window[type == 0 ? 3 : 6].GetComponent<win_armorman>(), "type", type, "script_armorman", smith);
    }

    // the town: the player at the spawn point of the door he came out of, the people on the paths, the doors
    static void Town()
    {
        Base();
        Vector3[] at = new Vector3[doors.GetLength(0) + 1];
        for (int i = 0; i < door_x.Length; i++) at[i + 1] = new Vector3(door_x[i], 0, 5);
        Transform[] spawn = Points("spawn", at);
        GameObject paths = GameObject.Find("Paths");
        Transform[] point = Points("path", new Vector3(-30, 0, 20), new Vector3(30, 0, 20), new Vector3(30, 0, -20), new Vector3(-30, 0, -20));
        for (int i = 0; i < point.Length; i++)
        {
            point[i].parent = paths.transform;
            Make.Add<sc_path_point>(point[i].gameObject, "radius", 2f, "near_point", new[] { point[(i + 1) % point.Length], point[(i + 3) % point.Length] });
        }
        GameObject probe = Engine.Prefab("man_collider");
        Transform box = Make.Go("box", probe.transform).transform;
        Make.Place(box, 0, 1, 1, 1.6f);
        Make.Add<Collider>(box.gameObject, "isTrigger", true);
        Make.Add<Rigidbody>(probe, "isKinematic", true, "useGravity", false);
        probe.AddComponent<sc_man_collider>();
        Make.Add<sc_town>(Make.Go("Town"), "spawn_pints", spawn, "_camera", rig, "man_collider", probe.transform, "create_mans", true,
            "create_time", 3f, "distance_min", 10, "distance_max", 80, "script_game", game, "script_path", paths.GetComponent<sc_path>());
        for (int i = 0; i < doors.GetLength(0); i++)
            Door((string)doors[i, 0], new Vector3(door_x[i], 0, 10), (int)doors[i, 1], (int)doors[i, 2], (int)doors[i, 3], 0, false, (int)doors[i, 4], (int)doors[i, 5]);
    }

    // a door: its trigger box, its tinted place and, when the player stands in it, the button that opens win_entrance
    static sc_door Door(string name, Vector3 position, int level, int entrance, int money, int point, bool interior, int open, int close)
    {
        GameObject go = Make.Go(name);
        Trigger(go, position);
        Make.Go("mission_place", go.transform).AddComponent<MeshRenderer>();
        bool[] week = { true, true, true, true, true, true, true };
        sc_door door = Make.Add<sc_door>(go, "level", level, "point", point, "money", money, "window_num", 2, "entrance_num", entrance,
            "interior", interior, "limit_hour", new Vector2(open, close), "limit_week", week);
        Make.Wire(door);
        Make.Place(go.transform.Find("button"), 0.4f, 0.55f, 0.2f, 0.075f);
        go.transform.Find("button").GetComponent<gui_button2>().enabled = false;
        return door;
    }

    // a trigger box of 3 x 2 x 3 m standing on the ground at the position
    static void Trigger(GameObject go, Vector3 position)
    {
        go.transform.localPosition = new Vector3(position.x, 1, position.z);
        go.transform.localScale = new Vector3(3, 2, 3);
        Make.Add<Collider>(go, "isTrigger", true);
    }

    static Transform[] Points(string name, params Vector3[] at)
    {
        Transform[] t = new Transform[at.Length];
        for (int i = 0; i < at.Length; i++)
        {
            t[i] = Make.Go(name + "[" + i + "]").transform;
            t[i].position = at[i];
        }
        return t;
    }

    // the base of every town scene
    static void Base()
    {
        Make.singletons.Clear();
        for (int i = 0; i < sizes.Length; i += 2) Make.sizes[sizes[i]] = int.Parse(sizes[i + 1]);
        language = Make.Language();
        GameObject ground = Make.Go("Ground");
        ground.layer = ground_layer;
        ground.AddComponent<TerrainCollider>();

        // the soldier (Soldier: the body, its animations, its gear); the town's food and medicine (types 6 and 7)
        RuntimeAnimatorController controller = Soldier.Controller();
        GameObject info_go = Make.Go("Info", null, false); // awake once its clans are set: it loads the saved player
        info = Make.Single(Make.Add<sc_info>(info_go, "clan", TownWorld.Clans(), "objects", TownWorld.Objects(Soldier.Man(controller), Prefab("item"))));
        Soldier.Dress(info, controller);
        TownWorld.Goods(info.objects);
        info_go.SetActive(true);

        // the camera rig: it follows the player; its child carries the main camera
        rig = Make.Go("Camera").transform;
        GameObject child = Make.Go("camera_child", rig);
        child.tag = "MainCamera";
        child.AddComponent<Camera>();
        Vector3[] views = { new Vector3(0, 3, -4), new Vector3(0.5f, 2, -1.5f), new Vector3(0, 2.5f, -4), new Vector3(0, 4, -8) };
        Make.Single(Make.Add<sc_camera2>(rig.gameObject, "camera_child", child.transform, "camera_position", views));

        GameObject go = Make.Go("Game", null, false); // awake once its inspector is set: sc_player loads the saved state
        GameObject weather = Make.Go("Weather");
        weather.AddComponent<AudioSource>();
        sc_weather clock = Make.Single(weather.AddComponent<sc_weather>());
        game = Make.Single(go.AddComponent<sc_game>());
        player = Make.Single(go.AddComponent<sc_player>());
        wins = Make.Single(Make.Go("Windows").AddComponent<windows>());
        Make.Set(clock, "script_game", game);
        Make.Add<sc_path>(Make.Go("Paths"), "man", TownWorld.People());

        // the game: the soldier's sounds and arrows; its teams 0 and 1, and 2 in training and the underground; the HUD
        GameObject input = Make.Go("input", wins.transform);
        GameObject input_child = Make.Go("input_child", input.transform);
        Soldier.Game(game);
        ClassTransformList[] teams = { new ClassTransformList(), new ClassTransformList(), new ClassTransformList() };
        ClassTransformList[] sieges = { new ClassTransformList(), new ClassTransformList(), new ClassTransformList() };
        Make.Set(game, "team_units", teams, "team_siege", sieges, "_camera", rig, "input", input.transform, "input_child", input_child.transform,
            "textures", new Texture2D[3]);
        Make.Wire(game);
        Make.Add<gui_label>(Make.Go("death_effect", go.transform)).enabled = false;
        game.transform.Find("label_saved").GetComponent<gui_label>().enabled = false;
        game.transform.Find("lab_gameover").GetComponent<gui_label>().enabled = false;
        Make.Place(game.transform.Find("label_saved"), 0.45f, 0.02f, 0.2f, 0.06f);
        game.transform.Find("but_exit").GetComponent<gui_button>().enabled = false; // the town is left by its doors

        // the player's HUD: the stick bottom left, the buttons bottom right, the bars and money along the top
        GameObject stick = Make.Go("joystick", input_child.transform);
        Make.Place(stick.transform, 0.15f, 0.75f, 0.5f, 0.5f);
        Make.Set(player, "_camera", rig, "camera_child", child.transform, "joystick", stick.AddComponent<in_joystick>(),
            "button_spec", Make.Go("button_spec", go.transform, false).transform, "squad_menu", Make.Go("squad_menu", go.transform, false).transform,
            "textures", new Texture2D[3], "cameras", new[] { 2, 3 }, "layer_mask_cross", (LayerMask)(1 << ground_layer));
        Make.Wire(player);
        string[] hud = { "but_fire1", "but_fire2", "but_defence1", "but_defence2", "but_zoom", "but_nextweapon", "but_cam", "but_run", "but_aim" };
        for (int i = 0; i < hud.Length; i++)
        {
            Transform t = go.transform.Find(hud[i]);
            t.parent = input_child.transform;
            Make.Place(t, 0.55f + i % 3 * 0.15f, 0.6f + i / 3 * 0.1f, 0.13f, 0.075f);
        }
        string[] top = { "health", "bar_level", "lab_money", "lab_money_add", "lab_cross_hit", "health_restore", "health_horse", "bar_wanted",
            "lab_solders", "but_squad", "but_spec_next", "but_spec_back", "but_restart" };
        for (int i = 0; i < top.Length; i++) Make.Place(go.transform.Find(top[i]), i < 4 ? 0.02f + i * 0.2f : 2, 0.02f, 0.18f, 0.05f);
        foreach (string name in new[] { "lab_money_add", "lab_cross_hit", "health_horse", "bar_wanted", "lab_solders", "but_squad" })
            go.transform.Find(name).GetComponent<MonoBehaviour>().enabled = false;
        go.transform.Find("lab_money_add").gameObject.AddComponent<AudioSource>();

        // the windows and the HUD's buttons along the bottom: level, inventory, menu, health, map; the windows that
        // others name are the scene's singletons, and so are the bodies that the shops and the bed show
        sc_body_screen screen = Make.Single(Make.Wire(GlobalMapScene.BodyScreen()));
        Make.Into(screen.gui, screen, "button_back", "button_next");
        for (int i = 0; i < 2; i++) Make.Place(screen.gui.GetChild(i), 0.55f + i * 0.23f, 0.8f, 0.2f, 0.075f);
        Make.Single(Make.Wire(Body()));
        Transform[] w = new Transform[window.Length];
        Component[] c = new Component[window.Length];
        for (int i = 0; i < window.Length; i++)
        {
            w[i] = Make.Go("window[" + i + "]", wins.transform, false).transform;
            w[i].gameObject.AddComponent<AudioSource>();
            c[i] = w[i].gameObject.AddComponent(window[i]);
            if (window[i] == typeof(win_shop_goods) || window[i] == typeof(win_sleep_time) || window[i] == typeof(win_fight_units) || window[i] == typeof(win_bet)) Make.Single(c[i]);
        }
        for (int i = 0; i < window.Length; i++)
        {
            Make.sizes["win_armorman.button"] = i == 3 ? 4 : 5; // the armourer's categories, the weaponsmith's
            Make.Wire(c[i]);
        }
        GameObject question = Make.Go("question", wins.transform, false);
        GameObject helpbox = Make.Go("helpbox", wins.transform, false);
        GameObject addinv = Make.Go("addinv", wins.transform, false);
        foreach (GameObject o in new[] { question, helpbox, addinv }) o.AddComponent<AudioSource>(); // the sound each plays
        Make.Set(wins, "window", w, "question", Make.Wire(question.AddComponent<win_question>()), "helpbox", Make.Wire(helpbox.AddComponent<win_helpbox>()),
            "script_addinv", Make.Single(Make.Wire(addinv.AddComponent<win_addtoinventory>())), "input", input.transform);
        Make.Wire(wins);
        // the question over the inventory: to the right, clear of its grid and its buttons
        string[] ask = { "button_back", "button_ok", "info", "button_backround" };
        float[,] at = { { 0.55f, 0.7f, 0.13f }, { 0.7f, 0.7f, 0.13f }, { 0.55f, 0.6f, 0.4f }, { 0.85f, 0.7f, 0.1f } };
        for (int i = 0; i < ask.Length; i++) Make.Place(question.transform.Find(ask[i]), at[i, 0], at[i, 1], at[i, 2], 0.075f);
        for (int i = 0; i < 5; i++)
        {
            Transform t = wins.transform.Find("button[" + i + "]");
            t.parent = input_child.transform;
            Make.Place(t, 0.01f + i * 0.1f, 0.9f, 0.09f, 0.075f);
            t.GetComponent<gui_button2>().text = hud_names[i];
        }
        Windows(w);
        go.SetActive(true);

        // the music: its volume is the option music_volume (0: no music)
        GameObject music = Make.Go("Music");
        music.AddComponent<AudioSource>();
        Make.Add<musicScript>(music, "musicClips", new AudioClip[1], "musicClipsFight", new AudioClip[1]);
    }

    // inspector values of the windows: the prices at home and at the doctor's, the food the servant brings, the bets
    static void Windows(Transform[] w)
    {
        Make.Set(w[25].GetComponent<win_backpack>(), "price", 500);
        Make.Set(w[18].GetComponent<win_per>(), "price", 100);
        Make.Set(w[16].GetComponent<win_bar>(), "objects", new List<int>(TownWorld.food));
        Make.Set(w[15].GetComponent<win_bet>(), "money", new[] { 10, 50, 100, 500 });
        Make.Set(w[12].Find("inventory2").GetComponent<gui_inventory>(), "index", 1, "scale", new Vector2(5, 9)); // the chest's 45 cells: the second selection
        GameObject map = Make.Go("map_camera", w[24]);
        map.transform.eulerAngles = new Vector3(90, 0, 0);
        Make.Set(w[24].GetComponent<win_map>(), "Camera", Make.Add<Camera>(map, "orthographic", true, "orthographicSize", 50f));
    }

    // the scene's own script (the shop, the doctor, the underground): the windows' fields of its type get it
    static T Link<T>(T c) where T : Component
    {
        foreach (Transform w in wins.window)
            foreach (MonoBehaviour m in new[] { w.GetComponent<MonoBehaviour>() })
                foreach (System.Reflection.FieldInfo f in m.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))
                    if (f.FieldType == typeof(T)) f.SetValue(m, c);
        return c;
    }

    // the body that lies in bed while the player sleeps (sc_body)
    static sc_body Body()
    {
        GameObject go = Make.Go("body", null, false);
        Transform[] point_weapon = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            point_weapon[i] = Prefab("point_weapon");
            Make.Go("point", point_weapon[i]);
        }
        return Make.Add<sc_body>(go, "create_point", Make.Go("create_point", go.transform).transform, "point_weapon", point_weapon,
            "point", new Transform[4], "camera_point", new Transform[1]);
    }

    static Transform Prefab(string name) { return Engine.Prefab(name).transform; }
}
