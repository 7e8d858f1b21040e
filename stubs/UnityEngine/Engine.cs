// A stand-in for the Unity engine: the host's part, the table of scenes, scene loading and one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public static class Engine {

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static AsyncOperation pending;

        /// <summary>
        /// The code that builds each scene, by its name in the build.
        /// </summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        public static string Scene { get; private set; }

        /// <summary>
        /// The live objects, in the order they were made.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        internal static Action Builder(string scene) {
            return Scenes.TryGetValue(scene, out var build) ? build : throw new ArgumentException("Scene '" + scene + "' is not in the build");
        }

        /// <summary>
        /// Destroys the objects of the scene before, except those kept over loads, and builds the new one.
        /// </summary>
        public static void Load(string scene) {
            var build = Builder(scene);
            objects.Where(it => !it.kept).ToList().ForEach(Object.Destroy);
            Scene = scene;
            build();
        }

        /// <summary>
        /// Takes an object out of the scene, as a prefab that Instantiate copies.
        /// </summary>
        public static GameObject Prefab(GameObject gameObject) {
            var hierarchy = gameObject.Hierarchy().ToList();
            objects.RemoveAll(hierarchy.Contains);
            return gameObject;
        }

        /// <summary>
        /// Destroys every object, kept ones too, and drops what is pending.
        /// </summary>
        public static void Reset() {
            objects.ToList().ForEach(Object.Destroy);
            coroutines.Clear();
            invokes.Clear();
            pending = null;
            Scene = null;
        }

        public static void Frame() {
            Time.time += Time.deltaTime;
            Wake();
            foreach (var behaviour in Behaviours().Where(it => it.enabled)) {
                GameObject.Send(behaviour, "Update");
            }
            foreach (var coroutine in coroutines.ToList()) {
                if (coroutine.owner == null || !coroutine.routine.MoveNext()) {
                    coroutines.Remove(coroutine);
                }
            }
            foreach (var invoke in invokes.Where(it => it.due <= Time.time).ToList()) {
                invokes.Remove(invoke);
                GameObject.Send(invoke.owner, invoke.method);
            }
            foreach (var body in objects.SelectMany(it => it.components).OfType<Rigidbody2D>().ToList()) {
                if (body.bodyType == RigidbodyType2D.Dynamic) {
                    body.transform.position += body.velocity * Time.deltaTime;
                }
            }
            if (pending != null && pending.allowSceneActivation) {
                var operation = pending;
                pending = null;
                Load(operation.scene);
                operation.isDone = true;
            }
            Wake();
        }

        /// <summary>
        /// Awake, then Start, for each behaviour not yet started.
        /// </summary>
        private static void Wake() {
            var behaviours = Behaviours();
            foreach (var behaviour in behaviours.Where(it => !it.awoken)) {
                behaviour.awoken = true;
                GameObject.Send(behaviour, "Awake");
            }
            foreach (var behaviour in behaviours.Where(it => !it.started)) {
                behaviour.started = true;
                GameObject.Send(behaviour, "Start");
            }
        }

        private static List<MonoBehaviour> Behaviours() {
            return objects.SelectMany(it => it.components).OfType<MonoBehaviour>().ToList();
        }
    }
}
