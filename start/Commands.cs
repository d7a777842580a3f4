using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

// The commands of the console (and of tests): screen, press NAME, tap X Y, hold X Y S, drag X1 Y1 X2 Y2, key CODE, type TEXT, wait S, quit.
// Each runs at least one frame; the answer ends with the scenes that were loaded meanwhile.
public static class Commands
{
    // loads the Loading scene, as the game starts, and runs the frames until the scene it loads is drawn
    public static string Start()
    {
        Application.LoadLevel("Loading");
        return Frames(4, new StringBuilder());
    }

    public static string Execute(string line)
    {
        string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        StringBuilder answer = new StringBuilder();
        try
        {
            switch (w[0])
            {
                case "screen":
                    Frames(1, answer);
                    foreach (GUIRecord r in GUI.records) answer.AppendLine(r.ToString().Replace("\n", "\\n"));
                    if (GUI.records.Count == 0) answer.AppendLine("nothing drawn");
                    break;
                case "press":
                    if (w.Length < 2) return "press NAME";
                    string name = line.Trim().Substring(6).Trim();
                    GUIRecord last = GUI.records.FindLast(r => r.owner && r.owner.name == name && r.owner.activeInHierarchy);
                    if (last == null) { answer.AppendLine("nothing drawn by " + name); Frames(1, answer); break; }
                    Vector2 c = last.rect.center;
                    answer.AppendLine(string.Format("pressed {0} at {1:0} {2:0}", name, c.x, c.y));
                    Tap(c.x, c.y, answer);
                    break;
                case "tap":
                    float x, y;
                    if (w.Length < 3 || !float.TryParse(w[1], out x) || !float.TryParse(w[2], out y)) return "tap X Y";
                    answer.AppendLine(string.Format("tapped {0} {1}", x, y));
                    Tap(x, y, answer);
                    break;
                case "hold":
                    float hx, hy, hs;
                    if (w.Length < 4 || !float.TryParse(w[1], out hx) || !float.TryParse(w[2], out hy) || !float.TryParse(w[3], out hs)) return "hold X Y S";
                    int frames = Math.Max(2, (int)Math.Round(hs / Engine.step));
                    Input.Hold(hx, hy, frames);
                    answer.AppendLine(string.Format("held {0} {1} for {2} s", hx, hy, hs));
                    Frames(frames + 1, answer);
                    break;
                case "drag":
                    float x2, y2;
                    if (w.Length < 5 || !float.TryParse(w[1], out x) || !float.TryParse(w[2], out y) || !float.TryParse(w[3], out x2) || !float.TryParse(w[4], out y2)) return "drag X1 Y1 X2 Y2";
                    answer.AppendLine(string.Format("dragged {0} {1} to {2} {3}", x, y, x2, y2));
                    Input.Drag(x, y, x2, y2, drag_frames);
                    Frames(drag_frames + 2, answer);
                    break;
                case "key":
                    KeyCode code;
                    if (w.Length < 2 || !Enum.TryParse(w[1], out code)) return "unknown key " + (w.Length < 2 ? "" : w[1]);
                    Input.Key(code);
                    answer.AppendLine("key " + code);
                    Frames(2, answer);
                    break;
                case "wait":
                    float s;
                    if (w.Length < 2 || !float.TryParse(w[1], out s)) return "wait S";
                    answer.AppendLine("waited " + s + " s");
                    Frames(Math.Max(1, (int)Math.Round(s / Engine.step)), answer);
                    break;
                case "type":
                    Input.Type(line.Trim().Substring(4).Trim());
                    answer.AppendLine("typed into the field that was tapped last");
                    Frames(1, answer);
                    break;
                case "quit":
                    Application.Quit();
                    return "bye";
                default:
                    return "unknown command " + w[0] + " (screen, press NAME, tap X Y, hold X Y S, drag X1 Y1 X2 Y2, key CODE, type TEXT, wait S, quit)";
            }
        }
        catch (Exception e) { answer.AppendLine("error: " + e.Message); }
        return answer.ToString().TrimEnd('\n', '\r');
    }

    // a drag: its Began frame, then the finger moves for a third of a second, then its Ended frame
    const int drag_frames = 10;

    // a tap needs its Began frame and its Ended frame
    static void Tap(float x, float y, StringBuilder answer)
    {
        Input.Tap(x, y);
        Frames(2, answer);
    }

    static string Frames(int n, StringBuilder answer)
    {
        List<string> reports = Scenes.reports;   // Scenes sets Engine.level_loader
        for (int i = 0; i < n && !Application.quit_requested; i++)
        {
            Engine.Frame();
            foreach (string report in reports) answer.AppendLine(report);
            reports.Clear();
        }
        if (Application.quit_requested) answer.AppendLine("quit");
        return answer.ToString().TrimEnd('\n', '\r');
    }
}
