// Stand-in for the Unity engine (UnityEngine): audio, renderers, materials, lights, meshes, textures, text meshes
// and gizmos hold their values and draw or play nothing; WWW makes a real HTTP GET.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get { return false; } }
        public void Play() { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Mesh : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { color = source.color; name = source.name + " (Instance)"; }
        public void SetColor(string propertyName, Color color) { if (propertyName == "_Color") this.color = color; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        [SerializeField] Material shared;
        Material own;
        // like Unity, the renderer's own copy of its material, made on first use
        public Material material
        {
            get { if (Dead(own)) own = shared is null ? new Material() : new Material(shared); return own; }
            set { own = shared = value; }
        }
    }
    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public enum LightShadows { None, Hard }
    public class Light : Behaviour
    {
        public LightShadows shadows;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public int fontSize;
        public Color color = Color.white;
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    // a real GET on a background thread; the environment variable WWW_HOST (host or host:port) replaces the URL's host
    public class WWW
    {
        volatile bool done;
        string _error, _text = "";
        readonly Task task;
        public bool isDone { get { return done; } }
        public string error { get { return done ? _error : null; } }
        // a frame that waits for the download lasts up to its step in real time, as a frame in Unity does
        internal bool Wait(float seconds) { task.Wait(TimeSpan.FromSeconds(seconds)); return done; }

        public WWW(string url)
        {
            string host = Environment.GetEnvironmentVariable("WWW_HOST");
            task = Task.Run(async () =>
            {
                try
                {
                    UriBuilder uri = new UriBuilder(url);
                    if (!string.IsNullOrEmpty(host))
                    {
                        string[] hp = host.Split(':');
                        uri.Host = hp[0];
                        if (hp.Length > 1) uri.Port = int.Parse(hp[1]);
                    }
                    using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                    {
                        HttpResponseMessage response = await client.GetAsync(uri.Uri);
                        _text = await response.Content.ReadAsStringAsync();
                        if (!response.IsSuccessStatusCode) _error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception e) { _error = e.GetBaseException().Message; }
                done = true;
            });
        }
    }
}
