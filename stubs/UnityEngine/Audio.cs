// Part of the stand-in for the Unity engine: audio (state only: what was asked to play).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        float startedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        /// The last clip passed to PlayOneShot.
        public AudioClip lastOneShot { get; private set; }

        /// Playing until the clip's length has passed (unscaled), or while looping.
        public bool isPlaying => playing && clip != null && (loop || Time.unscaledTime - startedAt < clip.length);

        public void Play()
        {
            playing = true;
            startedAt = Time.unscaledTime;
        }
        public void Stop() => playing = false;
        public void PlayOneShot(AudioClip c) => lastOneShot = c;
    }
}
