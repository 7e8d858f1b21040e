using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the active warnings. On the HUD, its Text shows them one a line.
/// </summary>
public class WarningManager : MonoBehaviour {

    private static readonly SortedSet<Warning> _warnings = new SortedSet<Warning>();

    public static void AddWarning(Warning warning) {
        _warnings.Add(warning);
    }

    public static void RemoveWarning(Warning warning) {
        _warnings.Remove(warning);
    }

    void Update() {
        GetComponent<Text>().text = string.Join("\n", _warnings);
    }
}
