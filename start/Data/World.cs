using System.Collections.Generic;
using UnityEngine;

// The world's content that the global map's inspectors held, in its plainest form: clans with their soldiers and
// shops, the objects, the player's army and the lords, the towns and castles, the lords' dialog, the businesses.
// Made anew for each scene, as Unity loads a scene's data anew. Blank entries fill the places the code indexes past.
public static class World
{
    // clans by their index in clan_name (the battle scene indexes clans up to 18): colour, bandits, and wars below
    public const int clans = 19;
    static readonly Dictionary<int, Color> colors = new Dictionary<int, Color> {
        { 0, Color.white }, { 1, Color.red }, { 2, new Color(0, 1, 0) }, { 15, new Color(0.5f, 0.5f, 0.5f) } };
    // clans at war (respect -1): Rus and the Ottoman Empire; the bandits with everybody
    static readonly int[,] wars = { { 1, 2 }, { 15, 0 }, { 15, 1 }, { 15, 2 } };
    // the clans a new game can start in
    public static readonly int[] start_clans = { 1, 2 };

    // towns and castles: clan, name (unit_name), type (1 castle, 2 town), x, z on the map (the map is 320 x 180);
    // the Ottoman Empire has six (a big clan: peace with it has a price), the bandits a small castle, Derbent;
    // the last, Vladimir, is the player's castle (clan 0), its garrison and market of Rus
    public static readonly int[,] towns = {
        { 1, 1, 1, 50, 50 }, { 1, 2, 2, 50, 130 }, { 2, 14, 1, 270, 50 }, { 2, 13, 2, 270, 130 }, { 1, 5, 2, 160, 90 },
        { 2, 15, 2, 230, 30 }, { 2, 16, 2, 300, 90 }, { 2, 17, 2, 230, 150 }, { 2, 18, 2, 300, 160 }, { 15, 11, 1, 100, 40 }, { 0, 3, 1, 160, 145 } };
    // the towns whose garrison is not the usual (castle 30, town 15): town, soldiers (also the fewest it keeps)
    static readonly Dictionary<int, int> garrison = new Dictionary<int, int> { { 9, 3 } };
    // the names the inspector gave clans (by index) and towns (by unit_name), shown by the mail and the captured town
    static readonly Dictionary<int, string> clan_names = new Dictionary<int, string> { { 1, "Rus" }, { 2, "Ottoman Empire" }, { 15, "Bandits" } };
    static readonly Dictionary<int, string> nations = new Dictionary<int, string> { { 1, "Rus" }, { 2, "Ottoman" }, { 15, "Bandit" } }; // after a soldier's name
    static readonly Dictionary<int, string> town_names = new Dictionary<int, string> {
        { 1, "Moscow" }, { 2, "Kiev" }, { 5, "Smolensk" }, { 11, "Derbent" }, { 13, "Ankara" }, { 14, "Istanbul" },
        { 15, "Marmaris" }, { 16, "Bitlis" }, { 17, "Fethiye" }, { 18, "Alanya" }, { 3, "Vladimir" } };
    // the sea (tag global_water) along the top of the map: x, z of its middle, its size x, z
    public static readonly int[] sea = { 160, 172, 320, 16 };
    // lords: clan, name (unit_name), home (a town above), soldiers
    public static readonly int[,] lords = {
        { 1, 60, 0, 20 }, { 1, 61, 1, 15 }, { 2, 73, 2, 20 }, { 2, 74, 3, 15 }, { 15, 134, 3, 12 } };
    // the lords above who are their clan's king (the crown): Ivan Grozny in Moscow, Osman in Istanbul
    static readonly int[] kings = { 0, 2 };

    // soldier types: name (unit_type), level, the types it can be upgraded to
    static readonly int[] levels = { 1, 2, 2, 2, 3, 3, 3, 4, 4, 4 };
    static readonly int[][] next = { new[] { 1, 2, 3 }, new[] { 4 }, new[] { 5 }, new[] { 6 }, new[] { 7 }, new[] { 8 }, new[] { 9 }, new int[0], new int[0], new int[0] };

