// The host's input: typed commands stand in for taps, keys and trigger contacts, and show and
// prefs print what the screen and the saved data hold.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    public static void Run(params string[] lines)
    {
        foreach (var line in lines) Run(line);
    }

    public static void Run(string line)
    {
        Host.Print("> " + line);
        // Text from the first # on is dropped, then the rest is split on spaces with empty entries
        // removed; a blank or comment-only line gives no words and returns here.
        var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // Missing words, bad numbers or key names and unknown objects all throw. The catch prints
        // the message, so one bad line never ends the input loop.
        try
        {
            switch (words[0])
            {
                // Words after the method name are joined back with single spaces into one
                // argument, so "click T M a  b" passes "a b". A line of three words calls the
                // method with no argument.
                case "click": Click(words[1], words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null); break;
                case "slide": Find(words[1]).GetComponent<Slider>().value = Number(words[2]); break;
                case "key": Host.PressKey(Enum.Parse<KeyCode>(words[1])); Host.Frame(); break;
                case "wait": Host.Run(Number(words[1])); break;
                case "enter": Host.Enter(Find(words[1]), Find(words[2])); break;
                case "exit": Host.Exit(Find(words[1]), Find(words[2])); break;
                case "show":
                    if (words.Length == 1) Host.Print(string.Join(", ", Host.Objects().Where(g => g.activeInHierarchy).Select(g => g.name)));
                    else Show(Find(words[1]), "");
                    break;
                case "prefs": foreach (var p in Host.SavedPrefs) Host.Print(p.Key + " = " + p.Value); break;
                default: Host.Print("unknown command; use click, slide, key, wait, enter, exit, show or prefs"); break;
            }
        }
        catch (Exception e)
        {
            Host.Print("can't do that: " + e.Message);
        }
    }

    /// <summary>The object with that name (or parent/child path), preferring one that is shown,
    /// then one whose parent is shown, then the first in the scene.</summary>
    public static GameObject Find(string path)
    {
        var names = path.Split('/');
        var found = Host.Objects().Where(g => g.name == names[0]).OrderByDescending(Rank).FirstOrDefault();
        // Later segments search only the current match's direct children and take the first child
        // of that name. One miss leaves found null through to the end.
        foreach (var name in names.Skip(1))
            found = found == null ? null : Enumerable.Range(0, found.transform.childCount).Select(i => found.transform.GetChild(i).gameObject).FirstOrDefault(g => g.name == name);
        return found ?? throw new ArgumentException("no object named " + path);
    }

    /// <summary>
    /// Rank is 2 when the object is shown, 1 when it is a root or its parent is shown, and 0
    /// otherwise. OrderByDescending is stable, so ties keep Host.Objects() order.
    /// </summary>
    static int Rank(GameObject g)
    {
        var parent = g.transform.parent;
        return g.activeInHierarchy ? 2 : parent == null || parent.gameObject.activeInHierarchy ? 1 : 0;
    }

    /// <summary>Calls a public method on the first active component of that type, as a UI button
    /// does, and prints what it returns. A button never answers for the billing store nor sets the
    /// coin balance.</summary>
    static void Click(string type, string method, string arg)
    {
        // Any method named on IGSSInAppPurchases is refused whatever the type, and so is
        // MyStoreHandler.setTotalCoins.
        if (typeof(IGSSInAppPurchases).GetMethod(method) != null || (type == "MyStoreHandler" && method == "setTotalCoins"))
            throw new ArgumentException(method + " is the store's to call (its billing answers and coin balance); purchases go only through the billing stand-in");
        var script = Host.Objects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null)
            ?? throw new ArgumentException("no active " + type);
        // Overloads are told apart only by parameter count: zero without an argument and one with
        // it. The first match wins.
        var m = script.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1))
            ?? throw new ArgumentException(type + " has no public " + method + (arg == null ? " without" : " with one") + " argument");
        var args = arg == null ? null : new[] { Argument(arg, m.GetParameters()[0].ParameterType) };
        try
        {
            var result = m.Invoke(script, args);
            if (m.ReturnType != typeof(void)) Host.Print("= " + result);
        }
        catch (TargetInvocationException e)
        {
            // Errors raised inside the method arrive wrapped, and the inner exception goes to
            // Host.Report. A failed argument conversion happens before Invoke, so it reaches Run's
            // catch instead.
            Host.Report(e.InnerException);
        }
    }

    /// <summary>
    /// With the invariant culture, "0.5" reads the same on any machine; "abc" for an int parameter
    /// throws FormatException.
    /// </summary>
    static object Argument(string arg, Type type)
    {
        if (type == typeof(GameObject)) return Find(arg);
        return type == typeof(string) ? arg : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Show(GameObject g, string indent)
    {
        var parts = g.GetComponents<Component>().Where(c => !(c is Transform) || c.transform.position != Vector3.zero);
        // "(inactive)" follows activeSelf, so a child that is switched on under a hidden parent is
        // unmarked. Transforms print only when their position is off the origin.
        Host.Print(indent + g.name + (g.activeSelf ? "" : " (inactive)") + (g.tag == "Untagged" ? "" : " [" + g.tag + "]")
            + string.Concat(parts.Select(p => " | " + p)));
        for (int i = 0; i < g.transform.childCount; i++) Show(g.transform.GetChild(i).gameObject, indent + "  ");
    }
}
