using UnityEngine;

/// <summary>
/// The camera's intro animation plays only when Animate is on. SceneHelper turns it off when a
/// scene reloads.
/// </summary>
public class CameraAnimationScript : MonoBehaviour {

    public static bool Animate = true;

    void Start() {
        GetComponent<Animator>().enabled = Animate;
    }
}
