// Stand-in for the Unity engine (UnityEngine): Input, fed by the start (Tap, Drag, Hold, Key, Type are not Unity's).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Alpha1, Alpha2, Alpha3, I, K, L, M, P, R, T, U, V, Y, Keypad1, Keypad2, LeftControl, LeftShift, Mouse0, Mouse1 }
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly List<Vector2> taps = new List<Vector2>();
        static readonly Queue<Vector2> path = new Queue<Vector2>(); // where a dragged touch moves, a frame each
        static readonly List<KeyCode> keys = new List<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static Touch[] current = new Touch[0];
        static Vector3 mouse;

        // GUI coordinates (y from the top): a touch Began at (x, Screen.height - y) in the next frame, Ended in the one after;
        // Mouse0 down and up likewise; mousePosition moves there
        public static void Tap(float x, float y) { taps.Add(new Vector2(x, Screen.height - y)); }
        // a tap at (x1, y1) whose touch then moves to (x2, y2) in equal steps over the frames given, and ends after them
        public static void Drag(float x1, float y1, float x2, float y2, int frames)
        {
            Tap(x1, y1);
            for (int i = 1; i <= frames; i++) path.Enqueue(new Vector2(x1 + (x2 - x1) * i / frames, Screen.height - y1 - (y2 - y1) * i / frames));
        }
        // the key is down in the next frame and up in the one after
        public static void Key(KeyCode code) { keys.Add(code); }
        // the text of the text field that a tap gave the keyboard
        public static void Type(string text) { typed = text; }
        // a finger held at (x, y) (GUI coordinates) for the next frames: Began, then Stationary, Ended in the last
        public static void Hold(float x, float y, int frames) { held = new Vector2(x, Screen.height - y); held_frames = frames; }
        static Vector2 held;
        static int held_frames;
        internal static string typed;

        internal static void NextFrame()
        {
            up.Clear();
            up.UnionWith(down);
            down.Clear();
            foreach (KeyCode k in keys) down.Add(k);
            keys.Clear();
            List<Touch> touches = new List<Touch>();
            foreach (Touch t in current)
                if (t.phase != TouchPhase.Ended && !(t.fingerId == 9 && held_frames > 0))
                {
                    bool moves = path.Count > 0;
                    Vector2 p = moves ? path.Dequeue() : t.position;
                    touches.Add(new Touch { fingerId = t.fingerId, position = p, deltaPosition = p - t.position, phase = moves ? TouchPhase.Moved : TouchPhase.Ended });
                }
            foreach (Vector2 p in taps)
            {
                touches.Add(new Touch { fingerId = touches.Count, position = p, phase = TouchPhase.Began });
                down.Add(KeyCode.Mouse0);
                mouse = p;
            }
            taps.Clear();
            if (held_frames > 0)
            {
                bool began = !System.Array.Exists(current, t => t.fingerId == 9 && t.phase != TouchPhase.Ended);
                held_frames--;
                touches.Add(new Touch { fingerId = 9, position = held, phase = began ? TouchPhase.Began : held_frames == 0 ? TouchPhase.Ended : TouchPhase.Stationary });
            }
            current = touches.ToArray();
        }
        internal static void Reset() { held_frames = 0; taps.Clear(); path.Clear(); keys.Clear(); down.Clear(); up.Clear(); current = new Touch[0]; mouse = Vector3.zero; typed = null; }
        internal static List<Vector2> BeganGui()
        {
            List<Vector2> list = new List<Vector2>();
            foreach (Touch t in current) if (t.phase == TouchPhase.Began) list.Add(new Vector2(t.position.x, Screen.height - t.position.y));
            return list;
        }

        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static Vector3 mousePosition { get { return mouse; } }
        public static bool GetKey(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static float GetAxis(string axisName) { return 0; } // no stick or mouse movement is fed
    }
}
