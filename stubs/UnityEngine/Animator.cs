// Part of the stand-in for the Unity engine: Animator (records; host-registered animation events).
using System.Collections.Generic;

namespace UnityEngine
{
    /// Records parameters, triggers and played states. Host-registered events (AddEvent): when that trigger is
    /// set or state played, the named message is sent to the animator's object after the delay (scaled time).
    public class Animator : Behaviour
    {
        static readonly List<(string key, string message, float delay)> events = new List<(string, string, float)>();
        static readonly List<(Animator anim, string message, float at)> pending = new List<(Animator, string, float)>();
        static readonly Dictionary<int, string> hashes = new Dictionary<int, string>();
        Dictionary<string, int> integers = new Dictionary<string, int>();

        public float speed { get; set; } = 1f;
        /// Triggers set, in order, for inspection.
        public List<string> Triggers { get; private set; } = new List<string>();
        public string CurrentState { get; private set; }

        public static void AddEvent(string triggerOrState, string message, float delay) => events.Add((triggerOrState, message, delay));

        public static int StringToHash(string name)
        {
            int h = unchecked((int)2166136261);
            foreach (char ch in name) h = unchecked((h ^ ch) * 16777619);
            hashes[h] = name;
            return h;
        }
        static string Name(int id) => hashes.TryGetValue(id, out string n) ? n : id.ToString();

        public void SetTrigger(string name)
        {
            Triggers.Add(name);
            Fire(name);
        }
        public void SetTrigger(int id) => SetTrigger(Name(id));
        public void SetInteger(string name, int value) => integers[name] = value;
        public void Play(string stateName)
        {
            CurrentState = stateName;
            Fire(stateName);
        }
        public void Play(int stateNameHash) => Play(Name(stateNameHash));
        /// Back to the default state: parameters and pending events of this animator are cleared.
        public void Rebind()
        {
            integers.Clear();
            CurrentState = null;
            pending.RemoveAll(p => p.anim == (object)this);
        }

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
                if (p.anim && p.anim.enabled && p.anim.gameObject.activeInHierarchy) p.anim.gameObject.SendMessage(p.message, SendMessageOptions.DontRequireReceiver);
            }
        }

        internal static void ResetEvents() => pending.Clear();

        internal override void OnCloned(Dictionary<object, object> map)
        {
            integers = new Dictionary<string, int>(integers);
            Triggers = new List<string>();
        }
    }
}
