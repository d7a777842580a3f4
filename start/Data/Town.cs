using System.Collections.Generic;
using UnityEngine;

// The town's content that its scenes' inspectors held, in the plainest form: the objects the town sells, wears and
// finds, the shops' lists, the people on the paths. Made anew for each scene; the clans are the world's (World.Clans).
public static class TownWorld
{
    // the levels that the doors lead to (sc_door.level); the town's spawn points by the door that was left (point)
    public const int town = 1, home = 4, goodsman = 5, doctor = 6, armourer = 7, weaponsmith = 8, training = 9, underground = 10, forest = 11, forest2 = 12;

    // objects: index, type (0 helmet, 1 body, 2 boots, 3 shield, 4 melee, 5 bow, 6 food, 7 medicine, 8 loot),
    // type2 (weapons: 0 one-handed, 1 bow, 2 two-handed, 3 spear; medicine: value[0] instantly), price, name (object_name),
    // info[0] (defence, damage, calories or percent), info[1] (length)
    static readonly int[,] things = {
        { 1, 0, 0, 100, 0, 10, 0 }, { 2, 1, 0, 300, 1, 30, 0 }, { 3, 2, 0, 80, 2, 5, 0 }, { 4, 3, 0, 120, 3, 150, 0 },
        { 5, 4, 0, 200, 4, 20, 1 }, { 6, 5, 1, 150, 7, 10, 0 },
        { 46, 4, 0, 250, 4, 25, 1 }, { 47, 4, 0, 60, 35, 15, 1 }, { 48, 4, 2, 120, 35, 30, 1 }, { 49, 4, 3, 180, 6, 25, 2 },
        { 56, 4, 2, 100, 5, 20, 1 }, { 69, 4, 0, 0, 4, 5, 1 }, { 70, 5, 1, 150, 7, 10, 0 }, { 402, 4, 0, 200, 4, 20, 1 },
        { 211, 1, 0, 0, 1, 20, 0 }, { 231, 1, 0, 0, 1, 10, 0 }, { 232, 1, 0, 0, 1, 20, 0 }, { 512, 3, 0, 0, 3, 150, 0 },
        { 586, 2, 0, 0, 2, 5, 0 }, { 588, 2, 0, 0, 2, 5, 0 }, { 100, 1, 0, 0, 1, 0, 0 }, { 101, 2, 0, 0, 2, 0, 0 },
        { 610, 6, 0, 20, 19, 50, 0 }, { 611, 6, 0, 40, 31, 100, 0 }, { 612, 8, 0, 30, 36, 0, 0 }, { 613, 8, 0, 60, 37, 0, 0 },
        { 615, 7, 1, 100, 8, 30, 0 }, { 616, 7, 0, 80, 9, 50, 0 } };
    public const int size = 620;

    // what the shops sell: the armourer's categories (costumes, helmets, boots, shields), the weaponsmith's
    // (swords, axes, spears, maces, bows), the goodsman's food, the doctor's medicine
    public static readonly int[][] armour = { new[] { 2 }, new[] { 1 }, new[] { 3 }, new[] { 4 } };
    public static readonly int[][] weapons = { new[] { 46, 5 }, new[] { 56 }, new[] { 49 }, new[] { 47, 48 }, new[] { 6 } };
    public static readonly int[] food = { 610, 611 }, medicine = { 615, 616 };
    // the animals' loot: meat and skin
    public static readonly int[] loot = { 611, 613 };

    // body: the man a costume shows; item: the model of any other thing (sc_body dresses with the models themselves)
    public static ClassObject[] Objects(Transform body, Transform item)
    {
        ClassObject[] o = new ClassObject[size];
        for (int i = 0; i < o.Length; i++)
            o[i] = new ClassObject { name = "", objects = new Transform[3], objects_name = new[] { "", "", "" }, info = new float[3], value = new bool[2] };
        for (int i = 0; i < things.GetLength(0); i++)
        {
            ClassObject t = o[things[i, 0]];
            t.type = things[i, 1]; t.type2 = things[i, 2]; t.price = things[i, 3]; t.name_index = things[i, 4];
            t.info[0] = things[i, 5]; t.info[1] = things[i, 6];
            if (t.type == 1) t.objects[0] = body; // a costume is the man wearing it
            else t.objects = new[] { item, item, item };
        }
        return o;
    }

    // the town's goods after Soldier.Dress (which reads type 6 as a horse, as the map does): food (6), medicine (7;
    // type2 1: it heals at once), loot (8) as in the table
    public static void Goods(ClassObject[] o)
    {
        for (int i = 0; i < things.GetLength(0); i++)
        {
            if (things[i, 1] < 6) continue;
            ClassObject t = o[things[i, 0]];
            t.type2 = things[i, 2];
            t.info = new float[] { things[i, 5], 0, 0 };
            t.objects = new Transform[3];
            t.value[0] = t.type == 7 && t.type2 == 1;
        }
    }

    // the world's clans; the player as a new game makes him; the training's opponents by level 1, 3, 5, 10
    public static ClassClan[] Clans()
    {
        ClassClan[] clan = World.Clans();
        int[] levels = { 1, 3, 5, 10 };
        for (int i = 0; i < levels.Length; i++)
        {
            clan[3].units[i].level = levels[i];
            clan[3].units[i].armor[4].value = new[] { 46 };
        }
        return clan;
    }

    // the town's people on the paths: clan 4's types with their shares
    public static ClassTownMan[] People()
    {
        return new[] { new ClassTownMan { clan = 4, type = 0, procent = 3 }, new ClassTownMan { clan = 4, type = 1, procent = 1 } };
    }
}
