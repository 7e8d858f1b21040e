using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no scene, no stored preferences and god mode off, and plays the example's
/// scenes through its commands.
/// </summary>
public abstract class GameTest {

    protected GameTest() {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        GodMode.GodModeEnabled = false;
        Scenes.Register();
    }

    protected static void Run(params string[] commands) {
        foreach (var command in commands) {
            Program.Run(command);
        }
    }

    protected static T[] All<T>(string name) {
        return Engine.Objects.Where(it => it.name == name).SelectMany(it => it.GetComponentsInChildren<T>()).ToArray();
    }
}
