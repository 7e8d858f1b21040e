/*
 * Keeps one music object alive across scene loads. The first instance persists through
 * DontDestroyOnLoad, and any later copy destroys its own GameObject in Awake.
 */
using UnityEngine;

public class MusicManager : Item {

    private static MusicManager instance = null;
    public static MusicManager Instance {
        get { return instance; }
    }

    private void Awake() {
        if (instance != null && instance != this) {
            Destroy(this.gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this.gameObject);
    }
}
