using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// Plays the game from build index 0, as a player build does, on commands read one a line; what the
/// keyboard, the mouse and the UI's buttons and sliders do in Unity is done here by the commands.
/// </summary>
public static class Program
{
    const string usage = "commands: wait S | press KEY | hold KEY S | click TYPE METHOD N | slider N V | at X Z YAW | tilt PITCH | show [NAME] | quit";

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Console.WriteLine(usage);
        Scenes.Register();
        Engine.Start(0);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try { Command(line); }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine(usage); }
        }
        if (Engine.quit) { Console.WriteLine("The game has quit."); }
    }

    public static void Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                Run(Number(w[1]), null);
                break;
            case "press":
                Run(0, w[1]);
                break;
            case "hold":
                Run(Number(w[2]), w[1]);
                break;
            case "click":
                Click(w[1], w[2], int.Parse(w[3]));
                break;
            case "slider":
                Slider(w[1], Number(w[2]));
                break;
            case "at":
                Move(player =>
                {
                    player.position = new Vector3(Number(w[1]), 0, Number(w[2]));
                    player.eulerAngles = new Vector3(0, Number(w[3]), 0);
                    GameObject.Find("FirstPersonCharacter").transform.position = player.position + Vector3.up * 1.6f;
                });
                break;
            case "tilt":
                Move(player => GameObject.Find("FirstPersonCharacter").transform.localEulerAngles = new Vector3(Number(w[1]), 0, 0));
                break;
            case "show":
                if (w.Length > 1) { Show(w[1]); } else { Show(); }
                break;
            default:
                Console.WriteLine(usage);
                break;
        }
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Runs frames for these seconds (one frame at least); a key is held on all of them, pressed on
    /// the first, and let go on one more frame after.
    /// </summary>
    static void Run(float seconds, string key)
    {
        int frames = Math.Max(1, (int)Math.Round(seconds / Engine.step));
        for (int f = 0; f < frames && !Engine.quit; f++)
        {
            if (key == null) { Engine.Frame(); } else { Engine.Frame(key); }
        }
        if (key != null && !Engine.quit) { Engine.Frame(); }
    }

    /// <summary>
    /// What a UI button does: calls the public method of the first active component of that type.
    /// </summary>
    static void Click(string type, string method, int n)
    {
        Component target = Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
        MethodInfo m = target?.GetType().GetMethod(method);
        if (m == null) { Console.WriteLine("Nothing here does " + type + "." + method + "."); return; }
        m.Invoke(target, new object[] { n });
    }

    /// <summary>
    /// What an options slider does: its value changes, and its On Value Changed call is made.
    /// </summary>
    static void Slider(string n, float v)
    {
        PlayerUI ui = GameObject.FindGameObjectWithTag("Player")?.GetComponent<PlayerUI>();
        if (ui == null) { Console.WriteLine("There are no sliders here."); }
        else if (n == "1") { ui.slider1.value = v; ui.Slider1Changed(v); }
        else { ui.slider2.value = v; ui.Slider2Changed(v); }
    }

    /// <summary>
    /// The first-person controller's part: the player moves and looks only while it is enabled.
    /// </summary>
    static void Move(Action<Transform> move)
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        FirstPersonController fpc = player?.GetComponent<FirstPersonController>();
        if (fpc == null || !fpc.enabled) { Console.WriteLine("The player can't move now."); return; }
        move(player.transform);
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevel + " " + Engine.scenes[Application.loadedLevel].name);
        Console.WriteLine("active: " + string.Join(", ", Engine.objects.Where(o => o.activeSelf)));
        Console.WriteLine("cursor " + Cursor.lockState + ", visible " + Cursor.visible + "; time scale " + Time.timeScale
            + "; volume " + AudioListener.volume + ", paused " + AudioListener.pause + "; quit " + Engine.quit);
        Console.WriteLine("label: " + Engine.label);
    }

    static void Show(string name)
    {
        GameObject o = Engine.objects.FirstOrDefault(g => g.name == name);
        if (o == null) { Console.WriteLine("There is no " + name + "."); return; }
        Console.WriteLine(name + ": active " + o.activeSelf + ", position " + o.transform.position + ", angles " + o.transform.eulerAngles);
        foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Type type = c.GetType();
            var values = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(f => f.DeclaringType != typeof(UnityEngine.Object))
                .Select(f => f.Name + " " + Text(f.GetValue(c)))
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Select(p => p.Name + " " + Text(p.GetValue(c))));
            Console.WriteLine("  " + type.Name + ": " + string.Join(", ", values));
        }
    }

    static string Text(object value)
    {
        if (value is Array items) { return "[" + string.Join(", ", items.Cast<object>()) + "]"; }
        return value == null ? "null" : value.ToString();
    }
}
