using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh game, booted as the example boots it and standing on
/// the menu, and drives it with the example's commands.</summary>
public abstract class GameTest
{
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Host.Reset();
        Host.Out = log;
        Scenes.Boot();
        Host.Run(0.04f);
    }

    protected string Log { get { return log.ToString(); } }
    protected int Count(string text) { return Regex.Matches(Log, Regex.Escape(text)).Count; }
    protected static int Scene { get { return SceneManager.GetActiveScene().buildIndex; } }
    protected static void Run(params string[] lines) { Commands.Run(lines); }
    protected static GameObject Find(string name) { return Commands.Find(name); }
    protected static T Get<T>(string name) where T : class { return Find(name).GetComponent<T>(); }
    protected static bool Shown(string name) { return Find(name).activeInHierarchy; }
    /// <summary>The coroutines still running on that object's scripts, read from the stand-in
    /// engine.</summary>
    protected static int Running(string name)
    {
        var routines = (IEnumerable)typeof(Host).GetField("routines", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        return routines.Cast<object>().Count(r => ((MonoBehaviour)r.GetType().GetField("owner").GetValue(r)).gameObject == Find(name) && !(bool)r.GetType().GetField("done").GetValue(r));
    }
    protected static AudioSource Channel(int child) { return SoundManager_Script._instance.transform.GetChild(child).GetComponent<AudioSource>(); }

    /// <summary>Loads the gameplay scene on that level, as the menu does.</summary>
    protected static void Play(int level)
    {
        PlayerPrefs.SetInt("unlockLevel", level);
        PlayerPrefs.SetInt("Selected_level", level);
        SceneManager.LoadScene(2);
        Host.Frame();
    }
}
