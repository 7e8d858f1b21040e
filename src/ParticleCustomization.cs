using System;
using UnityEngine;

/// <summary>
/// A jetpack effect, the level that unlocks it and that level's rating.
/// </summary>
[Serializable]
public class ParticleCustomization {
    public ParticleSystem _particleSystem;
    public Scene scene;
    public int rating;

    public bool IsSelectable(int minRating) {
        return rating >= minRating;
    }
}
