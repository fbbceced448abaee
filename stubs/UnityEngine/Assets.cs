// Stand-in for the Unity engine (not rebuilt): materials, sound, GUI text and textures as plain
// values, and WWW downloads made with HttpClient in the background.
using System;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class Material : Object
    {
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Skybox : Component
    {
    }

    /// <summary>No sound is played: Play and Stop log what they were asked.</summary>
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("AudioSource " + name + ": Play");
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("AudioSource " + name + ": Stop");
        }
    }

    public class GUIText : Component
    {
        public string text;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public readonly byte[] bytes;

        internal Texture2D(byte[] bytes)
        {
            this.bytes = bytes;
        }
    }

    public class GUITexture : Component
    {
        public Texture texture;
    }

    /// <summary>
    /// A download that a coroutine waits on by yielding it. Where the environment variable
    /// UNITY_WWW_BASE is set, the address's scheme and host are replaced by it.
    /// </summary>
    public class WWW
    {
        private static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        private volatile bool _done;
        private byte[] _bytes;

        public string error { get; private set; }

        public WWW(string url)
        {
            string baseAddress = Environment.GetEnvironmentVariable("UNITY_WWW_BASE");
            if (!string.IsNullOrEmpty(baseAddress)) url = baseAddress.TrimEnd('/') + new Uri(url).PathAndQuery;
            _client.GetByteArrayAsync(url).ContinueWith(task =>
            {
                if (task.IsFaulted) error = task.Exception.GetBaseException().Message;
                else _bytes = task.Result;
                _done = true;
            });
        }

        public bool isDone { get { return _done; } }

        public string text { get { return _bytes == null ? string.Empty : Encoding.UTF8.GetString(_bytes); } }

        public Texture2D texture { get { return _bytes == null ? null : new Texture2D(_bytes); } }
    }
}
