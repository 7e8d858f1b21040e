// A stand-in for the Unity engine: components, behaviours and the transform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

    public class Component : Object {

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        internal virtual Component Copy() {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component {

        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour {

        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Runs the routine up to its first yield; the frames resume it after that.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) {
            if (routine.MoveNext()) {
                Engine.coroutines.Add((this, routine));
            }
        }

        public void Invoke(string methodName, float time) {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }
    }

    public class Transform : Component {

        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector2 position { get; set; }

        public Vector2 localScale { get; set; } = new Vector2(1, 1);

        public void SetParent(Transform parent, bool worldPositionStays = true) {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public void Translate(Vector2 translation) {
            position += translation;
        }
    }
}
