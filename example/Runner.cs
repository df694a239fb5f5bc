// The host's input and screen: runs the game one typed line a frame (or more, with wait:N) and
// tells what changed on screen. Program.cs and the tests both drive the game through it.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Runner
{
    /// <summary>
    /// Whether each object seen by the last Changes call was active in the hierarchy, so that
    /// "+name" and "-name" are printed only when that flips.
    /// </summary>
    Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>();
    /// <summary>
    /// The last printed text of each active Text object, so that unchanged text is not printed
    /// again on later steps.
    /// </summary>
    Dictionary<GameObject, string> texts = new Dictionary<GameObject, string>();
    /// <summary>
    /// Keys tapped on the previous line; a key tapped again gets an extra frame so the game sees it
    /// released and then pressed anew.
    /// </summary>
    List<KeyCode> lastTaps = new List<KeyCode>();

    // Loads the main menu with PlayerPrefs from prefsFile (null: kept in memory only).
    public Runner(string prefsFile)
    {
        Scenes.Register();
        Host.Start(prefsFile);
    }

    /// <summary>
    /// Runs the words of one line in order, then the frames, then reports. Results of look and any
    /// error lines come first, followed by Changes. For example, "LeftShift+ W+ wait:30" holds both
    /// keys down through 30 frames, while "Space" alone presses Space for one frame.
    /// </summary>
    public List<string> Step(string line)
    {
        var output = new List<string>();
        var taps = new List<KeyCode>();
        int frames = 1;
        string[] words = line.Trim().Split(' ');
        for (int i = 0; i < words.Length; i++)
        {
            // Only type: uses rest, and it takes the remaining words as its text.
            string word = words[i], rest = string.Join(" ", words.Skip(i + 1));
            int colon = word.IndexOf(':'), equals = word.IndexOf('=');
            // A verb needs colon > 0, so a word that starts with ':' has no verb. Without a colon,
            // IndexOf gives -1 and arg is the whole word: "wait:5" gives verb "wait" and arg "5".
            string verb = colon > 0 ? word.Substring(0, colon) : "", arg = word.Substring(colon + 1);
            // Doubled spaces leave empty words after Split, and they are skipped here.
            if (word == "") continue;
            else if (word == "quit") Application.Quit();
            else if (verb == "wait") frames = int.Parse(arg);
            else if (verb == "look") output.AddRange(Look(arg));
            else if (verb == "click") Click(arg, output);
            else if (verb == "type")
            {
                // For example, "type:NameField Ann Lee" sets the text to "Ann Lee" and raises
                // onEndEdit. If no such field is on screen, parsing goes on and the following
                // words are read as commands.
                InputField field = Widget<InputField>(arg, output);
                if (field == null) continue;
                field.text = rest;
                Guard(() => field.onEndEdit.Invoke(rest));
                // The rest of the line was used as the text, so parsing stops here.
                break;
            }
            else if (verb == "set") Set(arg.Substring(0, arg.IndexOf('=')), arg.Substring(arg.IndexOf('=') + 1), output);
            else if (verb == "drag") Drag(arg, output);
            else if (equals > 0) Input.SetAxis(word.Substring(0, equals).Replace('_', ' '), float.Parse(word.Substring(equals + 1), CultureInfo.InvariantCulture));
            else if (System.Enum.TryParse(word.TrimEnd('+', '-'), out KeyCode key))
            {
                // A bare key name is a tap. A trailing '+' holds the key down and '-' releases it,
                // and that state lasts until a later word changes it.
                if (!word.EndsWith("+") && !word.EndsWith("-")) taps.Add(key);
                else Input.SetKey(key, word.EndsWith("+"));
            }
            else output.Add("? " + word);
        }
        // A key tapped again on the next line is first seen up for a frame.
        if (taps.Intersect(lastTaps).Any()) Host.Frame();
        // Tapped keys go down before the first frame and are released after it, so a tap lasts
        // exactly one frame whatever wait: is set to.
        taps.ForEach(k => Input.SetKey(k, true));
        lastTaps = taps;
        // The loop stops early once the game has quit.
        for (int f = 0; f < frames && !Host.quit; f++)
        {
            Host.Frame();
            if (f == 0) taps.ForEach(k => Input.SetKey(k, false));
        }
        output.AddRange(Changes());
        return output;
    }

    // What appeared, vanished or changed text since the last call.
    public List<string> Changes()
    {
        var output = new List<string>();
        // Takes a snapshot of Host.Objects, which both loops compare against.
        var now = Host.Objects.ToList();
        // Objects gone since the last call print "-name" only if they were active. ToList is
        // needed because shown is modified inside the loop while Except reads its keys lazily.
        foreach (GameObject go in shown.Keys.Except(now).ToList())
        {
            if (shown[go]) output.Add("-" + go.name);
            shown.Remove(go);
            texts.Remove(go);
        }
        foreach (GameObject go in now)
        {
            // An object with no entry counts as not shown before, so a new active object is
            // reported.
            bool active = go.activeInHierarchy, was = shown.TryGetValue(go, out bool s) && s;
            Text text = go.GetComponent<Text>();
            // An active Text object is reported by its text line (below) instead of "+name". It
            // still prints "-name" when it hides.
            if (active != was && (text == null || !active)) output.Add((active ? "+" : "-") + go.name);
            shown[go] = active;
            if (text == null || !active) continue;
            // Text is printed when the object has just become active or when its text differs from
            // the last one printed.
            if (!was || !texts.TryGetValue(go, out string before) || before != text.text) output.Add(go.name + ": " + text.text);
            texts[go] = text.text;
        }
        return output;
    }

    /// <summary>
    /// Finds the first active object that has a T component and either carries the name itself or
    /// has a first Text in itself or its children that reads the name. A button made by Scenes.Btn
    /// can therefore be found by its label.
    /// </summary>
    static T Widget<T>(string name, List<string> output) where T : Component
    {
        GameObject go = Host.Objects.FirstOrDefault(o => o.activeInHierarchy && o.GetComponent<T>() != null &&
            (o.name == name || o.GetComponentInChildren<Text>()?.text == name));
        if (go == null) output.Add($"no {typeof(T).Name} {name} on screen");
        return go?.GetComponent<T>();
    }

    // A button is found by its name or its label, and clicks only if it is interactable.
    static void Click(string name, List<string> output)
    {
        Button button = Widget<Button>(name, output);
        // A button that is not interactable is reported and is not invoked.
        if (button != null && !button.interactable) output.Add(name + " is not interactable");
        else if (button != null) Guard(button.onClick.Invoke);
    }

    /// <summary>
    /// Finds the object by name only. A dropdown takes a number as an index, or else the text of an
    /// option: "High" on the quality dropdown gives 2, and text that is not an option gives -1. A
    /// toggle is on only for "on" or "true".
    /// </summary>
    static void Set(string name, string value, List<string> output)
    {
        GameObject go = Host.Find(name);
        if (go?.GetComponent<Dropdown>() is Dropdown dropdown)
            Guard(() => dropdown.value = int.TryParse(value, out int index) ? index : dropdown.options.IndexOf(value));
        else if (go?.GetComponent<Slider>() is Slider slider) Guard(() => slider.value = float.Parse(value, CultureInfo.InvariantCulture));
        else if (go?.GetComponent<Toggle>() is Toggle toggle) Guard(() => toggle.isOn = value == "on" || value == "true");
        else output.Add($"no dropdown, slider or toggle {name}");
    }

    // Presses the mouse on the object, drags it by the mouse axes and lets go.
    static void Drag(string name, List<string> output)
    {
        // Drag needs the object to be active; Set does not check this.
        GameObject go = Host.Find(name);
        if (go == null || !go.activeInHierarchy)
        {
            output.Add($"no {name} on screen");
            return;
        }
        // The three messages go in press, drag, release order. Axis words earlier on the same
        // line, such as "Mouse_X=2" (underscores become spaces), are already set when they run.
        foreach (string message in new[] { "OnMouseDown", "OnMouseDrag", "OnMouseUp" }) Host.Send(go, message);
    }

    /// <summary>
    /// Logs an exception thrown by a game handler instead of letting it end the run.
    /// </summary>
    static void Guard(System.Action action)
    {
        try { action(); }
        catch (System.Exception e) { Debug.Log(e); }
    }

    // The object, its place, its components' state and its scripts' public fields.
    public static List<string> Look(string name)
    {
        // The names "Screen" and "PlayerPrefs" are handled before any object lookup.
        if (name == "Screen") return new List<string> { $"Screen: {Screen.currentResolution}, fullscreen {Screen.fullScreen}; quality {QualitySettings.level}" };
        if (name == "PlayerPrefs") return new List<string> { PlayerPrefs.Describe() };
        GameObject go = Host.Find(name);
        if (go == null) return new List<string> { "no " + name };
        var lines = new List<string> { $"{go.name} ({(go.activeInHierarchy ? "active" : "inactive")}, tag {go.tag}): position {go.transform.position}, rotation {go.transform.rotation}" };
        // Transform is skipped because the heading line already gives the position and rotation.
        foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            // Scripts list their public instance fields, except those declared in the engine's own
            // assembly. Other components are printed with their ToString.
            if (!(c is MonoBehaviour)) lines.Add("  " + c);
            else lines.Add("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
                    .Where(f => f.DeclaringType.Assembly != typeof(Object).Assembly).Select(f => f.Name + " = " + Show(f.GetValue(c), 1))));
        }
        return lines;
    }

    /// <summary>
    /// Prints a field value for Look. Components show the name of their GameObject, and a destroyed
    /// Unity object compares equal to null. Strings are tested before IEnumerable so they are not
    /// split into characters. Collection items keep the same depth, while other objects open one
    /// level of public fields: a Dialogue shows as {NpcName = Rex the dog, sentences = [...]}, and
    /// anything deeper shows only its type name.
    /// </summary>
    static string Show(object value, int depth)
    {
        if (value is Object o) return o == null ? "null" : o is Component c ? c.gameObject.name : o.ToString();
        if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsValueType) return value?.ToString() ?? "null";
        if (value is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(v => Show(v, depth))) + "]";
        if (depth == 0) return value.GetType().Name;
        return "{" + string.Join(", ", value.GetType().GetFields().Select(f => f.Name + " = " + Show(f.GetValue(value), depth - 1))) + "}";
    }
}
