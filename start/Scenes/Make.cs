using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// What the scene builders share: objects, components with inspector values, and the wiring of a window.
// Wire: each control that a component's fields name (a gui_* behaviour) becomes a child object named after the field,
// "field[i]" for an array element, laid out in rows on the screen (localPosition and localScale as fractions of it);
// each field that names one of the scene's singletons gets it.
public static class Make
{
    // the scene's singletons (sc_info, sc_language, global_windows, ...): empty fields of their types get them
    public static readonly List<Component> singletons = new List<Component>();
    // the lengths of control arrays by "class.field"; other control arrays stay empty
    public static readonly Dictionary<string, int> sizes = new Dictionary<string, int>();
    // the controls that are lists: two columns wide and four rows high
    static readonly string[] lists = { "gui_list", "gui_list2", "gui_list_box", "gui_units", "gui_units_info", "gui_inventory", "gui_inventory_simple", "gui_inv_list", "gui_clan_towns", "gui_list_watsnew" };

    public static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent) go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    // a component with inspector values: name, value, name, value ...
    public static T Add<T>(GameObject go, params object[] values) where T : Component { return Set(go.AddComponent<T>(), values); }
    public static T Set<T>(T c, params object[] values)
    {
        for (int i = 0; i < values.Length; i += 2) Inspector.Set(c, (string)values[i], values[i + 1]);
        return c;
    }
    public static T Single<T>(T c) where T : Component { singletons.Add(c); return c; }

    public static void Place(Transform t, float x, float y, float w, float h)
    {
        t.localPosition = new Vector3(x, y, 0);
        t.localScale = new Vector3(w, h, 1);
    }

    // "Language": the text tables; the arrays of tables that sc_language fills get their elements
    public static sc_language Language()
    {
        sc_language language = Single(Go("Language").AddComponent<sc_language>());
        Set(language, "shop_objects", Tables(4), "gwn_open_windows", Tables(2));
        return language;
    }
    static ClassLanguage[] Tables(int n)
    {
        ClassLanguage[] t = new ClassLanguage[n];
        for (int i = 0; i < n; i++) t[i] = new ClassLanguage();
        return t;
    }

    static bool Control(Type t) { return typeof(MonoBehaviour).IsAssignableFrom(t) && t.Name.StartsWith("gui_"); }

    public static T Wire<T>(T c) where T : Component
    {
        for (Type type = c.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                Type t = f.FieldType;
                if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                if (t.IsArray && Control(t.GetElementType()))
                {
                    int n;
                    sizes.TryGetValue(type.Name + "." + f.Name, out n);
                    Array a = Array.CreateInstance(t.GetElementType(), n);
                    for (int i = 0; i < n; i++) a.SetValue(NewControl(c, t.GetElementType(), f.Name + "[" + i + "]"), i);
                    Inspector.Set(c, f.Name, a);
                }
                else if (Control(t)) Inspector.Set(c, f.Name, NewControl(c, t, f.Name));
                else if (typeof(Component).IsAssignableFrom(t) && (UnityEngine.Object)f.GetValue(c) == null)
                {
                    Component s = singletons.Find(x => t.IsInstanceOfType(x));
                    if (s) Inspector.Set(c, f.Name, s);
                }
            }
        Rows(c.transform);
        return c;
    }

    static Component NewControl(Component window, Type t, string name)
    {
        Component c = Go(name, window.transform).AddComponent(t);
        if (Array.IndexOf(lists, t.Name) >= 0 && t.GetField("scale", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
            Inspector.Set(c, "scale", new Vector2(t.Name == "gui_inventory" ? 5 : 1, 0)); // columns
        return Wire(c);
    }

    // the controls among the children: four small ones a row, then the lists two a row
    public static void Rows(Transform parent)
    {
        int small = 0, big = 0;
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform t = parent.GetChild(i);
            MonoBehaviour c = t.GetComponent<MonoBehaviour>();
            if (!c || !Control(c.GetType())) continue;
            if (Array.IndexOf(lists, c.GetType().Name) < 0) { Place(t, 0.03f + small % 4 * 0.24f, 0.04f + small / 4 * 0.09f, 0.22f, 0.075f); small++; }
            else big++;
        }
        float top = 0.04f + (small + 3) / 4 * 0.09f;
        for (int i = 0, b = 0; i < parent.childCount; i++)
        {
            Transform t = parent.GetChild(i);
            MonoBehaviour c = t.GetComponent<MonoBehaviour>();
            if (!c || Array.IndexOf(lists, c.GetType().Name) < 0) continue;
            Place(t, 0.03f + b % 2 * 0.48f, top + b / 2 * 0.4f, 0.44f, 0.35f);
            if (c.GetType().GetField("slot_size", BindingFlags.Instance | BindingFlags.NonPublic) != null && !(c is gui_inventory))
                Inspector.Set(c, "slot_size", new Vector2(0.44f, 0.06f)); // a row the list's width
            b++;
        }
    }

    // moves the named children (a name matches "name" and "name[i]") under another parent, laid out there
    public static void Into(Transform panel, Component window, params string[] names)
    {
        List<Transform> move = new List<Transform>();
        foreach (Transform t in window.transform)
            if (Array.Exists(names, n => t.name == n || t.name.StartsWith(n + "["))) move.Add(t);
        foreach (Transform t in move) t.parent = panel;
        Rows(panel);
    }
}
