using System;
using UnityEngine;

// The battle (build index 3, global_windows.level): "Game" (sc_game, sc_player), "Info", "Language", "Weather",
// "target_arrow", "Exploder", the camera rig, the fight (sc_fight) with its spawn points, the windows with the HUD,
// the squad menu, the ad offer and the music. The field is the plane y = 0: the armies stand 40 m from its middle.
// With the map's "FightInfo" the armies are the map's; without it (started alone) a test battle of 75 against 75.
public static class BattleScene
{
    // windows.window[N]: 0 the level, 26 the losses, 27 the armies before another wave
    static readonly int[] window_index = { 0, 26, 27 };
    static readonly Type[] window_type = { typeof(win_level), typeof(win_fight_loss), typeof(win_fight_solders) };
    static readonly string[] sizes = { "windows.button", "5", "sc_squard_menu.but_solder", "3", "sc_squard_menu.but_squad", "3",
        "sc_squard_menu.but_command", "4", "sc_squard_menu.but_cat_com", "2", "sc_squard_menu.but_cat_tar", "4", "win_level.button_plus", "3", "win_level.label_plus", "4", "win_level.bar_plus", "4" };
    // spawn points (x, z; the pairs that face each other) and the near battle's points
    static readonly Vector3[] spawn = { new Vector3(0, 0, -40), new Vector3(0, 0, 40), new Vector3(-40, 0, 0), new Vector3(40, 0, 0) };
    static readonly int[][] combination = { new[] { 0, 1 }, new[] { 2, 3 } };
    static readonly Vector3[] spawn_near = { new Vector3(0, 0, -10), new Vector3(0, 0, 10) };
    // the soldiers' names by type (sc_language unit_type), that the losses window shows
    static readonly string[] unit_names = { "Recruit", "Swordsman", "Spearman", "Archer", "Swordsman Expert", "Spearman Expert",
        "Archer Expert", "Swordsman Elite", "Spearman Elite", "Archer Elite" };
    // the camera rig's views (sc_camera2 camera_position): 0 death, 1 zoom, 2 behind, 3 far behind
    static readonly Vector3[] views = { new Vector3(0, 6, -8), new Vector3(0.5f, 1.8f, -1.5f), new Vector3(0, 2.2f, -4), new Vector3(0, 4, -8) };

