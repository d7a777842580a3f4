using System;
using UnityEngine;

// The town (build index 1) and its interiors (the levels of the doors, TownWorld): each has the same base, "Info",
// "Language", "Weather", "Paths", "Game" (sc_game and sc_player with their HUD), the camera rig and "Windows" with the
// win_* windows; then its own people and places. The ground is the plane y = 0; a door or a counter is a trigger box
// that the player walks into.
public static class TownScenes
{
    // windows.window[N] (jobs-town-fight.md section 2)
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
        "win_training.button_level", "4", "win_fight.button", "3", "win_fight_units.label", "4", "win_fight_units.bar", "4",
        "win_bet.button", "4", "win_doctor.button", "3", "win_goodsman.button", "3", "win_map.label_icon", "0",
        "win_armorman.button", "5", "sc_home.button", "2" };
    const int ground_layer = 8;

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
    }

    // the town: the player at the spawn point of the door he came out of, the people on the paths, the doors
    static void Town()
    {
        Base();
        Transform[] spawn = Points("spawn", new Vector3(0, 0, 0), new Vector3(0, 0, 5), new Vector3(20, 0, 5), new Vector3(-20, 0, 5));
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
        Door("door_training", new Vector3(0, 0, 10), TownWorld.training, 2, 2, 0);
    }

    // a door: its trigger box, its tinted place and, when the player stands in it, the button that opens win_entrance
    static sc_door Door(string name, Vector3 position, int level, int entrance, int money, int point, bool interior = false)
    {
        GameObject go = Make.Go(name);
        Trigger(go, position);
        Make.Go("mission_place", go.transform).AddComponent<MeshRenderer>();
        bool[] week = { true, true, true, true, true, true, true };
        sc_door door = Make.Add<sc_door>(go, "level", level, "point", point, "money", money, "window_num", 2, "entrance_num", entrance,
            "interior", interior, "limit_hour", new Vector2(0, 24), "limit_week", week);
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

        info = Make.Single(Make.Add<sc_info>(Make.Go("Info"), "clan", TownWorld.Clans(), "objects", TownWorld.Objects(Soldier()),
            "hand", new[] { Prefab("hand_l"), Prefab("hand_r") }, "head", new[] { Prefab("head"), Prefab("head") }, "hair", new[] { Prefab("hair"), HairPrefab() },
            "weapon_anim", TownWorld.WeaponAnim(), "weapon_horse_anim", new int[4]));

        // the camera rig: it follows the player; its child carries the main camera
        rig = Make.Go("Camera").transform;
        GameObject child = Make.Go("camera_child", rig);
        child.tag = "MainCamera";
        child.AddComponent<Camera>();
        Vector3[] views = { new Vector3(0, 3, -4), new Vector3(0.5f, 2, -1.5f), new Vector3(0, 2.5f, -4), new Vector3(0, 4, -8) };
        Make.Single(Make.Add<sc_camera2>(rig.gameObject, "camera_child", child.transform, "camera_position", views));

        GameObject go = Make.Go("Game");
        GameObject weather = Make.Go("Weather");
        weather.AddComponent<AudioSource>();
        sc_weather clock = Make.Single(weather.AddComponent<sc_weather>());
        game = Make.Single(go.AddComponent<sc_game>());
        player = Make.Single(go.AddComponent<sc_player>());
        wins = Make.Single(Make.Go("Windows").AddComponent<windows>());
        Make.Set(clock, "script_game", game);
        Make.Add<sc_path>(Make.Go("Paths"), "man", TownWorld.People());

        // the game: its teams (0 and 1, 2 in training and the underground), the sounds the soldiers play, the HUD
        ClassTransformList[] teams = { new ClassTransformList(), new ClassTransformList(), new ClassTransformList() };
        ClassTransformList[] sieges = { new ClassTransformList(), new ClassTransformList(), new ClassTransformList() };
        AudioClip[] clip = { new AudioClip() };
        ClassAudioClip[] clips = new ClassAudioClip[4];
        for (int i = 0; i < clips.Length; i++) { clips[i] = new ClassAudioClip(); clips[i].sound.Add(clip[0]); }
        GameObject input = Make.Go("input", wins.transform);
        GameObject input_child = Make.Go("input_child", input.transform);
        Make.Set(game, "team_units", teams, "team_siege", sieges, "_camera", rig, "input", input.transform, "input_child", input_child.transform,
            "layer_mask_kick", (LayerMask)~(1 << ground_layer), "color_hair", new Color[8], "textures", new Texture2D[3]);
        foreach (string f in new[] { "sound_step_default", "sound_man_attack", "sound_woman_attack", "sound_man_death", "sound_woman_death",
            "sound_man_damage", "sound_woman_damage", "sound_hit_shield", "sound_destroy_shield", "sound_weapon_select", "sound_release_bow",
            "sound_shot_bow", "sound_arrow_hit_target" })
            Inspector.Set(game, f, clip);
        Make.Set(game, "sound_shield_damage", clips, "sound_damage", clips, "sound_weapon_hit", clips);
        Make.Wire(game);
        Make.Add<gui_label>(Make.Go("death_effect", go.transform)).enabled = false;
        game.transform.Find("label_saved").GetComponent<gui_label>().enabled = false;
        game.transform.Find("lab_gameover").GetComponent<gui_label>().enabled = false;
        Make.Place(game.transform.Find("label_saved"), 0.45f, 0.02f, 0.2f, 0.06f);
        Make.Place(game.transform.Find("but_exit"), 2, 2, 0, 0); // off the screen: the town leaves by its doors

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
            ((Behaviour)go.transform.Find(name).GetComponent<MonoBehaviour>()).enabled = false;
        go.transform.Find("lab_money_add").gameObject.AddComponent<AudioSource>();

        // the windows and the HUD's buttons along the bottom: level, inventory, menu, health, map
        Transform[] w = new Transform[window.Length];
        for (int i = 0; i < window.Length; i++)
        {
            w[i] = Make.Go("window[" + i + "]", wins.transform, false).transform;
            w[i].gameObject.AddComponent<AudioSource>();
            Make.Wire(w[i].gameObject.AddComponent(window[i]));
        }
        GameObject question = Make.Go("question", wins.transform, false);
        GameObject helpbox = Make.Go("helpbox", wins.transform, false);
        GameObject addinv = Make.Go("addinv", wins.transform, false);
        Make.Set(wins, "window", w, "question", Make.Wire(question.AddComponent<win_question>()), "helpbox", Make.Wire(helpbox.AddComponent<win_helpbox>()),
            "script_addinv", Make.Wire(addinv.AddComponent<win_addtoinventory>()), "input", input.transform);
        Make.Wire(wins);
        for (int i = 0; i < 5; i++)
        {
            Transform t = wins.transform.Find("button[" + i + "]");
            t.parent = input_child.transform;
            Make.Place(t, 0.01f + i * 0.1f, 0.9f, 0.09f, 0.075f);
        }
        Windows(w);
    }

    // inspector values of the windows
    static void Windows(Transform[] w)
    {
    }

    static Transform Prefab(string name) { return Engine.Prefab(name).transform; }

    // hair: two strands that take the hair colour
    static Transform HairPrefab()
    {
        GameObject go = Engine.Prefab("hair_color");
        for (int i = 0; i < 2; i++) Make.Go("strand", go.transform).AddComponent<MeshRenderer>();
        return go.transform;
    }

    // the man that a soldier is made of: his bones, his collider (a man's height), his Animator whose root motion
    // walks him (direction_fwd forward, direction_bwd sideways) and whose events swing and shoot
    static readonly string[] bones = {
        "abdomen/spine/thorax/head", "abdomen/spine/point_0", "abdomen/thigh.L/calf.L", "abdomen/thigh.R/calf.R",
        "abdomen/spine/thorax/shoulder.L/upperarm.L/forearm.L/hand.L/item.L", "abdomen/spine/thorax/shoulder.R/upperarm.R/forearm.R/hand.R/item.R" };
    static Transform Soldier()
    {
        GameObject go = Engine.Prefab("man");
        foreach (string path in bones)
        {
            Transform t = go.transform;
            foreach (string bone in path.Split('/')) t = t.Find(bone) ?? Make.Go(bone, t).transform;
        }
        Make.Add<CapsuleCollider>(go, "radius", 0.3f, "height", 1.8f, "center", new Vector3(0, 0.9f, 0));
        RuntimeAnimatorController controller = new RuntimeAnimatorController();
        controller.motions.Add(new AnimatorMotion { parameter = "direction_fwd", velocity = new Vector3(0, 0, 5) });
        controller.motions.Add(new AnimatorMotion { parameter = "direction_bwd", velocity = new Vector3(4, 0, 0) });
        for (int kick = 1; kick <= 2; kick++)
        {
            AnimatorState swing = new AnimatorState { parameter = "kick", value = kick, name = "kick_" + kick, length = 1 };
            swing.events.Add(new AnimatorEvent { time = 0.4f, function = "HitEnemy", argument = kick });
            swing.events.Add(new AnimatorEvent { time = 0.8f, function = "KickFalse" });
            controller.states.Add(swing);
        }
        AnimatorState shot = new AnimatorState { parameter = "kick", value = 10, name = "shoot", length = 1.2f };
        shot.events.Add(new AnimatorEvent { time = 0.3f, function = "ActivateArrow" });
        shot.events.Add(new AnimatorEvent { time = 0.7f, function = "BowReleaseSound" });
        shot.events.Add(new AnimatorEvent { time = 0.8f, function = "Shoot" });
        shot.events.Add(new AnimatorEvent { time = 1.1f, function = "KickFalse" });
        controller.states.Add(shot);
        Make.Add<Animator>(go, "runtimeAnimatorController", controller);
        return go.transform;
    }
}
