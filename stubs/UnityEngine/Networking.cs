// Part of the stand-in for the Unity engine: WWW without a network (a request ends at once with an error).
namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        public WWW(string url) { this.url = url; }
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
