// Part of the stand-in for the Unity engine: ParticleSystem (state only: playing, main module settings).
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        bool playing;
        float startedAt;
        float length = 5f, lifetime = 5f;
        bool looping = true;

        /// A looping system plays until stopped; otherwise for its duration plus the particles' lifetime.
        public bool isPlaying => playing && (looping || Time.time - startedAt < length + lifetime);
        public bool isStopped => !isPlaying;
        public Color startColor { get; set; } = Color.white;
        public float startLifetime { get { return lifetime; } set { lifetime = value; } }
        public MainModule main => new MainModule(this);

        public void Play()
        {
            playing = true;
            startedAt = Time.time;
        }
        public void Stop() => playing = false;

        /// Proxies to the system, as in Unity: setting a field of a copy changes the system.
        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxGradient startColor { get { return ps.startColor; } set { ps.startColor = value.color; } }
            public float duration { get { return ps.length; } set { ps.length = value; } }
            public bool loop { get { return ps.looping; } set { ps.looping = value; } }
        }

        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }
    }

    public class ParticleSystemRenderer : Renderer { }
}
