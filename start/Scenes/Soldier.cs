using System.Collections.Generic;
using UnityEngine;

// The soldier that sc_game.CreateUnit makes (sc_man_new, and sc_bot_new unless it is the player), with what it needs
// from the scene: the body prefab with its bones and its Animator controller, the parts that dress it (hands, head,
// hair, shields, weapons, horses), the animations of each kind of weapon, and sc_game's sounds, arrows and masks.
// The body is modelled at a tenth of its size and scaled by 10, as sc_man_new's collider (0.18 high) expects.
public static class Soldier
{
    public const int player_layer = 14; // sc_player.SetPlayer puts the player there
    public const int shield_layer = 9;  // shields: arrows hit them, swings and the cross-hair go through

    // Animator "kick" values: on foot by weapon kind (sc_info.weapon_anim, indexed by the object's type2:
    // 0 one-handed, 1 spear, 2 two-handed, 3 bow, 4 axe), and on a horse (weapon_horse_anim; 2 is the lance)
    public static readonly int[][] anims = { new[] { 11, 12 }, new[] { 13 }, new[] { 14 }, new[] { 15 }, new[] { 11, 14 } };
    public static readonly int[] horse_anims = { 1, 2, 1, 3, 1 };

    // the animations: Animator parameter, value, state, length (s), its step forward (m/s: a swing steps into it),
    // then its events: time (s), function, argument.
    // A swing warns the enemy (DefenceEnemy: he may raise his shield), lands (HitEnemy) and ends (KickFalse);
    // a shot takes an arrow (ActivateArrow), draws (BowReleaseSound), shoots (Shoot) and ends; on a horse a swing
    // or the lance hits for a while (HitHorse).
    static readonly object[][] states = {
        new object[] { "kick", 11, "attack_1", 1.0f, 0.6f, 0.15f, "DefenceEnemy", 0, 0.45f, "HitEnemy", 0, 0.9f, "KickFalse", 0 },
        new object[] { "kick", 12, "attack_2", 1.0f, 0.6f, 0.15f, "DefenceEnemy", 0, 0.5f, "HitEnemy", 1, 0.9f, "KickFalse", 0 },
        new object[] { "kick", 13, "attack_spear", 1.0f, 0.8f, 0.15f, "DefenceEnemy", 0, 0.4f, "HitEnemy", 2, 0.9f, "KickFalse", 0 },
        new object[] { "kick", 14, "attack_heavy", 1.3f, 0.5f, 0.2f, "DefenceEnemy", 0, 0.65f, "HitEnemy", 1, 1.2f, "KickFalse", 0 },
        new object[] { "kick", 15, "shoot", 1.5f, 0f, 0.2f, "ActivateArrow", 0, 0.6f, "BowReleaseSound", 0, 1.1f, "Shoot", 0, 1.4f, "KickFalse", 0 },
        new object[] { "kick", 1, "horse_attack", 1.0f, 0f, 0.3f, "HitHorse", 0, 0.9f, "KickFalse", 0 },
        new object[] { "kick", 2, "horse_lance", 1.0f, 0f, 0.2f, "HitHorse", 0, 0.9f, "KickFalse", 0 },
        new object[] { "kick", 3, "horse_shoot", 1.5f, 0f, 0.2f, "ActivateArrow", 0, 0.6f, "BowReleaseSound", 0, 1.1f, "Shoot", 0, 1.4f, "KickFalse", 0 },
        new object[] { "kick", 0, "idle", 0f, 0f },
        new object[] { "death", 1, "death", 2f, 0f },
    };
    // the states in which the body stands still (no root motion)
    static readonly string[] still = { "death" };
    // root motion: the float parameter times this velocity (m/s, the body's own axes) walks the body
    static readonly object[] motions = { "direction_fwd", new Vector3(0, 0, 4), "direction_bwd", new Vector3(3, 0, 0) };

    public static RuntimeAnimatorController Controller()
    {
        RuntimeAnimatorController c = new RuntimeAnimatorController { name = "man" };
        foreach (object[] s in states)
        {
            AnimatorState state = new AnimatorState { parameter = (string)s[0], value = (int)s[1], name = (string)s[2], length = (float)s[3],
                motion = new Vector3(0, 0, (float)s[4]), still = System.Array.IndexOf(still, (string)s[2]) >= 0 };
            for (int i = 5; i < s.Length; i += 3) state.events.Add(new AnimatorEvent { time = (float)s[i], function = (string)s[i + 1], argument = (int)s[i + 2] });
            c.states.Add(state);
        }
        for (int i = 0; i < motions.Length; i += 2) c.motions.Add(new AnimatorMotion { parameter = (string)motions[i], velocity = (Vector3)motions[i + 1] });
        return c;
    }

