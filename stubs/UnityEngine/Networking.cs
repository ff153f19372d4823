// Part of the stand-in for the Unity engine: WWW without a network (a request is recorded and ends at once with an error).
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        /// The urls asked for since the last reset.
        public static readonly List<string> Requested = new List<string>();

        static WWW() { Engine.Resetting += Requested.Clear; }

        public WWW(string url) { this.url = url; Requested.Add(url); }
        public string url { get; }
        public string error => "Cannot resolve destination host";
        public string text => "";
        public override bool keepWaiting => false;
    }
}

// Imported only (no members used).
namespace UnityEngine.Networking
{
    public class UnityWebRequest { }
}

// Imported only (no members used).
namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { }
}