    // objects: index, type (0 helmet ... 6 horse, 7 food, 8 siege engine, 10 ship), price, name (object_name), info[0], info[1]
    // (a ship's info: speed, capacity)
    static readonly int[,] things = {
        { 1, 0, 100, 0, 10, 0 }, { 2, 1, 300, 1, 30, 0 }, { 3, 2, 80, 2, 5, 0 }, { 4, 3, 120, 3, 15, 0 }, { 5, 4, 200, 4, 20, 0 },
        { 6, 5, 150, 7, 10, 0 }, { 7, 6, 1000, 39, 0, 0 }, { 8, 7, 20, 19, 100, 0 }, { 9, 8, 2000, 38, 0, 0 }, { 10, 4, 250, 6, 25, 0 }, { 93, 10, 5000, 0, 10, 5 },
        { 94, 10, 8000, 0, 20, 100 }, { 100, 1, 0, 1, 0, 0 }, { 101, 2, 0, 2, 0, 0 } };
    // the ships the shipyard sells (gwn_shop_ships)
    public static readonly List<int> shipyard = new List<int> { 93, 94 };

    // what a new game's player carries: a helmet, a horse, bread
    public static readonly int[] inventory = { 1, 7, 8 };

    // what each clan's market sells (gwn_shop_objects index 0 armour, 1 weapons, 2 siege, 3 horses): objects by category
    static readonly int[][][] shops = {
        new[] { new[] { 2 }, new[] { 1 }, new[] { 3 }, new[] { 4 } }, new[] { new[] { 5 }, new int[0], new[] { 10 }, new int[0], new[] { 6 }, new int[0] },
        new[] { new[] { 9 } }, new[] { new[] { 7 }, new int[0] } };

    public static ClassClan[] Clans()
    {
        ClassClan[] clan = new ClassClan[clans];
        for (int c = 0; c < clans; c++)
        {
            Color color;
            clan[c] = new ClassClan {
                name = Name(clan_names, c), nation = Name(nations, c), index = c, bandits = c == 15, color = colors.TryGetValue(c, out color) ? color : Color.white,
                respect = new int[clans], ships = new[] { 93 }, icon_man = new[] { 0 }, icon_horse = new[] { 1 },
                squad_type = new[] { Ints(0, 1, 2, 3) }, booty = new[] { Ints(1, 5, 8) },
                type = new[] { new ClassClanType { unit = new[] { 0, 1, 2, 3 }, lord = new[] { 7 } } },
                shop = new ClassClanShopType[4], units = new ClassGlobalUnit[levels.Length] };
            clan[c].respect[c] = 1;
            for (int i = 0; i < 4; i++)
            {
                clan[c].shop[i] = new ClassClanShopType { name = "", type = new ClassClanShopObj[shops[i].Length] };
                for (int j = 0; j < shops[i].Length; j++) clan[c].shop[i].type[j] = new ClassClanShopObj { name = "", obj = shops[i][j] };
            }
            for (int i = 0; i < levels.Length; i++) clan[c].units[i] = Unit(i, levels[i], next[i]);
        }
        for (int i = 0; i < wars.GetLength(0); i++) clan[wars[i, 0]].respect[wars[i, 1]] = clan[wars[i, 1]].respect[wars[i, 0]] = -1;
        foreach (int k in kings) clan[lords[k, 0]].king = 1 + k;
        clan[0].units[0] = Unit(0, 1, new int[0]); // the player himself
        clan[0].units[0].armor[4] = Ints(5);
        clan[0].units[0].armor[5] = Ints(6); // and a bow
        return clan;
    }

    static ClassInt Ints(params int[] value) { return new ClassInt { value = value }; }
    static string Name(Dictionary<int, string> names, int i) { string name; return names.TryGetValue(i, out name) ? name : ""; }

    static ClassGlobalUnit Unit(int name, int level, int[] next_solder)
    {
        ClassGlobalUnit u = new ClassGlobalUnit { name = "", name_index = name, level = level, price_index = 1,
            health = 100 + 50 * level, power = 5 + 5 * level, accuracy = 5 + 5 * level,
            body = new[] { Ints(0), Ints(0) }, armor = new ClassInt[7], next_solder = next_solder };
        for (int i = 0; i < 7; i++) u.armor[i] = Ints(0);
        // every soldier has a sword, the archers (3, 6) a bow instead, the spearmen (2, 5, 8) a spear; from level 3 a shield
        if (name == 3 || name == 6) u.armor[5] = Ints(6);
        else u.armor[4] = Ints(name == 2 || name == 5 || name == 8 ? 10 : 5);
        if (level > 2) u.armor[3] = Ints(4);
        return u;
    }