    // the bones that sc_man_new.FindBones looks for, at their places (in the tenth-size model)
    static readonly object[] bones = {
        "abdomen", new Vector3(0, 0.1f, 0), "abdomen/spine", new Vector3(0, 0.02f, 0), "abdomen/spine/point_0", new Vector3(0, 0.02f, 0),
        "abdomen/spine/thorax", new Vector3(0, 0.03f, 0), "abdomen/spine/thorax/head", new Vector3(0, 0.02f, 0),
        "abdomen/thigh.L", new Vector3(-0.01f, 0, 0), "abdomen/thigh.L/calf.L", new Vector3(0, -0.05f, 0),
        "abdomen/thigh.R", new Vector3(0.01f, 0, 0), "abdomen/thigh.R/calf.R", new Vector3(0, -0.05f, 0),
        "abdomen/spine/thorax/shoulder.L", new Vector3(-0.02f, 0.01f, 0), "abdomen/spine/thorax/shoulder.L/upperarm.L", new Vector3(0, -0.01f, 0),
        "abdomen/spine/thorax/shoulder.L/upperarm.L/forearm.L", new Vector3(0, -0.02f, 0.01f),
        "abdomen/spine/thorax/shoulder.L/upperarm.L/forearm.L/hand.L", new Vector3(0, 0, 0.02f),
        "abdomen/spine/thorax/shoulder.L/upperarm.L/forearm.L/hand.L/item.L", Vector3.zero,
        "abdomen/spine/thorax/shoulder.R", new Vector3(0.02f, 0.01f, 0), "abdomen/spine/thorax/shoulder.R/upperarm.R", new Vector3(0, -0.01f, 0),
        "abdomen/spine/thorax/shoulder.R/upperarm.R/forearm.R", new Vector3(0, -0.02f, 0.01f),
        "abdomen/spine/thorax/shoulder.R/upperarm.R/forearm.R/hand.R", new Vector3(0, 0, 0.02f),
        "abdomen/spine/thorax/shoulder.R/upperarm.R/forearm.R/hand.R/item.R", Vector3.zero };

    // the body prefab (sc_info.objects[100], the default body): bones and the Animator with its controller
    public static Transform Man(RuntimeAnimatorController controller)
    {
        GameObject go = Engine.Prefab("man");
        go.transform.localScale = new Vector3(10, 10, 10);
        go.AddComponent<Animator>().runtimeAnimatorController = controller;
        go.AddComponent<AudioSource>();
        for (int i = 0; i < bones.Length; i += 2)
        {
            string path = (string)bones[i];
            int slash = path.LastIndexOf('/');
            Transform parent = slash < 0 ? go.transform : go.transform.Find(path.Substring(0, slash));
            Make.Go(path.Substring(slash + 1), parent).transform.localPosition = (Vector3)bones[i + 1];
        }
        return go.transform;
    }

    // a piece of the body or of the gear: a blank with its named children
    static Transform Part(string name, params string[] children)
    {
        GameObject go = Engine.Prefab(name);
        foreach (string path in children)
        {
            Transform t = go.transform;
            foreach (string part in path.Split('/')) t = t.Find(part) ?? Make.Go(part, t).transform;
        }
        return go.transform;
    }

    // hair: two meshes that take the colour of the hair
    static Transform Hair()
    {
        Transform t = Part("hair", "0", "1");
        foreach (Transform mesh in t) mesh.gameObject.AddComponent<MeshRenderer>();
        return t;
    }

    // a shield: its "collider" (tagged shield, where arrows stick) and the "root/root/default" mesh that breaks apart
    static Transform Shield()
    {
        Transform t = Part("shield", "root/root/default");
        GameObject c = Make.Go("collider", t);
        c.tag = "shield";
        c.layer = shield_layer;
        CapsuleCollider shape = c.AddComponent<CapsuleCollider>();
        shape.radius = 0.3f;
        shape.height = 0.6f;
        return t;
    }

    // a horse: sc_horse carries the rider on its "bone"; "spear_pont" is where the lance points
    static Transform Horse(RuntimeAnimatorController controller)
    {
        GameObject go = Engine.Prefab("horse");
        go.tag = "horse";
        go.AddComponent<AudioSource>();
        Rigidbody r = go.AddComponent<Rigidbody>();
        r.mass = 400;
        r.freezeRotation = true;
        CapsuleCollider shape = go.AddComponent<CapsuleCollider>();
        shape.radius = 0.6f;
        shape.height = 1.6f;
        shape.center = new Vector3(0, 0.8f, 0);
        Transform body = Make.Go("body", go.transform).transform;
        body.gameObject.AddComponent<Animator>().runtimeAnimatorController = controller;
        Transform bone = Make.Go("bone", go.transform).transform;
        bone.localPosition = new Vector3(0, 1.2f, 0);
        Transform spear = Make.Go("spear_pont", go.transform).transform;
        spear.localPosition = new Vector3(0.4f, 1.8f, 1.2f);
        Transform collider = Make.Go("collider", go.transform).transform;
        Make.Add<sc_horse>(go, "collider_", collider, "body", body, "bone", bone, "spear_pont", spear,
            "sound_idle", new AudioClip[1], "sound_walk", Clips(3));
        return go.transform;
    }

