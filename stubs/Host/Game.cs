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

    /// <summary>Presses the button at path; returns why it cannot be pressed, or null when it was.</summary>
    public static string Click(string path)
    {
        var go = Find(path);
        var btn = go == null ? null : go.GetComponents<Button>().FirstOrDefault();
        if (btn == null) { return "no button at " + path; }
        if (!go.activeInHierarchy || !btn.enabled || !btn.interactable) { return path + " cannot be pressed"; }
        foreach (var trigger in go.GetComponents<EventTrigger>()) {
            foreach (var e in trigger.triggers.Where(e => e.eventID == EventTriggerType.PointerDown).ToList()) {
                e.callback.Invoke(new BaseEventData());
            }
        }
        btn.onClick.Invoke();
        return null;
    }

    public static string Type(string path, string text)
    {
        var input = Find(path) == null ? null : Find(path).GetComponents<InputField>().FirstOrDefault();
        if (input == null) { return "no input field at " + path; }
        input.text = text;
        return null;
    }

    public static string Slide(string path, float value)
    {
        var slider = Find(path) == null ? null : Find(path).GetComponents<Slider>().FirstOrDefault();
        if (slider == null) { return "no slider at " + path; }
        slider.value = value;
        return null;
    }

    public static string Toggle(string path)
    {
        var toggle = Find(path) == null ? null : Find(path).GetComponents<UnityEngine.UI.Toggle>().FirstOrDefault();
        if (toggle == null) { return "no toggle at " + path; }
        toggle.isOn = !toggle.isOn;
        return null;
    }

    /// <summary>The text shown at path ("" when there is none or it is hidden).</summary>
    public static string Text(string path)
    {
        var go = Find(path);
        var txt = go == null ? null : go.GetComponents<Text>().FirstOrDefault();
        return txt != null && txt.enabled && go.activeInHierarchy ? txt.text : "";
    }

    /// <summary>The screen as text: one line per active Text and per active Button, by path, and one per
    /// object that the scene hid at its start and that is shown now (windows, the loading background).</summary>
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
        foreach (var txt in tr.gameObject.GetComponents<Text>()) {
            if (txt.enabled) { lines.Add(path + ": " + txt.text.Replace("\n", "\\n")); }
        }
        foreach (var btn in tr.gameObject.GetComponents<Button>()) {
            lines.Add(path + (btn.enabled && btn.interactable ? " [button]" : " [button: cannot be pressed]"));
        }
        var children = tr.Cast<Transform>().ToList();
        foreach (var c in children) {
            var same = children.Where(o => o.name == c.name).ToList();
            Collect(c, path + "/" + c.name + (same.Count > 1 ? "[" + same.IndexOf(c) + "]" : ""), lines);
        }
    }

    /// <summary>What the user does when leaving: the behaviours hear OnApplicationQuit.</summary>
    public static void Quit()
    {
        Player.SendToAll("OnApplicationQuit");
    }
}
