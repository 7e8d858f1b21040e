/*
 * Turns off emission on every listed system except the target, compared by reference, and leaves
 * the target's state unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ParticleHelper  {

    public static void DisableUnused(List<ParticleSystem> particleSystems, ParticleSystem targetParticleSystem) {
        foreach(var system in particleSystems.Where(it => it != targetParticleSystem)) {
            system.enableEmission = false;
        }
    }
}