    // an arrow: it flies (sc_arrow) and, once it hits, shows its stuck form; fire arrows burn siege engines
    static Transform Arrow(bool fire)
    {
        GameObject go = Engine.Prefab(fire ? "arrow_fire" : "arrow");
        Transform flying = Make.Go("arrow", go.transform).transform, stuck = Make.Go("stuck", go.transform, false).transform;
        Make.Add<sc_arrow>(go, "fire", fire, "transform_0", flying, "transform_1", stuck, "sound_round_hit", new AudioClip[1]);
        return go.transform;
    }

    static ClassAudioClip[] Clips(int n)
    {
        ClassAudioClip[] c = new ClassAudioClip[n];
        for (int i = 0; i < n; i++) c[i] = new ClassAudioClip { sound = new List<AudioClip> { null } };
        return c;
    }

    // gear by object type (sc_info.objects[i].type): 3 shield, 4 melee weapon, 5 bow, 6 horse: its type2 (the
    // weapon kind above), info[0] (a shield's health; -1 keeps the damage), reach (info[1], m beyond arm's length) and
    // sound material; a horse's info is its health, speed and quickness
    static readonly Dictionary<int, float[]> gear = new Dictionary<int, float[]> {
        { 3, new float[] { 0, 200, 0, 2 } }, { 4, new float[] { 0, -1, 1f, 1 } }, { 5, new float[] { 3, -1, 40, 4 } } };
    static readonly float[] horse_info = { 300, 100, 10 };
    // the weapon kind (type2) by the weapon's name (object_name): sword, axe, spear, bow; a spear reaches 1 m further
    static readonly Dictionary<int, int> kinds = new Dictionary<int, int> { { 4, 0 }, { 5, 4 }, { 6, 1 }, { 7, 3 } };

    // sc_info's parts of the soldier, and the prefabs of the gear among its objects
    public static void Dress(sc_info info, RuntimeAnimatorController controller)
    {
        Make.Set(info, "hand", new[] { Part("hand_l"), Part("hand_r") }, "head", new[] { Part("head") }, "hair", new[] { Part("hair"), Hair() });
        ClassInt[] weapon_anim = new ClassInt[anims.Length];
        for (int i = 0; i < anims.Length; i++) weapon_anim[i] = new ClassInt { value = anims[i] };
        Make.Set(info, "weapon_anim", weapon_anim, "weapon_horse_anim", horse_anims);
        Transform shield = Shield(), sword = Part("sword"), spear = Part("spear"), bow = Part("bow"), quiver = Part("quiver"), arrow = Part("bow_arrow"), horse = Horse(controller);
        foreach (ClassObject o in info.objects)
        {
            float[] g;
            if (gear.TryGetValue(o.type, out g))
            {
                o.type2 = (int)g[0];
                if (g[1] >= 0) o.info[0] = g[1];
                o.info[1] = g[2];
                o.physic_material = (int)g[3];
            }
            int kind;
            if ((o.type == 4 || o.type == 5) && kinds.TryGetValue(o.name_index, out kind)) o.type2 = kind;
            if (o.type2 == 1) o.info[1] += 1;
            if (o.type == 3) o.objects[0] = shield;
            if (o.type == 4) o.objects[0] = o.type2 == 1 ? spear : sword;
            if (o.type == 5) { o.objects = new[] { bow, quiver, arrow }; o.objects_name = new[] { "", "", "" }; }
            if (o.type == 6) { o.objects[0] = horse; o.info = (float[])horse_info.Clone(); }
        }
    }

    // sc_game's part: the teams, the sounds (one blank clip each), the arrows, the hair colours and what a swing hits
    public static void Game(sc_game game)
    {
        foreach (System.Reflection.FieldInfo f in typeof(sc_game).GetFields())
        {
            if (f.FieldType == typeof(AudioClip[])) f.SetValue(game, new AudioClip[1]);
            if (f.FieldType == typeof(ClassAudioClip[])) f.SetValue(game, Clips(5));
        }
        ClassTransformList[] teams = { new ClassTransformList(), new ClassTransformList() }, siege = { new ClassTransformList(), new ClassTransformList() };
        Color[] hair = new Color[8];
        for (int i = 0; i < hair.Length; i++) hair[i] = new Color(0.1f * i, 0.05f * i, 0);
        Make.Set(game, "team_units", teams, "team_siege", siege, "arrow", new[] { Arrow(false), Arrow(false), Arrow(true) },
            "color_hair", hair, "layer_mask_kick", (LayerMask)(~(1 << shield_layer | 1 << 2)));
    }
}
