// A stand-in for the Unity engine: a video player that plays nothing, for its length in game time.
namespace UnityEngine.Video {

    public class VideoPlayer : Behaviour {

        private readonly float _start = Time.time;

        /// <summary>
        /// The clip's length in seconds, set by the host.
        /// </summary>
        public double length { get; set; }

        public bool isPrepared => Time.time > _start;

        public bool isPlaying => isPrepared && Time.time < _start + length;
    }
}
