// Stand-in for the Unity engine, not Unity: cameras, colliders and raycasts, renderers and textures,
// audio and the animator, holding only the members the game's scripts call. No geometry, sound or
// picture is produced; a raycast hits the collider that the host put under the pointer.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
        public RenderTexture targetTexture { get; set; }
        public static Camera main => Host.MainCamera();
        public void Render() { }
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(ScreenToWorldPoint(pos), transform.forward);
        /// <summary>A plain mapping, 100 pixels to a unit around the camera, and its inverse below.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3((p.x - Screen.width / 2f) / 100f, (p.y - Screen.height / 2f) / 100f, p.z);
        public Vector3 WorldToScreenPoint(Vector3 w) { var d = w - transform.position; return new Vector3(d.x * 100f + Screen.width / 2f, d.y * 100f + Screen.height / 2f, d.z); }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3((screenPoint.x - Screen.width / 2f) / 100f, (screenPoint.y - Screen.height / 2f) / 100f, 0);
            return true;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, Mathf.Infinity);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            var c = Host.pointerTarget;
            hitInfo = default;
            if (c == null || !c.enabled || !c.gameObject.activeInHierarchy) return false;
            hitInfo = new RaycastHit { collider = c, point = Host.pointerPoint ?? c.transform.position };
            return true;
        }
    }

    public class Material : Object { public Texture mainTexture { get; set; } }
    public class Renderer : Component
    {
        Material mat;
        public Material material { get => mat ?? (mat = new Material()); set => mat = value; }
    }
    public class SkinnedMeshRenderer : Renderer { }

    public class Texture : Object
    {
        public virtual int width { get; protected set; } = 100;
        public virtual int height { get; protected set; } = 100;
    }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public enum TextureFormat { RGB24 }

    public class RenderTexture : Texture
    {
        public int depth { get; set; }
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
    }

    /// <summary>A capture gives a blank image; EncodeToPNG writes a valid PNG of the pixels.</summary>
    public class Texture2D : Texture
    {
        readonly byte[] rgb;
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; rgb = new byte[width * height * 3]; }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = 0; y < height; y++) { raw.WriteByte(0); raw.Write(rgb, y * width * 3, width * 3); }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var ihdr = new byte[13];
            BE(ihdr, 0, (uint)width); BE(ihdr, 4, (uint)height); ihdr[8] = 8; ihdr[9] = 2;
            Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static void BE(byte[] b, int o, uint v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8]; BE(head, 0, (uint)data.Length);
            var t = System.Text.Encoding.ASCII.GetBytes(type); Array.Copy(t, 0, head, 4, 4);
            s.Write(head); s.Write(data);
            var crc = new byte[4]; BE(crc, 0, Crc(t.Concat(data).ToArray())); s.Write(crc);
        }
        static uint Crc(byte[] data)
        {
            uint c = 0xFFFFFFFF;
            foreach (var b in data) { c ^= b; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
            return c ^ 0xFFFFFFFF;
        }
    }

    /// <summary>Keeps clip, loop, volume and a playing flag; no sound is produced.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class CanvasGroup : Behaviour
    {
        float a = 1;
        public float alpha { get => a; set => a = Mathf.Clamp01(value); }
    }

    /// <summary>
    /// The clips are asset data: Play makes the named state current for one second, then the
    /// default state returns, or the looping state that the host's table puts after it (Next), which
    /// stays until the next Play. The default state, and any state named with "idle", answers for any
    /// name or tag containing "idle". No animation events are invented.
    /// </summary>
    public class Animator : Behaviour
    {
        string state;
        float started;
        bool looping;
        internal readonly System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
        /// <summary>The state machine's data: the looping state a clip's end leads to (its name is its tag).</summary>
        public readonly System.Collections.Generic.Dictionary<string, string> Next = new System.Collections.Generic.Dictionary<string, string>();
        public void Play(string stateName) { state = stateName; started = Time.time; looping = false; }
        public void Play(string stateName, int layer, float normalizedTime) => Play(stateName);
        public void CrossFade(string stateName, float transitionDuration) => Play(stateName);
        public void Update(float deltaTime) { }
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (state != null && !looping && Time.time - started >= 1f)
            {
                looping = Next.TryGetValue(state, out var next);
                state = looping ? next : null;
                started = Time.time;
            }
            return new AnimatorStateInfo(state, state == null ? 0 : Time.time - started);
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        public float normalizedTime { get; }
        internal AnimatorStateInfo(string state, float t) { this.state = state; normalizedTime = t; }
        bool Idle => state == null || state.Contains("idle");
        public bool IsName(string name) => name == state || Idle && name.Contains("idle");
        public bool IsTag(string tag) => tag == state || Idle && tag.Contains("idle");
    }
}
