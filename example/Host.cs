// The host's part: starts the player on a 1280x720 screen with level 0, runs frames and feeds the
// input of each command line, and returns what the player would see and hear.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public class Host
{
    /// <summary>
    /// Index of the first Engine.Log entry not yet returned; NewLog moves it forward, and Start
    /// sets it back to 0 because Engine.Boot clears the log.
    /// </summary>
    int logged;

    /// <summary>Loads level 0, runs its first frame and returns the start-up log and screen.</summary>
    public string Start()
    {
        // Boot must come first: it empties the scene and the log. LoadLevel runs outside a frame,
        // so the level is built and awoken at once, and the Frame that follows runs Start and
        // Update.
        Engine.Boot(1280, 720);
        Engine.RegisterLevel(0, Level0.Build);
        logged = 0;
        Application.LoadLevel(0);
        Engine.Frame();
        return NewLog() + Screen();
    }

    /// <summary>Runs one command line and returns the log lines it produced, or what it shows.</summary>
    public string Run(string line)
    {
        // Anything after '#' is dropped, so "wait 0.5 # pause" runs as "wait 0.5", and a
        // comment-only line returns nothing.
        string text = line.Split('#')[0].Trim();
        if (text.Length == 0) return "";
        string[] words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Everything after the command word, spaces kept, so "click Play Game" looks for the
        // button labelled "Play Game".
        string rest = text.Substring(words[0].Length).Trim();
        try
        {
            switch (words[0])
            {
                case "wait": Frames(Number(words[1])); break;
                case "click": Click(words, rest); break;
                case "hold": Hold(words); break;
                // An unknown key name makes Enum.Parse throw ArgumentException, which the handler
                // below reports.
                case "key": Input.SetKeyUp((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); Engine.Frame(); break;
                case "mouse": Input.SetMouseAxes(Number(words[1]), Number(words[2])); Engine.Frame(); break;
                case "send": Find(words[1], true).SendMessage(words[2]); break;
                case "screen": return NewLog() + Screen();
                case "show": return NewLog() + Show(Find(rest, false));
                default: return "can't read: " + line + "\n";
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is KeyNotFoundException)
        {
            // A missing word (IndexOutOfRange), a bad number (Format), an unknown key (Argument)
            // or an unknown object or button (KeyNotFound) is reported. Any other exception is not
            // caught here.
            return "can't read: " + line + " (" + e.Message + ")\n";
        }
        return NewLog();
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Rounds to three places. Adding 0.0 turns a negative zero into 0, so it never prints as
    /// "-0.0". For example, 1.23456 prints as "1.235" and 2 prints as "2.0".
    /// </summary>
    static string F(float v) { return (Math.Round(v, 3) + 0.0).ToString("0.0##", CultureInfo.InvariantCulture); }

    static string F(Rect r) { return "(" + F(r.x) + ", " + F(r.y) + ", " + F(r.width) + ", " + F(r.height) + ")"; }

    static string F(Vector3 v) { return "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")"; }

    static int FrameCount(float seconds)
    {
        // At the default 30 frames a second, 0.5 s gives 15 frames. 0.01 s rounds to 0 frames but
        // is raised to 1.
        return Math.Max(1, (int)Math.Round(seconds * Engine.FramesPerSecond));
    }

    void Frames(float seconds)
    {
        for (int i = FrameCount(seconds); i > 0; i--) Engine.Frame();
    }

    static GameObject Find(string name, bool activeOnly)
    {
        // Without activeOnly, the search covers every live object, active or inactive, and takes
        // the first with that name.
        GameObject o = activeOnly ? GameObject.Find(name) : Engine.Objects.FirstOrDefault(g => g.name == name);
        if (o == null) throw new KeyNotFoundException("no object " + name);
        return o;
    }

    /// <summary>A click on a screen point (y down), or on the centre of the button with that label in the last frame.</summary>
    void Click(string[] words, string label)
    {
        float x, y;
        // Exactly two numbers mean a screen point, so "click 640 360" never looks for a label.
        if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
        {
            Input.SetClick(x, y);
        }
        else
        {
            GUI.Element button = GUI.drawn.FirstOrDefault(e => e.kind == "button" && e.text == label);
            // Element is a struct, so FirstOrDefault returns a default element with a null kind
            // when no button matches.
            if (button.kind == null) throw new KeyNotFoundException("no button " + label);
            Input.SetClick(button.rect.center.x, button.rect.center.y);
        }
        Engine.Frame();
    }

    /// <summary>hold PAD[:DX,DY] ... S: a touch on each pad, deflected from its centre, for S seconds.</summary>
    void Hold(string[] words)
    {
        List<Vector2> touches = new List<Vector2>();
        // Every word between the command and the final seconds names a pad.
        foreach (string word in words.Skip(1).Take(words.Length - 2))
        {
            string[] parts = word.Split(':');
            Rect r = Find(parts[0], false).GetComponent<GUITexture>().GetScreenRect();
            float dx = 0, dy = 0;
            if (parts.Length > 1)
            {
                string[] d = parts[1].Split(',');
                dx = Number(d[0]);
                dy = Number(d[1]);
            }
            // A deflection of 1 reaches the pad's edge. On a pad 100 wide centred at x 50, dx 0.5
            // gives x 75, which Joystick reads as 0.5.
            touches.Add(new Vector2(r.center.x + dx * r.width / 2, r.center.y + dy * r.height / 2));
        }
        for (int i = FrameCount(Number(words[words.Length - 1])); i > 0; i--)
        {
            // Touches are added again before each frame because Engine.Frame clears the input when
            // it ends.
            foreach (Vector2 t in touches) Input.AddTouch(t);
            Engine.Frame();
        }
    }

    string NewLog()
    {
        StringBuilder sb = new StringBuilder();
        for (; logged < Engine.Log.Count; logged++) sb.Append(Engine.Log[logged]).Append('\n');
        return sb.ToString();
    }

    /// <summary>The GUI elements of the last frame and the GUITextures shown.</summary>
    static string Screen()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GUI.Element e in GUI.drawn)
            sb.Append(e.kind).Append(" \"").Append(e.text).Append("\" ").Append(F(e.rect)).Append('\n');
        // Only enabled GUITextures on objects active in the hierarchy are listed, after the GUI
        // elements.
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            GUITexture t = o.GetComponent<GUITexture>();
            if (t != null && t.enabled)
                sb.Append("guitexture ").Append(o.name).Append(" inset ").Append(F(t.pixelInset)).Append(" alpha ").Append(F(t.color.a)).Append('\n');
        }
        return sb.ToString();
    }

    static string Show(GameObject o)
    {
        Transform t = o.transform;
        return o.name + (o.activeInHierarchy ? " active" : " inactive") + " position " + F(t.position)
            + " rotation " + F(t.rotation.eulerAngles) + " scale " + F(t.localScale) + "\n";
    }
}
