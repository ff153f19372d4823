// Part of the stand-in for the Unity engine: ParticleSystem (state only: playing, modules' settings).
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        bool playing, paused;
        float startedAt;
        Color color = Color.white;
        float lifetime = 5f, size = 1f, speed = 5f, length = 5f;
        bool looping = true, emissionEnabled = true;
        int emitted;

        public bool isPlaying => playing && !paused && (looping || Time.time - startedAt < length + lifetime);
        public bool isPaused => paused;
        public bool isStopped => !isPlaying && !paused;
        public bool isEmitting => isPlaying && emissionEnabled;
        public int particleCount => isPlaying ? emitted : 0;
        public float time => playing ? Time.time - startedAt : 0f;
        public float duration => length;
        public Color startColor { get { return color; } set { color = value; } }
        public float startLifetime { get { return lifetime; } set { lifetime = value; } }
        public float startSize { get { return size; } set { size = value; } }
        public float startSpeed { get { return speed; } set { speed = value; } }
        public bool loop { get { return looping; } set { looping = value; } }
        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);

        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            if (!paused) startedAt = Time.time;
            playing = true;
            paused = false;
            if (withChildren) foreach (ParticleSystem c in Children()) c.Play(false);
        }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren)
        {
            playing = paused = false;
            if (withChildren) foreach (ParticleSystem c in Children()) c.Stop(false);
        }
        public void Pause() => Pause(true);
        public void Pause(bool withChildren)
        {
            if (playing) paused = true;
            if (withChildren) foreach (ParticleSystem c in Children()) c.Pause(false);
        }
        public void Clear() => Clear(true);
        public void Clear(bool withChildren)
        {
            emitted = 0;
            if (withChildren) foreach (ParticleSystem c in Children()) c.Clear(false);
        }
        public void Emit(int count) { emitted += count; }
        public void Simulate(float t) { }

        ParticleSystem[] Children()
        {
            ParticleSystem[] all = GetComponentsInChildren<ParticleSystem>(true);
            return System.Array.FindAll(all, p => p != this);
        }

        /// Proxies to the system, as in Unity: setting a field of a copy changes the system.
        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxGradient startColor { get { return ps.color; } set { ps.color = value.color; } }
            public MinMaxCurve startLifetime { get { return ps.lifetime; } set { ps.lifetime = value.constant; } }
            public MinMaxCurve startSize { get { return ps.size; } set { ps.size = value.constant; } }
            public MinMaxCurve startSpeed { get { return ps.speed; } set { ps.speed = value.constant; } }
            public float duration { get { return ps.length; } set { ps.length = value; } }
            public bool loop { get { return ps.looping; } set { ps.looping = value; } }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get { return ps.emissionEnabled; } set { ps.emissionEnabled = value; } }
        }

        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }

        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }
    }

    public class ParticleSystemRenderer : Renderer
    {
        public Mesh mesh { get; set; }
    }
}
