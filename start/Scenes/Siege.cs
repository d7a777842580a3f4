using UnityEngine;

// The siege of the battle: the catapult (the siege engine the map's armies buy, sc_info object type 8), and for a
// castle or a town (FightInfo.landscape 1, 2) the wall with its gate (sc_gate), the towers that sc_castle puts on it
// (small: arrows, big: stones), the attackers' wall crusher and the defence points (sc_fight "defence_points").
// The wall stands across the field at x = 80 (sc_squad holds the attackers' squads at x 75 until the gate breaks);
// the defenders are inside (x > 80), the attackers outside.
public static class Siege
{
    public const float wall_x = 80;
    // the siege animations: Animator parameter, value, state, length (s), then its events: time (s), function.
    // A catapult (doing 2) and a big tower (fire) throw their stone (Shoot) and take the next (ShootFalse).
    static readonly object[][] states = {
        new object[] { "doing", 2, "shoot", 1.2f, 0.6f, "Shoot", 1.1f, "ShootFalse" },
        new object[] { "fire", 1, "fire", 1.0f, 0.4f, "Shoot", 0.9f, "ShootFalse" } };

    static RuntimeAnimatorController Controller()
    {
        RuntimeAnimatorController c = new RuntimeAnimatorController { name = "siege" };
        foreach (object[] s in states)
        {
            AnimatorState state = new AnimatorState { parameter = (string)s[0], value = (int)s[1], name = (string)s[2], length = (float)s[3] };
            for (int i = 4; i < s.Length; i += 2) state.events.Add(new AnimatorEvent { time = (float)s[i], function = (string)s[i + 1] });
            c.states.Add(state);
        }
        return c;
    }

    static Transform Part(string name, Transform parent, Vector3 position)
    {
        Transform t = Make.Go(name, parent).transform;
        t.localPosition = position;
        return t;
    }

    // a stone: it flies on its rigidbody (a stone of 37 kg) and breaks where it lands
    static Transform Stone()
    {
        GameObject go = Engine.Prefab("stone");
        go.AddComponent<Rigidbody>().mass = 37;
        go.AddComponent<CapsuleCollider>().radius = 0.3f;
        go.GetComponent<CapsuleCollider>().height = 0.6f;
        GameObject effect = Engine.Prefab("stone_effect");
        effect.AddComponent<AudioSource>();
        Make.Add<sc_stone>(go, "effect", effect.transform);
        return go.transform;
    }

    // what is left of a siege engine: pieces that fly apart
    static Transform Debris()
    {
        GameObject go = Engine.Prefab("debris");
        go.AddComponent<AudioSource>();
        for (int i = 0; i < 2; i++)
        {
            Transform piece = Part("piece", go.transform, new Vector3(i - 0.5f, 1, 0));
            piece.gameObject.AddComponent<Rigidbody>();
            piece.gameObject.AddComponent<MeshRenderer>();
        }
        return go.transform;
    }

    // a siege engine's own part (sc_siege, tag siege): its body, its debris, the point towers aim at
    static sc_siege SiegePart(GameObject go, Transform body, bool tower)
    {
        go.tag = "siege";
        go.AddComponent<AudioSource>();
        return Make.Add<sc_siege>(go, "body", body, "death_ob", Debris(), "sound_death", new AudioClip[1], "tower", tower,
            "target_point", Part("target_point", go.transform, new Vector3(0, 1.5f, 0)));
    }

    // the catapult: it drives to its target and throws stones; the shot comes from its animation (sc_tower_shoot)
    public static Transform Catapult(RuntimeAnimatorController controller)
    {
        GameObject go = Engine.Prefab("catapult");
        Rigidbody r = go.AddComponent<Rigidbody>();
        r.mass = 2000;
        r.freezeRotation = true;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(3, 3, 4);
        box.center = new Vector3(0, 1.5f, 0);
        Transform body = Part("body", go.transform, Vector3.zero);
        sc_siege siege = SiegePart(go, body, false);
        Animator animator = body.gameObject.AddComponent<Animator>();
        animator.runtimeAnimatorController = controller;
        sc_catapult catapult = Make.Add<sc_catapult>(go, "shoot_point", Part("shoot_point", go.transform, new Vector3(0, 4, 1)),
            "bullet", Stone(), "animator", animator, "script_siege", siege, "target", true);
        Make.Add<sc_tower_shoot>(body.gameObject, "script_catapult", catapult, "bullet", Part("stone", body, new Vector3(0, 3, -1)));
        return go.transform;
    }

    // a tower on the wall: small ones (type 0) shoot arrows, big ones (type 1) throw stones
    static Transform Tower(int type, RuntimeAnimatorController controller)
    {
        GameObject go = Engine.Prefab(type == 0 ? "tower_small" : "tower_big");
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(4, 12, 4);
        box.center = new Vector3(0, 6, 0);
        Transform body = Part("body", go.transform, Vector3.zero), turret = Part("turret", go.transform, new Vector3(0, 12, 0));
        body.gameObject.AddComponent<MeshRenderer>();
        Transform roof = Part("roof", go.transform, new Vector3(0, 14, 0));
        roof.gameObject.AddComponent<MeshRenderer>();
        sc_siege siege = SiegePart(go, body, true);
        Animator animator = turret.gameObject.AddComponent<Animator>();
        animator.runtimeAnimatorController = controller;
        sc_tower tower = Make.Add<sc_tower>(go, "type", type, "roof", roof, "body", body, "turret", turret,
            "shoot_point", Part("shoot_point", turret, new Vector3(0, 1, 2.5f)), "see_point", Part("see_point", turret, new Vector3(0, 1, 2.5f)),
            "bullet", Stone(), "animator", animator, "script_siege", siege, "sound", new AudioClip[1], "range", 60, "shoot_timer_max", type == 0 ? 2f : 5f);
        Make.Add<sc_tower_shoot>(turret.gameObject, "script_tower", tower, "bullet", Part("stone", turret, Vector3.zero));
        return go.transform;
    }

