// Stand-in for the Unity 4 WWW (a real HTTP GET) and the Android Java bridge (a device answering the ANDROID_ID lookup).
using System;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        volatile bool _done;
        public string text { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return _done; } }

        // HTTP_PROXY (or http_proxy) is honoured, read when the request starts.
        public WWW(string url)
        {
            var proxy = Environment.GetEnvironmentVariable("HTTP_PROXY") ?? Environment.GetEnvironmentVariable("http_proxy");
            var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy), Proxy = string.IsNullOrEmpty(proxy) ? null : new WebProxy(proxy) };
            Task.Run(async () =>
            {
                try
                {
                    using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
                    using (var response = await client.GetAsync(url))
                    {
                        text = await response.Content.ReadAsStringAsync();
                        if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception e) { error = e.Message; text = ""; }
                _done = true;
            });
        }
    }

    public class AndroidJavaObject
    {
        readonly string _class;
        /// <summary>
        /// Only the class name is kept, for error messages, and only the members handled below
        /// answer. Unity instead creates the Java object and calls any member through JNI.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args) { _class = className; }

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "getContentResolver") return (T)(object)new AndroidJavaObject("android.content.ContentResolver");
            throw Unknown(methodName);
        }
        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity") return (T)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
            if (fieldName == "ANDROID_ID") return (T)(object)"android_id";
            throw Unknown(fieldName);
        }
        // Settings.Secure.getString(resolver, ANDROID_ID): 16 hex digits derived from this machine's id.
        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (methodName == "getString" && args.Length == 2 && (string)args[1] == "android_id")
                return (T)(object)Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(SystemInfo.deviceUniqueIdentifier))).Substring(0, 16).ToLowerInvariant();
            throw Unknown(methodName);
        }
        Exception Unknown(string member) { return new InvalidOperationException(_class + "." + member + " is not in the device stand-in"); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
