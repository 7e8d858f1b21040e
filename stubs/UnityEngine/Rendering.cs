// A stand-in for the Unity engine: animators, particles, sprites and loaded resources; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

    /// <summary>
    /// Keeps the parameters set on it so they can be read; one clip plays at a time.
    /// </summary>
    public class Animator : Behaviour {

        public Dictionary<string, object> Parameters { get; private set; } = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => Parameters[name] = value;

        public void SetFloat(string name, float value) => Parameters[name] = value;

        public void SetTrigger(string name) => Parameters[name] = true;

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => new AnimatorClipInfo[1];
    }

    public struct AnimatorClipInfo {
    }

    public class ParticleSystem : Component {

        public bool enableEmission { get; set; } = true;

        public EmissionModule emission => new EmissionModule(this);

        public struct EmissionModule {

            private readonly ParticleSystem _system;

            internal EmissionModule(ParticleSystem system) {
                _system = system;
            }

            public bool enabled { get => _system.enableEmission; set => _system.enableEmission = value; }
        }
    }

    public class Sprite : Object {
    }

    public class SpriteRenderer : Component {

        public Sprite sprite { get; set; }
    }

    public static class Resources {

        /// <summary>
        /// A sprite named after the path where Resources/path.png lies beside the program, else null.
        /// </summary>
        public static T Load<T>(string path) where T : Object {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            return File.Exists(file) ? new Sprite { name = path } as T : null;
        }
    }
}
