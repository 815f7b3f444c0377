// Stand-in for the Unity player (not Unity itself): starts the game at the Loading scene, runs frames,
// finds objects by the paths the scripts name, presses buttons as a finger does and reads the screen
// as text. The console program (Program.cs) and the tests both drive the game through this class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Game
{
    public const float FrameTime = 1f / 30f;

    /// <summary>Starts the game with its saves in dataPath (null: the player's default folder).</summary>
    public static void Start(string dataPath)
    {
        if (dataPath != null) { Application.persistentDataPath = dataPath; }
        PlayerPrefs.Reload();
        Player.SceneBuilder = Scenes.Build;
        Player.LoadScene("Loading");
    }

    /// <summary>Runs the game for the given game seconds without waiting in real time.</summary>
    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds - FrameTime / 2; t += FrameTime) { Player.Frame(FrameTime); }
    }

    /// <summary>Runs frames until the condition holds or the seconds are used up; true when it held.</summary>
    public static bool RunUntil(Func<bool> condition, float seconds)
    {
        for (float t = 0; t < seconds; t += FrameTime) {
            if (condition()) { return true; }
            Player.Frame(FrameTime);
        }
        return condition();
    }

    /// <summary>The object at a path from a root, or null. Where siblings share a name, NAME[n] picks the n-th,
    /// and NAME alone the last one, drawn on top of the others (the one a finger reaches).</summary>
    public static GameObject Find(string path)
    {
        IEnumerable<Transform> level = Player.RootObjects.Select(g => g.transform);
        Transform found = null;
        foreach (Match m in Regex.Matches(path, @"([^/\[]+(?:\([^)]*\))?[^/\[]*)(?:\[(\d+)\])?")) {
            var same = level.Where(t => t.name == m.Groups[1].Value).ToList();
            int n = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : same.Count - 1;
            if (n < 0 || n >= same.Count) { return null; }
            found = same[n];
            level = found.Cast<Transform>();
        }
        return found == null ? null : found.gameObject;
    }

    /// <summary>The control of type T at path when a finger can reach it; else null, and said tells why.</summary>
    static T Pressable<T>(string path, string what, out string said) where T : Selectable
    {
        var go = Find(path);
        var control = go == null ? null : go.GetComponents<T>().FirstOrDefault();
        said = control == null ? "no " + what + " at " + path
            : !go.activeInHierarchy || !control.enabled || !control.interactable ? path + " cannot be pressed" : null;
        return said == null ? control : null;
    }

    /// <summary>Presses the button at path; returns why it cannot be pressed, or null when it was.</summary>
    public static string Click(string path)
    {
        string said;
        var btn = Pressable<Button>(path, "button", out said);
        if (btn == null) { return said; }
        foreach (var trigger in btn.gameObject.GetComponents<EventTrigger>()) {
            foreach (var e in trigger.triggers.Where(e => e.eventID == EventTriggerType.PointerDown).ToList()) {
                e.callback.Invoke(new BaseEventData());
            }
        }
        btn.onClick.Invoke();
        return null;
    }

    public static string Type(string path, string text)
    {
        string said;
        var input = Pressable<InputField>(path, "input field", out said);
        if (input != null) { input.text = text; }
        return said;
    }

    public static string Slide(string path, float value)
    {
        string said;
        var slider = Pressable<Slider>(path, "slider", out said);
        if (slider != null) { slider.value = value; }
        return said;
    }

    public static string Toggle(string path)
    {
        string said;
        var toggle = Pressable<UnityEngine.UI.Toggle>(path, "toggle", out said);
        if (toggle != null) { toggle.isOn = !toggle.isOn; }
        return said;
    }

    /// <summary>The text shown at path ("" when there is none or it is hidden).</summary>
    public static string Text(string path)
    {
        var go = Find(path);
        var txt = go == null ? null : go.GetComponents<Text>().FirstOrDefault();
        return txt != null && txt.enabled && go.activeInHierarchy ? txt.text : "";
    }

    /// <summary>The screen as text: one line per active Text, Button, Toggle and Slider, by path, one per active
    /// copy of a prefab that shows none of these (effects such as a miss), and one per object that the scene hid at
    /// its start and that is shown now (windows, marks, the loading background).</summary>
    public static List<string> Screen()
    {
        var lines = new List<string>();
        foreach (var root in Player.RootObjects) { Collect(root.transform, root.name, lines); }
        foreach (var path in Scenes.Hidden(Player.SceneName)) {
            var go = Find(path);
            if (go != null && go.activeInHierarchy) { lines.Add(path + " (shown)"); }
        }
        return lines;
    }

    static void Collect(Transform tr, string path, List<string> lines)
    {
        if (!tr.gameObject.activeSelf) { return; }
        int at = lines.Count;
        foreach (var txt in tr.gameObject.GetComponents<Text>()) {
            if (txt.enabled) { lines.Add(path + ": " + txt.text.Replace("\n", "\\n")); }
        }
        foreach (var btn in tr.gameObject.GetComponents<Button>()) {
            lines.Add(path + (btn.enabled && btn.interactable ? " [button]" : " [button: cannot be pressed]"));
        }
        foreach (var toggle in tr.gameObject.GetComponents<UnityEngine.UI.Toggle>()) {
            lines.Add(path + " [toggle: " + (toggle.isOn ? "on" : "off") + "]");
        }
        foreach (var slider in tr.gameObject.GetComponents<Slider>()) {
            lines.Add(path + " [slider: " + slider.value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]");
        }
        var children = tr.Cast<Transform>().ToList();
        foreach (var c in children) {
            var same = children.Where(o => o.name == c.name).ToList();
            Collect(c, path + "/" + c.name + (same.Count > 1 ? "[" + same.IndexOf(c) + "]" : ""), lines);
        }
        if (lines.Count == at && tr.name.EndsWith("(Clone)")) { lines.Add(path + " (shown)"); }
    }

    /// <summary>The user leaves the app without quitting (true) or comes back to it (false): the behaviours
    /// hear OnApplicationPause.</summary>
    public static void Pause(bool paused)
    {
        Player.SendToAll("OnApplicationPause", paused);
    }

    /// <summary>What the user does when leaving: the behaviours hear OnApplicationQuit.</summary>
    public static void Quit()
    {
        Player.SendToAll("OnApplicationQuit");
    }
}
