// A stand-in for the Unity engine: the UI's buttons, images and texts; nothing is drawn.
using System;

namespace UnityEngine.UI {

    public class Button : Behaviour {

        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();

        /// <summary>
        /// Here the Image on the same object; Unity returns the target graphic as an Image.
        /// </summary>
        public Image image => GetComponent<Image>();

        internal override Component Copy() {
            var copy = (Button)base.Copy();
            copy.onClick = new ButtonClickedEvent();
            return copy;
        }

        public class ButtonClickedEvent {

            private Action _listeners;

            public void AddListener(Action call) => _listeners += call;

            public void Invoke() => _listeners?.Invoke();
        }
    }

    public class Image : Behaviour {

        public Sprite sprite { get; set; }
    }

    public class Text : Behaviour {

        public string text { get; set; }
    }
}
