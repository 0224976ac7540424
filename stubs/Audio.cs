// Stand-in for Unity's AudioClip and AudioSource, written from the game's callers, not from Unity's source.
// There is no sound device: a source keeps its state, and plays for its clip's length of game time.
namespace UnityEngine {
    public class AudioClip : Object {
        public float length { get; internal set; }
        internal AudioClip() { }
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public float volume = 1;
        public bool mute, loop;
        bool playing;
        double start;

        public void Play() { playing = true; start = Time.now; }
        public void Stop() => playing = false;
        public bool isPlaying => playing && clip != null && (loop || Time.now + 1e-5 < start + clip.length);
    }
}
