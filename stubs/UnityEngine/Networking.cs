// Part of the stand-in for the Unity engine: WWW and UnityWebRequest without a network (requests end with an error).
namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        public WWW(string url) { this.url = url; }
        public string url { get; }
        public bool isDone => true;
        public string error => "Cannot resolve destination host";
        public string text => "";
        public byte[] bytes => new byte[0];
        public override bool keepWaiting => false;
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public string url { get; }
        public string method { get; }
        public bool isDone { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError => error != null;
        public bool isHttpError => false;
        public long responseCode => 0;
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET");
        public static UnityWebRequest Post(string uri, string postData) => new UnityWebRequest(uri, "POST");
        public AsyncOperation SendWebRequest()
        {
            isDone = true;
            error = "Cannot resolve destination host";
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }
    }

    public class DownloadHandler
    {
        public string text => "";
        public byte[] data => new byte[0];
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// Imported only (no members used).
    public interface ILocalUser { }
}
