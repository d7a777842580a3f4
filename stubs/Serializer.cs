// Stand-in for the Unity engine (UnityEngine): what Unity's serializer does to script fields,
// on a new component (Fill) and in Instantiate (a deep clone with references into the clone remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Serializer
    {
        const int depth_limit = 7;
        static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();

        // public or [SerializeField] instance fields, not readonly, const or [NonSerialized], of a type Unity serializes
        internal static FieldInfo[] Fields(Type type)
        {
            FieldInfo[] result;
            if (fields.TryGetValue(type, out result)) return result;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType))
                        list.Add(f);
            return fields[type] = list.ToArray();
        }

        static bool Plain(Type t) { return t.IsPrimitive || t.IsEnum || t == typeof(string) || (t.IsValueType && t.Assembly == typeof(Object).Assembly); }
        static bool Custom(Type t) { return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsGenericType && !t.IsPrimitive && !t.IsEnum && !typeof(Object).IsAssignableFrom(t); }
        static Type Element(Type t)
        {
            if (t.IsArray && t.GetArrayRank() == 1) return t.GetElementType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
            return null;
        }
        static bool Single(Type t) { return Plain(t) || typeof(Object).IsAssignableFrom(t) || Custom(t); }
        static bool Serializable(Type t) { Type e = Element(t); return e != null ? Single(e) : Single(t); }
        static object New(Type t) { return Activator.CreateInstance(t, true); }

        // as Unity leaves a new object: strings "", arrays empty, Lists and [Serializable] classes created
        internal static void Fill(object target, int depth)
        {
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                Type t = f.FieldType, e = Element(t);
                object v = f.GetValue(target);
                if (t == typeof(string)) { if (v == null) f.SetValue(target, ""); }
                else if (e != null)
                {
                    if (v == null) f.SetValue(target, v = t.IsArray ? (object)Array.CreateInstance(e, 0) : New(t));
                    if (Custom(e) && depth < depth_limit)
                    {
                        IList list = (IList)v;
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (list[i] == null) list[i] = New(e);
                            Fill(list[i], depth + 1);
                        }
                    }
                }
                else if (Custom(t) && depth < depth_limit)
                {
                    if (v == null) f.SetValue(target, v = New(t));
                    Fill(v, depth + 1);
                    if (t.IsValueType) f.SetValue(target, v);
                }
            }
        }

        static object Copy(object v, Type t, Dictionary<Object, Object> map, int depth)
        {
            if (typeof(Object).IsAssignableFrom(t))
            {
                Object o = v as Object, m;
                return !(o is null) && map.TryGetValue(o, out m) ? m : o;
            }
            if (t == typeof(string)) return v ?? "";
            if (Plain(t)) return v;
            Type e = Element(t);
            if (e != null)
            {
                IList src = (IList)v;
                int n = src == null ? 0 : src.Count;
                IList dst = t.IsArray ? (IList)Array.CreateInstance(e, n) : (IList)New(t);
                for (int i = 0; i < n; i++)
                {
                    object c = Copy(src[i], e, map, depth + 1);
                    if (t.IsArray) dst[i] = c; else dst.Add(c);
                }
                return dst;
            }
            if (depth >= depth_limit) return null;
            object r = New(t);
            CopyFields(v ?? New(t), r, t, map, depth + 1);
            return r;
        }

        static void CopyFields(object src, object dst, Type t, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in Fields(t))
                f.SetValue(dst, Copy(f.GetValue(src), f.FieldType, map, depth));
        }

        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Awake runs inside this call, while the clone still has the original's position and
            // rotation, because those are set only afterwards. Unity places the clone before its
            // Awake runs.
            Object clone = Instantiate(original);
            Transform t = clone is GameObject ? ((GameObject)clone).transform : (clone as Component)?.transform;
            if (!(t is null)) { t.position = position; t.rotation = rotation; }
            return clone;
        }

        internal static Object Instantiate(Object original)
        {
            if (Object.Dead(original)) throw new ArgumentException("The thing you want to instantiate is null.");
            GameObject root = original as GameObject ?? (original as Component)?.gameObject;
            // An Object that is neither a GameObject nor a Component is copied with
            // MemberwiseClone, so any list or [Serializable] class it holds stays shared with the
            // original. Unity's Instantiate copies such fields through serialization instead.
            if (root is null) return original.Copy();
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(new Same());
            List<Component> made = new List<Component>();
            GameObject copy = CloneTree(root, null, map, made);
            copy.name = root.name + "(Clone)";
            for (int i = 0; i < made.Count; i += 2) CopyFields(made[i], made[i + 1], made[i].GetType(), map, 0);
            if (Engine.deferring == 0) Engine.AwakeTree(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> made)
        {
            GameObject go = new GameObject(src.name);
            go.tag = src.tag;
            go.layer = src.layer;
            go.self_active = src.self_active;
            Transform st = src.transform, t = go.transform;
            if (!(parent is null)) t.parent = parent;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            map[src] = go;
            map[st] = t;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = Engine.NewComponent(go, c.GetType());
                map[c] = n;
                made.Add(c);
                made.Add(n);
            }
            foreach (Transform child in st.children.ToArray()) CloneTree(child.gameObject, t, map, made);
            return go;
        }

        class Same : IEqualityComparer<Object>
        {
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return o.id; }
        }
    }
}