    public static void Build()
    {
        Make.singletons.Clear();
        for (int i = 0; i < sizes.Length; i += 2) Make.sizes[sizes[i]] = int.Parse(sizes[i + 1]);
        Make.Language();
        GameObject ground = Make.Go("Ground");
        ground.AddComponent<TerrainCollider>();

        // the camera rig: it stands on the player, its child carries the camera
        GameObject rig = Make.Go("Camera");
        GameObject eye = Make.Go("camera_child", rig.transform);
        eye.tag = "MainCamera";
        eye.AddComponent<Camera>();
        sc_camera2 camera = Make.Add<sc_camera2>(rig, "camera_child", eye.transform, "camera_position", views);
        camera.NextCamera(false, 2);

        // the data and the map's hand-over
        RuntimeAnimatorController controller = Soldier.Controller();
        ClassClan[] clan = World.Clans();
        foreach (ClassClan c in clan) foreach (ClassGlobalUnit u in c.units) u.name = unit_names[u.name_index];
        sc_info info = Make.Single(Make.Add<sc_info>(Make.Go("Info"), "clan", clan, "objects", World.Objects(Soldier.Man(controller), null, null)));
        Soldier.Dress(info, controller);
        GameObject fight_info = GameObject.Find("FightInfo");
        if (fight_info) Make.Single(fight_info.GetComponent<sc_fight_info>());
        Make.Add<sc_exit_arrow>(Make.Go("target_arrow"));
        Make.Go("Exploder").AddComponent<Exploder.ExploderObject>();

        // "Game": the game and the player; the HUD (input) and what hides at the player's death (input_child)
        GameObject game_go = Make.Go("Game");
        Make.Go("death_effect", game_go.transform).AddComponent<gui_label>().enabled = false;
        sc_game game = Make.Single(game_go.AddComponent<sc_game>());
        sc_player player = Make.Single(game_go.AddComponent<sc_player>());
        Soldier.Game(game);
        Make.Single(Make.Add<sc_weather>(Make.Go("Weather"), "script_game", game));
        windows windows = Make.Single(Make.Go("Windows").AddComponent<windows>());
        GameObject input = Make.Go("input", windows.transform, false);
        GameObject input_child = Make.Go("input_child", input.transform);
        GameObject target_point = Make.Go("target_point");
        Make.Set(game, "_camera", rig.transform, "input", input.transform, "input_child", input_child.transform, "target_point", target_point.transform);

        // the fight: spawn points, the armies' places
        GameObject fight_go = Make.Go("Fight");
        Transform[] spawn_unit = new Transform[spawn.Length], spawn_near_fight = new Transform[spawn_near.Length];
        for (int i = 0; i < spawn.Length; i++) (spawn_unit[i] = Make.Go("spawn_unit[" + i + "]", fight_go.transform).transform).position = spawn[i];
        for (int i = 0; i < spawn_near.Length; i++) (spawn_near_fight[i] = Make.Go("spawn_near_fight[" + i + "]", fight_go.transform).transform).position = spawn_near[i];
        ClassInt[] spawn_combination = Array.ConvertAll(combination, c => new ClassInt { value = c });
        sc_fight fight = Make.Single(Make.Add<sc_fight>(fight_go, "spawn_unit", spawn_unit, "spawn_near_fight", spawn_near_fight,
            "spawn_combination", spawn_combination, "fight_sit", new[] { new ClassFS(), new ClassFS() }, "input_ob", input.transform, "horses", true));

        // the siege engines; a castle or a town: its wall, gate, towers, wall crusher and defence points
        Siege.Arm(info);
        sc_fight_info fi = fight_info ? fight_info.GetComponent<sc_fight_info>() : null;
        if (fi && fi.landscape != 0) Siege.Castle(fight, game, spawn_unit);

        // the windows
        Transform[] w = new Transform[28];
        for (int i = 0; i < window_index.Length; i++)
        {
            w[window_index[i]] = Make.Go("window[" + window_index[i] + "]", windows.transform, false).transform;
            w[window_index[i]].gameObject.AddComponent<AudioSource>();
            Make.Wire(w[window_index[i]].gameObject.AddComponent(window_type[i]));
        }
        Make.Wire(Make.Set(windows, "window", w, "script_player", player));

        // the player's HUD: its controls into input, the spectator's buttons into button_spec
        Make.Wire(player);
        Make.Wire(game);
        foreach (string unused in new[] { "but_exit", "lab_gameover", "label_saved" }) Unused(game, unused);
        for (int i = 1; i < 5; i++) Unused(windows, "button[" + i + "]");
        Make.Into(input_child.transform, windows, "button");
        GameObject button_spec = Make.Go("button_spec", input.transform);
        Make.Into(button_spec.transform, player, "but_spec_next", "but_spec_back");
        Make.Into(input_child.transform, player, "but_fire1", "but_fire2", "but_defence1", "but_defence2", "but_zoom", "but_nextweapon",
            "but_squad", "but_cam", "but_run", "but_aim", "health", "health_horse", "bar_level", "lab_money", "lab_solders");
        // what stays after the player's death along the bottom, the spectator's buttons above it
        string[] bottom = { "but_restart", "lab_money_add", "lab_cross_hit", "health_restore", "bar_wanted" };
        Make.Into(input.transform, player, bottom);
        for (int i = 0; i < bottom.Length; i++) Make.Place(input.transform.Find(bottom[i]), 0.03f + i * 0.19f, 0.9f, 0.17f, 0.075f);
        for (int i = 0; i < 2; i++) Make.Place(button_spec.transform.GetChild(i), 0.6f + i * 0.19f, 0.8f, 0.17f, 0.075f);
        input.transform.Find("lab_money_add").gameObject.AddComponent<AudioSource>();
        in_joystick joystick = Make.Go("joystick", input_child.transform).AddComponent<in_joystick>();
        Make.Place(joystick.transform, 0.15f, 0.75f, 0.3f, 0.3f);
        GameObject squad_menu = Make.Go("squad_menu", null, false);
        Make.Set(player, "_camera", rig.transform, "camera_child", eye.transform, "joystick", joystick, "button_spec", button_spec.transform,
            "squad_menu", squad_menu.transform, "cameras", new[] { 2, 3 }, "textures", new Texture2D[3], "layer_mask_cross", (LayerMask)(~(1 << Soldier.player_layer | 1 << Soldier.shield_layer | 1 << 2)));

        // the squad menu: the soldiers (all, melee, archers), the formation (line, column, loose), the command (stand,
        // attack, follow, hold), the catapults (on their own, held) and their targets (any, men, siege engines, the gate)
        sc_squad[] squads = new sc_squad[3];
        for (int i = 0; i < squads.Length; i++)
        {
            GameObject marker = Make.Go("squad[" + i + "]");
            squads[i] = Make.Add<sc_squad>(marker, "type", new[] { Formation(marker.transform, 10), Formation(marker.transform, 2) }, "castle", fight.castle);
        }
        sc_squard_menu menu = Make.Wire(Make.Add<sc_squard_menu>(squad_menu, "input", input.transform, "squad_ob", squads,
            "squad_menu", new[] { new ClassSquadMenu(), new ClassSquadMenu(), new ClassSquadMenu() }));
        UnityEngine.Object.Destroy(menu.transform.Find("but_squad_player").gameObject);
        Make.Set(menu, "but_squad_player", input_child.transform.Find("but_squad").GetComponent<gui_button2>());
        Make.Set(player, "squad", squads[0]);

        // the ad offer after the player's death, and the fight music
        AdMobShow ad = Make.Wire(Make.Add<AdMobShow>(Make.Go("AdMobShow"), "activate", false, "script_game", game));
        Make.Into(Make.Go("show_window", ad.transform, false).transform, ad, "ok");
        Make.Set(ad, "show_window", ad.transform.Find("show_window"), "button_money", null);
        UnityEngine.Object.Destroy(ad.transform.Find("button_money").gameObject);
        Make.Set(player, "adMobShow", ad);
        Make.Add<musicScript>(Make.Go("Music"), "fight", true, "musicClips", new[] { new AudioClip { name = "peace" } },
            "musicClipsFight", new[] { new AudioClip { name = "fight" } }).gameObject.AddComponent<AudioSource>();
        Make.Wire(fight);
    }

    // a formation's places behind the squad's marker, rows of `width` 2 m apart (the first place is never taken)
    static ClassTransform Formation(Transform marker, int width)
    {
        Transform[] place = new Transform[101];
        for (int i = 0; i < place.Length; i++)
        {
            place[i] = Make.Go("place", marker).transform;
            place[i].localPosition = new Vector3((i % width - (width - 1) / 2f) * 2, 0, -(i / width) * 2);
        }
        return new ClassTransform { _transform = place };
    }

    // a control that the battle does not use
    static void Unused(Component c, string name)
    {
        UnityEngine.Object.Destroy(c.transform.Find(name).gameObject);
        if (name.EndsWith("]")) ((Array)c.GetType().GetField(name.Substring(0, name.IndexOf('['))).GetValue(c)).SetValue(null, int.Parse(name.Substring(name.IndexOf('[') + 1).TrimEnd(']')));
        else Make.Set(c, name, null);
    }
}
