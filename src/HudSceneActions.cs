using UnityEngine;

/// <summary>
/// The HUD of a level, holding the level's scene.
/// </summary>
public class HudSceneActions : MonoBehaviour {
    public Scene Scene;
}
