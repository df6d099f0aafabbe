// The host's input and output: runs frames, holds keys, clicks drawn buttons, taps the screen, makes
// the calls a level's own scripts make, and prints what was drawn and what is in the scene.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Runner
{
    public static TextWriter Out = Console.Out;

    public static void Start(string scene)
    {
        Scenes.Register();
        Engine.Output = Out;
        Engine.Reset();
        Engine.LoadScene(scene);
    }

    // Reads commands until the end of input or until the game quits.
    public static void Run(TextReader input)
    {
        string line;
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null) Execute(line);
    }

    public static void Execute(string line)
    {
        string[] p = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0) return;
        switch (p[0])
        {
            case "frames": Frames(Count(p, 1)); break;
            case "key": if (p.Length > 1) Key(p[1], Count(p, 2)); break;
            case "click": Click(line.Trim().Substring(5).Trim()); break;
            case "tap": if (p.Length > 2) Tap(Number(p[1]), Number(p[2]), Count(p, 3)); break;
            case "show": Show(); break;
            case "world": World(); break;
            case "send": if (p.Length > 2) Send(p[1], p[2], p[3..]); break;
            default: Out.WriteLine("commands: frames N | key NAME[+NAME...] [N] | click TEXT | tap X Y [N] | show | world | send NAME METHOD [VALUE ...]"); break;
        }
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame();
    }

    // Holds the keys, names joined by '+', together for N frames.
    public static void Key(string names, int frames = 1)
    {
        string[] each = names.Split('+');
        KeyCode[] keys = Array.ConvertAll(each, Input.Parse);
        int none = Array.IndexOf(keys, KeyCode.None);
        if (none >= 0) { Out.WriteLine("no key " + each[none]); return; }
        foreach (KeyCode key in keys) Input.SetKey(key, true);
        Frames(frames);
        foreach (KeyCode key in keys) Input.SetKey(key, false);
    }

    // Clicks, in the next frame, the button the last frame drew with that text.
    public static bool Click(string text)
    {
        foreach (GUIDraw d in GUI.LastFrame)
            if (d.Kind == "button" && d.Text == text)
            {
                GUI.Click(d.Rect.center);
                Frames(1);
                return true;
            }
        Out.WriteLine("no button \"" + text + "\"");
        return false;
    }

    // A touch at X,Y (GUI coordinates, top left) held for N frames; it ends on the last, where it
    // also acts as a click on the GUI.
    public static void Tap(float x, float y, int frames = 1)
    {
        for (int i = 0; i < frames && !Engine.QuitRequested; i++)
        {
            bool last = i == frames - 1;
            Input.touches.Clear();
            Input.touches.Add(new Touch { position = new Vector2(x, Screen.height - y), phase = last ? TouchPhase.Ended : i == 0 ? TouchPhase.Began : TouchPhase.Stationary });
            if (last) GUI.Click(new Vector2(x, y));
            Engine.Frame();
        }
        Input.touches.Clear();
    }

    // On the active object NAME, calls the public method METHOD (instance or static) of each script
    // that has one with that many parameters, the values converted to the parameter types.
    public static void Send(string name, string method, string[] values)
    {
        GameObject g = GameObject.Find(name);
        if (g == null) { Out.WriteLine("no object " + name); return; }
        bool found = false;
        foreach (Component c in g.GetComponents(typeof(MonoBehaviour)))
            foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name != method || ps.Length != values.Length) continue;
                found = true;
                try
                {
                    object[] args = new object[ps.Length];
                    for (int i = 0; i < ps.Length; i++) args[i] = Convert.ChangeType(values[i], ps[i].ParameterType, CultureInfo.InvariantCulture);
                    m.Invoke(m.IsStatic ? null : c, args);
                }
                catch (Exception e) { Out.WriteLine("[error] " + (e.InnerException ?? e).Message); }
                break;
            }
        if (!found) Out.WriteLine("no method " + method + " on " + name);
    }

    public static void Show()
    {
        foreach (GUIDraw d in GUI.LastFrame)
            Out.WriteLine(d.Kind + " " + (d.Kind == "texture" ? d.Text : "\"" + d.Text + "\"") + " " + d.Rect);
    }

    public static void World()
    {
        foreach (GameObject g in Engine.Scene())
            if (g.activeInHierarchy) Out.WriteLine(g.name + " [" + g.tag + "] " + g.transform.position);
    }

    static int Count(string[] p, int i)
    {
        return p.Length > i && int.TryParse(p[i], out int n) ? n : 1;
    }

    static float Number(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }
}
