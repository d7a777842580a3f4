using System;
using System.Collections.Generic;
using UnityEngine;

// The scenes, built in code: a builder for each, under the name and build index that the game loads.
public static class Scenes
{
    class Entry { public string name; public int index; public Action build; }
    static readonly List<Entry> table = new List<Entry>();
    // what the loads said ("scene NAME", or why nothing was built), for the console
    public static readonly List<string> reports = new List<string>();

    static Scenes()
    {
        Engine.level_loader = (name, index) =>
        {
            try { reports.Add(name != null ? Load(name) : Load(index)); }
            catch (Exception e) { reports.Add("error building scene " + (name ?? index.ToString()) + ": " + e); }
        };
        // Add(name, build index or -1, builder) for each scene
        Add("Loading", -1, MenuScenes.Loading);
        Add("Menu", -1, MenuScenes.Menu);
        Add("GlobalMap", 0, GlobalMapScene.Build);
        Add("Battle", 3, BattleScene.Build);
        TownScenes.Register();
    }

    public static void Add(string name, int index, Action build) { table.Add(new Entry { name = name, index = index, build = build }); }

    public static string Load(string name) { return Load(table.Find(e => e.name == name), name); }
    public static string Load(int index) { return Load(table.Find(e => e.index == index), index.ToString()); }

    static string Load(Entry entry, string asked)
    {
        if (entry == null) return "no builder for scene " + asked;
        Application.loadedLevel = entry.index;
        Application.loadedLevelName = entry.name;
        Engine.Build(entry.build);
        return "scene " + entry.name;
    }
}
