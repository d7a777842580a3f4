// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI that records what is drawn (GUIRecord is not
// Unity's) and answers GUI.Button with the taps of the frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // what one GUI call drew: the object whose OnGUI drew it, the call's name, its text, its rect on screen
    public class GUIRecord
    {
        public GameObject owner;
        public string kind;
        public string text;
        public Rect rect;
        public override string ToString() { return string.Format(Mathf.inv, "{0} | {1} | {2} | {3:0} {4:0} {5:0} {6:0}", owner is null ? "-" : owner.name, kind, text, rect.x, rect.y, rect.width, rect.height); }
    }

    [Serializable]
    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    [Serializable]
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
        public float fixedWidth, fixedHeight;
        public bool wordWrap;
    }

    // an asset, as in Unity (scripts test `if (skin)`)
    public class GUISkin : Object
    {
        public GUIStyle horizontalScrollbar = new GUIStyle(), horizontalScrollbarThumb = new GUIStyle();
        public GUIStyle verticalScrollbar = new GUIStyle(), verticalScrollbarThumb = new GUIStyle();
        public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
    }

    public static class GUI
    {
        // everything the last completed frame drew
        public static List<GUIRecord> records = new List<GUIRecord>();
        static List<GUIRecord> drawing = new List<GUIRecord>();
        static readonly Stack<Rect> views = new Stack<Rect>();      // open scroll views: their rects on screen
        static readonly Stack<Vector2> offsets = new Stack<Vector2>(); // and where their content starts
        static List<Vector2> taps = new List<Vector2>();
        static GameObject owner;
        static readonly GUISkin default_skin = new GUISkin();

        public static Color color = Color.white;
        public static int depth;
        static GUISkin current = default_skin;
        // null sets the default skin, as in Unity
        public static GUISkin skin { get { return current; } set { current = Object.Dead(value) ? default_skin : value; } }

        internal static void Reset() { focus = null; records = new List<GUIRecord>(); drawing = new List<GUIRecord>(); views.Clear(); offsets.Clear(); }

        // OnGUI of every enabled behaviour, back (high depth) to front, once a frame
        internal static void Frame()
        {
            drawing = new List<GUIRecord>();
            taps = Input.BeganGui();
            List<MonoBehaviour> list = Engine.Behaviours().FindAll(b => b.enabled && b.started && b.go.live && Engine.HasMethod(b, "OnGUI"));
            foreach (MonoBehaviour b in list.OrderByDescending(b => b.gui_depth).ToList())
            {
                owner = b.gameObject;
                color = Color.white;
                skin = default_skin;
                depth = b.gui_depth;
                views.Clear();
                offsets.Clear();
                Engine.Call(b, "OnGUI");
                b.gui_depth = depth;
            }
            owner = null;
            records = drawing;
        }

        static Rect Screen(Rect r)
        {
            Vector2 o = offsets.Count > 0 ? offsets.Peek() : Vector2.zero;
            return new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
        }
        static Rect Draw(string kind, Rect r, string text)
        {
            Rect s = Screen(r);
            drawing.Add(new GUIRecord { owner = owner, kind = kind, text = text ?? "", rect = s });
            return s;
        }
        static bool Hit(Rect s)
        {
            foreach (Vector2 p in taps)
            {
                bool inside = s.Contains(p);
                foreach (Rect v in views) inside &= v.Contains(p);
                if (inside) return true;
            }
            return false;
        }
        static string Name(Texture t) { return t is null ? "" : t.name; }

        public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text); }
        public static void Box(Rect position, string text) { Draw("Box", position, text); }
        /// <summary>
        /// True on any tap inside during this frame, unlike Unity, whose Button fires only on
        /// release after a press inside.
        /// </summary>
        public static bool Button(Rect position, string text) { return Hit(Draw("Button", position, text)); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Hit(Draw("Button", position, text)); }
        public static void DrawTexture(Rect position, Texture image) { Draw("DrawTexture", position, Name(image)); }
        // a tap gives the field the keyboard; what Input.Type sends then goes into it
        public static string TextField(Rect position, string text, GUIStyle style)
        {
            Rect s = Draw("TextField", position, text);
            // Focus is held per GameObject, not per control, so the typed text goes to whichever
            // of that object's fields is drawn first, unlike Unity.
            if (Hit(s)) focus = owner;
            if (focus == owner && owner && Input.typed != null) { text = Input.typed; Input.typed = null; }
            return text;
        }
        static GameObject focus;
        // a tap on the bar sets the value there (the thumb's width is the end stops', as in Unity)
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Rect s = Draw("HorizontalSlider", position, value.ToString(Mathf.inv));
            float thumb = Mathf.Clamp(skin.horizontalSliderThumb.fixedWidth, 0, s.width - 1);
            foreach (Vector2 p in taps)
                if (s.Contains(p)) value = leftValue + Mathf.Clamp((p.x - s.x - thumb / 2) / (s.width - thumb), 0, 1) * (rightValue - leftValue);
            return value;
        }

        // what is drawn inside goes to position - scroll, clipped to position; the scroll stops where the end of the
        // content (viewRect) meets the end of the view, as the scrollbars stop it
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            scrollPosition = new Vector2(Mathf.Clamp(scrollPosition.x, 0, Mathf.Max(0, viewRect.width - position.width)),
                                         Mathf.Clamp(scrollPosition.y, 0, Mathf.Max(0, viewRect.height - position.height)));
            Rect s = Screen(position);
            views.Push(s);
            offsets.Push(new Vector2(s.x - scrollPosition.x, s.y - scrollPosition.y));
            return scrollPosition;
        }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
        {
            // The two alwaysShow flags are ignored, and no scrollbars are drawn or take room,
            // unlike Unity.
            return BeginScrollView(position, scrollPosition, viewRect);
        }
        public static void EndScrollView()
        {
            if (views.Count > 0) { views.Pop(); offsets.Pop(); }
        }
    }
}
