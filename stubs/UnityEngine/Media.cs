// Stand-in for the Unity engine's sound, animation, art and UI types (AudioSource, Animator, Texture2D,
// UI Image and Text) and its Android bridge. No audio, renderer or device: a sound, a share request
// or a page to open is printed as a line, and Animator keeps what it is given.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Host.Log("[sound] " + (clip != null ? clip.name : name));
        }

        public void Stop() { isPlaying = false; }

        internal override void OnEnabled() { if (playOnAwake) Play(); }
    }

    /// <summary>Keeps the parameters it is given; it has no clips, so animation events come from the host.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();

        public void SetTrigger(string name) { parameters[name] = true; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetLayerWeight(int layer, float weight) { weights[layer] = weight; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public float GetLayerWeight(int layer) { return weights.TryGetValue(layer, out float w) ? w : 0; }
    }

    public class ParticleSystem : Component { }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(string name) { this.name = name; }
        /// <summary>Blank placeholder art: there are no pixels to encode.</summary>
        public byte[] EncodeToPNG() { return new byte[0]; }
    }

    public class Sprite : Object { }

    /// <summary>A Java class on the device: the stand-in only remembers what it was asked to do.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className + Args(args); }

        static string Args(object[] args) { return args.Length == 0 ? "" : "(" + string.Join(", ", args.Select(a => a ?? "null")) + ")"; }

        /// <summary>A call with no result is what reaches the device: it is printed.</summary>
        public void Call(string method, params object[] args) { Host.Log("[android] " + this + "." + method + Args(args)); }

        public T Call<T>(string method, params object[] args)
        {
            calls.Add(method + Args(args));
            return this is T self ? self : default(T);
        }

        public T GetStatic<T>(string field)
        {
            object value = typeof(T) == typeof(string) ? (object)field : new AndroidJavaObject(className + "." + field);
            return (T)value;
        }

        public T CallStatic<T>(string method, params object[] args) { return (T)(object)new AndroidJavaObject(className + "." + method + Args(args)); }

        public override string ToString() { return className + (calls.Count == 0 ? "" : "{" + string.Join(", ", calls) + "}"); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
