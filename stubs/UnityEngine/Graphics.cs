// Stand-in for the Unity engine (UnityEngine): no renderer. Cameras, materials, textures (a blank
// screen, real PNG encoding), sprites, Animation with clip lengths, the web camera (one stand-in
// device), Rigidbody2D and Collider hold their values and do nothing else.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float far = 1000f;

        /// <summary>
        /// This stub always gives the whole screen, while Unity's pixelRect follows the camera's
        /// viewport rect.
        /// </summary>
        public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }
    }

    public class Material : Object
    {
        [NonSerialized] readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string name, Texture value) { textures[name] = value; }

        public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture t) ? t : null; }
    }

    public enum TextureFormat { RGB24 = 3 }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        readonly byte[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGB24, false) { }

        /// <summary>
        /// The format and mipChain arguments are ignored and every texture holds 3 bytes per pixel,
        /// unlike Unity, which lays out the pixels by the given format.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        /// <summary>Copies the screen, which is blank (black) without a renderer.</summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            for (int y = 0; y < (int)source.height && y + destY < height; y++)
            {
                Array.Clear(pixels, ((y + destY) * width + destX) * 3, Math.Min((int)source.width, width - destX) * 3);
            }
        }

        /// <summary>
        /// This stub does nothing here, while Unity's Apply uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }

        public void Compress(bool highQuality) { }

        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                raw.Write(pixels, y * width * 3, width * 3);
            }
            var packed = new MemoryStream();
            using (var z = new ZLibStream(packed, CompressionLevel.Fastest, true)) raw.WriteTo(z);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            BigEndian(header, 0, (uint)width);
            BigEndian(header, 4, (uint)height);
            header[8] = 8;
            header[9] = 2;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", packed.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            BigEndian(head, 0, (uint)data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            s.Write(head);
            s.Write(data);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in new ArraySegment<byte>(head, 4, 4)) crc = Crc(crc, b);
            foreach (byte b in data) crc = Crc(crc, b);
            var tail = new byte[4];
            BigEndian(tail, 0, ~crc);
            s.Write(tail);
        }

        static uint Crc(uint crc, byte b)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            return crc;
        }

        static void BigEndian(byte[] buffer, int at, uint value)
        {
            buffer[at] = (byte)(value >> 24);
            buffer[at + 1] = (byte)(value >> 16);
            buffer[at + 2] = (byte)(value >> 8);
            buffer[at + 3] = (byte)value;
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The pivot is ignored and not stored, unlike Unity's Sprite.Create, which keeps it as
            // the sprite's pivot.
            return new Sprite { texture = texture, rect = rect, name = texture.name };
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider : Component { }

    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class AnimationState
    {
        public string name;
        public float length;
        public float speed = 1f;
        public float time;
    }

    /// <summary>Plays one clip at a time; a clip plays for its length divided by its speed.</summary>
    public class Animation : Behaviour
    {
        public List<AnimationClip> clips = new List<AnimationClip>();
        [NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        [NonSerialized] AnimationState current;

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            clips.Add(clip);
        }

        AnimationState State(string name)
        {
            if (states.TryGetValue(name, out AnimationState s)) return s;
            AnimationClip clip = clips.Find(c => c.name == name);
            if (clip == null) return null;
            return states[name] = new AnimationState { name = name, length = clip.length };
        }

        public bool Play(string animation)
        {
            AnimationState s = State(animation);
            if (s == null) return false;
            s.time = 0;
            current = s;
            return true;
        }

        public bool isPlaying { get { return current != null && current.time < current.length; } }

        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
        {
            // The clip plays at once and fadeLength and queue are ignored, while in Unity
            // QueueMode.CompleteOthers waits for the playing animation to end and then fades in
            // over fadeLength.
            return Play(animation) ? current : null;
        }

        void Update()
        {
            if (current != null) current.time += Time.deltaTime * current.speed;
        }
    }

    public struct WebCamDevice
    {
        public string name { get; internal set; }
    }

    /// <summary>One stand-in camera whose picture stays blank.</summary>
    public class WebCamTexture : Texture
    {
        public string deviceName { get; private set; }
        public bool isPlaying { get; private set; }

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            this.deviceName = deviceName;
            width = requestedWidth;
            height = requestedHeight;
            name = deviceName + " " + requestedWidth + "x" + requestedHeight + " " + requestedFPS + "fps";
        }

        /// <summary>
        /// This stub always lists the same single device, unlike Unity, which lists the machine's
        /// cameras.
        /// </summary>
        public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "Stand-in Camera" } }; } }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("WebCamTexture Play " + name);
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("WebCamTexture Stop " + name);
        }
    }
}
