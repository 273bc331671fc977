using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example program does: its scene builders and its commands.
/// </summary>
static class Game
{
    /// <summary>
    /// A new run from the intro, which makes the keeper, then the scene with this build index.
    /// </summary>
    public static void Begin(int index)
    {
        // The scripts' static fields outlive a run, as they outlive a scene in Unity.
        MenuUI.quit = false;
        PlayerUI.pause = PlayerUI.options = PlayerUI.spoton = false;
        Scenes.Register();
        Engine.Start(0);
        if (index > 0) { Application.LoadLevel(index); Engine.Frame(); }
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) { Program.Command(command); }
    }

    public static GameObject Get(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name);
    }

    public static T Get<T>(string name)
    {
        return Get(name).GetComponent<T>();
    }
}