    // the siege engines among sc_info's objects
    public static void Arm(sc_info info)
    {
        Transform catapult = Catapult(Controller());
        foreach (ClassObject o in info.objects) if (o.type == 8) o.objects[0] = catapult;
    }

    // the wall, the gate, the towers, the wall crusher and the defence points; the places of the two armies
    public static void Castle(sc_fight fight, sc_game game, Transform[] spawn_unit)
    {
        spawn_unit[0].position = new Vector3(20, 0, 0);   // the attackers, outside
        spawn_unit[1].position = new Vector3(110, 0, 0);  // the defenders, inside
        for (int i = 0; i < 2; i++)
        {
            GameObject wall = Make.Go("wall", fight.transform);
            wall.transform.position = new Vector3(wall_x, 0, i == 0 ? -27 : 27);
            Make.Add<BoxCollider>(wall, "size", new Vector3(3, 10, 50), "center", new Vector3(0, 5, 0));
        }
        GameObject gate_go = Make.Go("gate");
        gate_go.tag = "gate";
        gate_go.transform.position = new Vector3(wall_x, 0, 0);
        Make.Add<BoxCollider>(gate_go, "size", new Vector3(1, 6, 4), "center", new Vector3(0, 3, 0));
        Transform broken = Part("gate_destroy", gate_go.transform, Vector3.zero);
        broken.gameObject.AddComponent<AudioSource>();
        broken.gameObject.SetActive(false);
        Transform[] wings = { Part("gate_0", gate_go.transform, new Vector3(0, 0, -1)), Part("gate_1", gate_go.transform, new Vector3(0, 0, 1)) };
        foreach (Transform wing in wings) wing.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        sc_gate gate = Make.Single(Make.Add<sc_gate>(gate_go, "gate", Part("gate_model", gate_go.transform, Vector3.zero), "gate_destoy", broken,
            "gate_0", wings[0], "gate_1", wings[1], "stop_ob", Part("stop", gate_go.transform, Vector3.zero), "textures", new Texture2D[2],
            "script_game", game, "script_fight", fight));
        Make.Set(game, "gate", gate_go.transform);
        Make.Set(fight, "castle", true, "script_gate", gate, "spawn_combination", new[] { new ClassInt { value = new[] { 0, 1 } } });

        // the towers at four points of the wall (sc_castle: by the castle's tower levels, 1 small, 2 and 3 big)
        RuntimeAnimatorController controller = Controller();
        Transform[] points = new Transform[4];
        for (int i = 0; i < points.Length; i++) (points[i] = Make.Go("tower_point", fight.transform).transform).position = new Vector3(wall_x + 2, 0, -36 + i * 24);
        Transform big = Tower(1, controller);
        Make.Add<sc_castle>(Make.Go("castle"), "towers", new[] { null, Tower(0, controller), big, big }, "tower_point", points,
            "mat_body", new[] { "" }, "mat_roof", new[] { "" }, "roof", new Transform[4], "roof_mesh", new MeshRenderer[4], "script_fight", fight);

        // the wall crusher: it drives to the gate and rams it (every 5 s, as it has no animator); it is no sc_siege, as the
    // catapults' orders (sc_squard_menu) take every siege engine of the player's side for a catapult
        GameObject ram = Make.Go("wall_crusher");
        ram.transform.position = new Vector3(40, 0, 0);
        ram.transform.eulerAngles = new Vector3(0, 90, 0);
        Rigidbody r = ram.AddComponent<Rigidbody>();
        r.mass = 3000;
        r.freezeRotation = true;
        Make.Add<BoxCollider>(ram, "size", new Vector3(3, 3, 5), "center", new Vector3(0, 1.5f, 0));
        ram.AddComponent<AudioSource>();
        Make.Add<sc_wall_crusher2>(ram, "gate_script", gate, "sound_hit", new AudioClip[1]);

        // the defence points: the defenders' archers and swordsmen inside, the attackers' waiting places outside
        Transform points_go = Make.Go("defence_points", fight.transform).transform;
        string[] kinds = { "point_archer", "point_sworder", "point_attack" };
        float[] x = { wall_x + 12, wall_x + 5, wall_x - 25 };
        for (int k = 0; k < kinds.Length; k++)
        {
            Transform kind = Make.Go(kinds[k], points_go).transform;
            for (int i = 0; i < 100; i++) (Make.Go("point", kind).transform).position = new Vector3(x[k] + i / 20 * (k == 2 ? -2 : 2), 1, -19 + i % 20 * 2);
        }
    }
}
