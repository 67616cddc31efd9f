/*
 * Runs one script line per call: it trims the line, skips blank and # lines, splits off the first
 * word as the verb and hands the rest to that verb's handler. Targets of set and click are written
 * "Class.member" and resolved through Scene.scripts and reflection. Problems are printed as
 * "error: ..." lines instead of thrown, so one bad line does not end the script. After every known
 * verb except wait, even one whose handler reported an error, one PlayerLoop frame runs so that
 * the effects land before the next line.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The commands that stand for a player's taps: set, click, press, push, key, wait and # comments.
/// Each command but wait is followed by one frame.
/// </summary>
public static class Commands
{
    public static void Execute(string line)
    {
        line = line.Trim();
        if (line == "" || line.StartsWith("#"))
            return;
        // Only the first space splits, so "click PlayNow.Join a b" gives the verb "click" and rest
        // "PlayNow.Join a b".
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "set": Set(rest); break;
            case "click": Click(rest); break;
            case "press": Press(rest); break;
            case "push": PlayerLoop.Guard(() => App42Push.receivePush(rest)); break;
            case "key": Input.PressKey(rest); break;
            case "wait": PlayerLoop.Run(float.Parse(rest, CultureInfo.InvariantCulture)); return;
            // An unknown verb returns here, so no frame is run for it.
            default: Error("unknown command " + words[0]); return;
        }
        PlayerLoop.RunFrame();
    }

    static void Error(string message) { Console.WriteLine("error: " + message); }

    /// <summary>
    /// The target must have exactly one dot: "A.b.c" or "A" fails, and member is "" whenever the
    /// split does not give two parts.
    /// </summary>
    static bool Find(string target, out MonoBehaviour script, out string member)
    {
        string[] parts = target.Split('.');
        member = parts.Length == 2 ? parts[1] : "";
        if (parts.Length == 2 && Scene.scripts.TryGetValue(parts[0], out script))
            return true;
        Error("unknown class in " + target);
        script = null;
        return false;
    }

    /// <summary>Types into an InputField or Text, sets a Toggle or a Scrollbar value.</summary>
    static void Set(string rest)
    {
        string[] words = rest.Split(' ', 2);
        string value = words.Length > 1 ? words[1] : "";
        if (!Find(words[0], out MonoBehaviour script, out string name))
            return;
        try
        {
            // GetField without binding flags sees only public fields, so a private or missing
            // field yields null and falls to the default case.
            switch (script.GetType().GetField(name)?.GetValue(script))
            {
                case InputField input: input.text = value; break;
                case Text text: text.text = value; break;
                // An empty or non-boolean value makes bool.Parse throw, which the FormatException
                // handler below reports.
                case Toggle toggle: toggle.isOn = bool.Parse(value); break;
                case Scrollbar bar: bar.value = float.Parse(value, CultureInfo.InvariantCulture); break;
                default: Error("unknown field " + words[0]); break;
            }
        }
        catch (FormatException) { Error("bad value " + value); }
    }

    /// <summary>Calls a public method as a button would; a GameObject argument is named, and the last text
    /// argument takes the rest of the line.</summary>
    static void Click(string rest)
    {
        string[] words = rest.Split(' ', 2);
        if (!Find(words[0], out MonoBehaviour script, out string name))
            return;
        string given = words.Length > 1 ? words[1] : "";
        // Overloads of that name are tried in the order GetMethods returns them, and the first
        // whose argument count matches and converts is invoked.
        foreach (MethodInfo method in script.GetType().GetMethods().Where(m => m.Name == name))
        {
            ParameterInfo[] parameters = method.GetParameters();
            // Texture2D parameters take a fresh blank texture rather than a word from the line, so
            // they are not counted.
            int typed = parameters.Count(p => p.ParameterType != typeof(Texture2D));
            // The split is capped at the typed count, so the last value keeps its spaces: with
            // typed 2, "7 hello there" gives "7" and "hello there". With typed 0, any given text
            // is ignored.
            string[] values = typed == 0 ? new string[0] : given.Split(' ', typed, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length != typed)
                continue;
            int next = 0;
            object Arg(Type type)
            {
                if (type == typeof(Texture2D))
                    return new Texture2D(128, 128) { name = "texture" };
                string value = values[next++];
                // A GameObject argument is the last object whose name matches, or null when none
                // does. Other types go through Convert.ChangeType, so "12" becomes an int for an
                // int parameter.
                return type == typeof(GameObject) ? Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).LastOrDefault(g => g.name == value)
                    : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            object[] args;
            try { args = parameters.Select(p => Arg(p.ParameterType)).ToArray(); }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException) { break; }
            PlayerLoop.Guard(() => method.Invoke(script, args));
            return;
        }
        Error("unknown method or arguments " + rest);
    }

    /// <summary>Taps the Button on the GameObject of that name (the newest, where rows share a name).</summary>
    static void Press(string name)
    {
        // When several buttons share the name, the last one found is tapped.
        Button button = Object.FindObjectsOfType<Button>().LastOrDefault(b => b.name == name);
        if (button == null)
            Error("no button named " + name);
        else
            PlayerLoop.Guard(() => button.onClick.Invoke());
    }
}
