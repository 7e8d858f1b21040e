// A stand-in for the Unity engine: the base of every engine object, and SerializeField.
using System;
using System.Linq;

namespace UnityEngine {

    public class Object {

        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) {
            var aGone = ReferenceEquals(a, null) || a.destroyed;
            var bGone = ReferenceEquals(b, null) || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// A deep copy with fresh components, added to the scene.
        /// </summary>
        public static GameObject Instantiate(GameObject original) {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            foreach (var component in original.components.Where(it => !(it is Transform))) {
                var clone = component.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (var child in original.transform.children) {
                Instantiate(child.gameObject).transform.SetParent(copy.transform);
            }
            return copy;
        }

        public static void Destroy(Object target) {
            if (target is GameObject gameObject) {
                gameObject.transform.SetParent(null);
                foreach (var it in gameObject.Hierarchy().ToList()) {
                    it.destroyed = true;
                    it.components.ForEach(component => component.destroyed = true);
                    Engine.objects.Remove(it);
                }
            } else if (target is Component component) {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        /// <summary>
        /// Keeps the object and its children over the next scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) {
            foreach (var it in ((GameObject)target).Hierarchy()) {
                it.kept = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object {
            return Engine.objects.SelectMany(it => it.components).OfType<T>().FirstOrDefault();
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }
}
