/*
 * Stores a single first-play flag in PlayerPrefs for the loading scene; an unset key reads as 0,
 * meaning not played.
 */
using UnityEngine;

public static class PlayedStorage {

    private const string _playedPrefix = "PLAYED:";

    public static bool HasPlayed() {
        return PlayerPrefs.GetInt(_playedPrefix) != 0;
    }

    public static void SetPlayed() {
        PlayerPrefs.SetInt(_playedPrefix, 1);
    }
}
