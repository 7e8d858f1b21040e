/*
 * Persists the equipped jetpack particles in PlayerPrefs as a scene name. It resolves that name to
 * the particle system whose GameObject has the same name, and falls back to LEVEL1 when nothing is
 * stored.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CustomizationStorage {

    private const string JETPACK_PARTICLES = "PARTICLES";

    public static void SetParticles(Scene scene) {
        PlayerPrefs.SetString(JETPACK_PARTICLES, scene.AsString());
    }

    public static ParticleSystem GetCurrentParticleSystem(List<ParticleSystem> particleSystems) {
        // LINQ First throws if no system in the list has the stored name.
        return particleSystems.First(it => it.name == GetSelectedParticles());
    }

    public static string GetSelectedParticles() {
        return PlayerPrefs.GetString(JETPACK_PARTICLES, Scene.LEVEL1.AsString());
    }
}