    // body: the man that the body objects (type 1; 100 is the default body) show; ship: the map icon of the ships;
    // horse: the horses' body
    public static ClassObject[] Objects(Transform body, Transform ship, Transform horse)
    {
        ClassObject[] o = new ClassObject[102];
        for (int i = 0; i < o.Length; i++)
            o[i] = new ClassObject { name = "", objects = new Transform[2], objects_name = new[] { "", "" }, info = new float[3], value = new bool[2] }; // a horse: info[2]
        for (int i = 0; i < things.GetLength(0); i++)
        {
            ClassObject t = o[things[i, 0]];
            t.type = things[i, 1]; t.price = things[i, 2]; t.name_index = things[i, 3]; t.info[0] = things[i, 4]; t.info[1] = things[i, 5];
            t.objects[0] = t.type == 1 ? body : t.type == 6 ? horse : t.type == 10 ? ship : null;
        }
        return o;
    }

    // sc_info's global units from the inspector: the player's army at [0], then the lords; the towns add themselves
    public static List<ClassGlobalMapUnit> Units()
    {
        List<ClassGlobalMapUnit> list = new List<ClassGlobalMapUnit>();
        list.Add(MapUnit(0, 0, 0, 0, 0, 0, 5)); // the player and five recruits
        for (int i = 0; i < lords.GetLength(0); i++)
        {
            list.Add(MapUnit(lords[i, 0], lords[i, 1], 0, 1 + lords.GetLength(0) + lords[i, 2], 7, 1, lords[i, 3]));
            if (System.Array.IndexOf(kings, i) >= 0) list[1 + i].king = 1;
        }
        return list;
    }

    public static ClassGlobalMapUnit Town(int i)
    {
        int count;
        bool small = garrison.TryGetValue(i, out count);
        ClassGlobalMapUnit u = MapUnit(towns[i, 0], towns[i, 1], towns[i, 2], 0, 0, 3, small ? count : towns[i, 2] == 1 ? 30 : 15);
        if (small) u.min_units = count;
        if (u.clan == 0) { u.old_clan = 1; u.recruit = 2; } // no recruits: soldiers only given and taken by the player
        u.name = Name(town_names, towns[i, 1]);
        return u;
    }

    // a map unit (a lord or army: led by its commander, of the type lord) with count soldiers of the type soldier
    static ClassGlobalMapUnit MapUnit(int clan, int name, int type, int home, int lord, int soldier, int count)
    {
        ClassGlobalMapUnit u = new ClassGlobalMapUnit { clan = clan, old_clan = clan, name = "", name_index = name, type = type, home = home,
            icon = 0, squad = 0, scale = type == 0 ? 1 : 5, commander = new ClassGlobalTypeUnit { clan = clan, type = lord, lord = true } };
        if (type == 0) u.unit.Add(new ClassGlobalTypeUnit { clan = clan, type = lord, lord = true });
        u.unit.Add(new ClassGlobalTypeUnit { clan = clan == 0 ? 1 : clan, type = soldier, count = count });
        u.ColculateSolders();
        return u;
    }

    // the lord's dialog: node texts (gwn_dialog texts); node 0 asks, the others answer (DialogFunction's node numbers)
    static readonly int[] answers = { 2, 3, 4, 0, 0, 0, 5, 6, 8, 9, 10, 12 };
    public static ClassDialog[] Dialog()
    {
        ClassDialog[] d = new ClassDialog[answers.Length];
        for (int i = 0; i < d.Length; i++) d[i] = new ClassDialog { text = answers[i], button = new ClassDialogButton[0] };
        d[0].button = new[] { new ClassDialogButton { name = 0, function = 1 }, new ClassDialogButton { name = 7, function = 2 }, new ClassDialogButton { name = 11, function = 3 } };
        return d;
    }

    // a castle's gate and towers for sale (gwn_town_control): gates, small towers, big towers: price, type (level)
    static readonly int[][] fortify = { new[] { 2000, 2, 5000, 3 }, new[] { 3000, 1 }, new[] { 6000, 2 } };
    public static ClassOSList[] Fortify()
    {
        ClassOSList[] list = new ClassOSList[fortify.Length];
        for (int i = 0; i < list.Length; i++)
        {
            list[i] = new ClassOSList { element = new ClassOS[fortify[i].Length / 2] };
            for (int j = 0; j < list[i].element.Length; j++) list[i].element[j] = new ClassOS { price = fortify[i][2 * j], type = fortify[i][2 * j + 1] };
        }
        return list;
    }

    // businesses: Coop, Pigsty, Stable, Windmill, Sawmill: price, profit a day
    public static ClassBisnes[] Bisnes()
    {
        ClassBisnes[] b = new ClassBisnes[5];
        for (int i = 0; i < 5; i++) b[i] = new ClassBisnes { price = 10000 * (i + 1), profit = 300 * (i + 1) };
        return b;
    }
}
