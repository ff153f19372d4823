// Part of the stand-in for the Unity engine: Animator and legacy Animation (records; host-registered events).
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    /// Records parameters and played states. Host-registered events (AddEvent): when that trigger is set or
    /// state played, the named message is sent to the animator's object after the delay (scaled time).
    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        static readonly List<(string key, string message, float delay)> events = new List<(string, string, float)>();
        static readonly List<(Animator anim, string message, float at)> pending = new List<(Animator, string, float)>();

        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public bool applyRootMotion { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        /// Triggers set (in order) and states played, for inspection.
        public List<string> Triggers { get; private set; } = new List<string>();
        public string CurrentState { get; private set; }

        public static void AddEvent(string triggerOrState, string message, float delay) => events.Add((triggerOrState, message, delay));

        public void SetTrigger(string name) { parameters[name] = true; Triggers.Add(name); Fire(name); }
        public void SetTrigger(int id) => SetTrigger(Name(id));
        public void ResetTrigger(string name) => parameters.Remove(name);
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetBool(int id, bool value) => SetBool(Name(id), value);
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
        public bool GetBool(int id) => GetBool(Name(id));
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetInteger(int id, int value) => SetInteger(Name(id), value);
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetFloat(int id, float value) => SetFloat(Name(id), value);
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
        public void Play(string stateName) => Play(stateName, -1, 0f);
        public void Play(string stateName, int layer) => Play(stateName, layer, 0f);
        public void Play(string stateName, int layer, float normalizedTime) { CurrentState = stateName; Fire(stateName); }
        public void Play(int stateNameHash) => Play(Name(stateNameHash));
        public void Rebind() { parameters.Clear(); CurrentState = null; }

        public static int StringToHash(string name)
        {
            int h = name.GetHashCode();
            hashes[h] = name;
            return h;
        }
        static readonly Dictionary<int, string> hashes = new Dictionary<int, string>();
        static string Name(int id) => hashes.TryGetValue(id, out string n) ? n : id.ToString();

        void Fire(string key)
        {
            foreach (var e in events) if (e.key == key) pending.Add((this, e.message, Time.time + e.delay));
        }

        internal static void StepEvents()
        {
            foreach (var p in pending.ToArray())
            {
                if (p.at > Time.time) continue;
                pending.Remove(p);
                if (p.anim && p.anim.gameObject.activeInHierarchy) p.anim.gameObject.SendMessage(p.message, SendMessageOptions.DontRequireReceiver);
            }
        }

        internal static void ResetEvents() => pending.Clear();

        internal override void OnCloned(Dictionary<object, object> map)
        {
            parameters = new Dictionary<string, object>(parameters);
            Triggers = new List<string>();
        }
    }

    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
    }

    /// Legacy Animation: records what was played.
    public class Animation : Behaviour
    {
        public AnimationClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public string LastPlayed { get; private set; }
        public bool Play() { isPlaying = true; LastPlayed = clip?.name; return true; }
        public bool Play(string animation) { isPlaying = true; LastPlayed = animation; return true; }
        public void Stop() => isPlaying = false;
    }
}
