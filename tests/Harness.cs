// Each test starts the game fresh in this process: the game's statics back at their first values,
// PlayerPrefs in a file of its own, and the scene built by the example's builders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Harness
{
    static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

    static Harness()
    {
        foreach (Type t in typeof(UMHar).Assembly.GetTypes())
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) firstValues[f] = Copy(f.GetValue(null));
    }

    static object Copy(object v) { return v is Array a ? a.Clone() : v; }

    // Back to a first run: statics, time, input, PlayerPrefs (kept or cleared), then the scene.
    public static void Start(string scene, bool keepPrefs = false)
    {
        foreach (KeyValuePair<FieldInfo, object> p in firstValues) p.Key.SetValue(null, Copy(p.Value));
        Screen.width = 1280;
        Screen.height = 720;
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".prefs");
        if (!keepPrefs) PlayerPrefs.DeleteAll();
        Runner.Out = TextWriter.Null;
        Runner.Start(scene);
    }

    public static bool Drawn(string kind, string text)
    {
        return GUI.LastFrame.Exists(d => d.Kind == kind && d.Text == text);
    }
}
