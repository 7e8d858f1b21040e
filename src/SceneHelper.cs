/*
 * Central scene switching. Every load first refills the static fuel amount to its maximum. The
 * Scene overloads without a current scene set CameraAnimationScript.Animate to true. The overloads
 * taking a current scene set it to false only when reloading that same scene, and otherwise leave
 * it as it was. The string overloads never touch the flag.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SceneHelper {
    public static void ChangeScene(Scene scene, Scene currentScene) {
        if (scene == currentScene) {
            CameraAnimationScript.Animate = false;
        }
        ChangeScene(scene.AsString());
    }

    public static void ChangeScene(Scene scene) {
        CameraAnimationScript.Animate = true;
        ChangeScene(scene.AsString());
    }

    /// <summary>
    /// Returns the operation so the caller can hold activation, as LoadingScene does.
    /// </summary>
    public static AsyncOperation ChangeSceneAsync(Scene scene, Scene currentScene) {
        if (scene == currentScene) {
            CameraAnimationScript.Animate = false;
        }
        return ChangeSceneAsync(scene.AsString());
    }

    public static AsyncOperation ChangeSceneAsync(Scene scene) {
        CameraAnimationScript.Animate = true;
        return ChangeSceneAsync(scene.AsString());
    }

    public static AsyncOperation ChangeSceneAsync(string scene)
    {
        ResetFuelLevel();
        return SceneManager.LoadSceneAsync(scene);
    }

    public static void ChangeScene(string scene)
    {
        ResetFuelLevel();
        SceneManager.LoadScene(scene);
    }

    private static void ResetFuelLevel() {
        // A temporary FuelLevel is created only to read its default MaxAmount into the shared
        // static Amount.
        FuelLevel.Amount = new FuelLevel().MaxAmount;
    }
}
