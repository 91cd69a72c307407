// Stand-in for the Unity engine's audio, animation, camera and sprite components (not the engine):
// they keep their state and timing, nothing is heard or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    /// <summary>A clip plays from Play until Stop, or until its length has passed unless it loops.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        /// <summary>
        /// This is kept but never used, so a source here starts only on Play, whereas Unity plays
        /// the clip on awake when this is true.
        /// </summary>
        public bool playOnAwake = true;
        bool playing;
        float play_time;

        public bool isPlaying => playing && clip != null && (loop || Time.time - play_time < clip.length);

        public void Play()
        {
            playing = true;
            play_time = Time.time;
        }

        public void Stop() => playing = false;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public struct AnimatorStateInfo
    {
        public int shortNameHash;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        int current_state;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetBool(string name, bool value) => bools[name] = value;
        public int GetInteger(string name) => ints.TryGetValue(name, out int value) ? value : 0;
        public void SetInteger(string name, int value) => ints[name] = value;
        public void Play(string stateName) => current_state = StringToHash(stateName);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { shortNameHash = current_state };
        public static int StringToHash(string name) => Engine.stable_hash(name);
    }

    public class AnimationClip : Object
    {
    }

    public class CanvasGroup : Behaviour
    {
        public bool interactable = true, blocksRaycasts = true;
    }

    /// <summary>An orthographic camera looking from its transform's position.</summary>
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float vx = (position.x / Screen.width - rect.x) / rect.width;
            float vy = (position.y / Screen.height - rect.y) / rect.height;
            float aspect = rect.width * Screen.width / (rect.height * Screen.height);
            Vector3 eye = transform.position;
            // The given z comes back unchanged and the camera's rotation is ignored. In Unity, z
            // is a distance in front of the camera.
            return new Vector3(eye.x + (2 * vx - 1) * orthographicSize * aspect, eye.y + (2 * vy - 1) * orthographicSize, position.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Bounds bounds { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100)
        {
            Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0);
            // The pivot is ignored, so the bounds are always centred on the origin. Unity shifts
            // them by the pivot.
            return new Sprite { texture = texture, rect = rect, bounds = new Bounds(new Vector3(0, 0, 0), size) };
        }
    }

    public enum FilterMode { Point, Bilinear, Trilinear }

    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }

    public enum TextureFormat { ARGB32 = 5, RGBA32 = 4 }

    /// <summary>Raw data is four bytes a pixel.</summary>
    public class Texture2D : Object
    {
        byte[] data;
        public FilterMode filterMode = FilterMode.Bilinear;
        public int anisoLevel = 1;
        public TextureWrapMode wrapMode;
        public float mipMapBias;

        public int width { get; private set; }
        public int height { get; private set; }
        public TextureFormat format { get; private set; }

        public Texture2D(int width, int height) => Resize(width, height, TextureFormat.RGBA32, false);
        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap)
        {
            (this.width, this.height, this.format, data) = (width, height, format, new byte[width * height * 4]);
            return true;
        }
        public byte[] GetRawTextureData() => (byte[])data.Clone();
        public void LoadRawTextureData(byte[] data) => this.data = (byte[])data.Clone();
        public void Apply() { }
    }
}
