// Stand-in for Unity's built-in components and assets that scripts only drive (Animator,
// AudioSource, Renderer, Material, ParticleSystem, Camera, Light, Canvas): no playback or
// rendering, just the state they are left in, for the host to read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float length { get; internal set; }
    }

    public class Animator : Behaviour
    {
        internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
        internal HashSet<string> triggers = new HashSet<string>();
        internal float stateLength = 1f;

        internal bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public void SetBool(string name, bool value) => bools[name] = value;

        /// <summary>
        /// Triggers stay set until ResetTrigger; nothing consumes them as Unity's transitions do.
        /// </summary>
        public void SetTrigger(string name) => triggers.Add(name);

        public void ResetTrigger(string name) => triggers.Remove(name);

        /// <summary>
        /// Ignores the layer; length is stateLength, not the current state's clip length.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { length = stateLength };
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        internal bool isPlaying;
        internal int plays;
        internal List<AudioClip> oneShots = new List<AudioClip>();

        public AudioClip clip { get; set; }
        float vol = 1f;

        // Unity keeps the volume between 0 and 1.
        public float volume { get { return vol; } set { vol = Mathf.Clamp(value, 0f, 1f); } }

        /// <summary>
        /// isPlaying never becomes false again, where Unity clears it when the clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            plays++;
        }

        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);

        /// <summary>
        /// volumeScale is ignored; Unity scales this sound by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => oneShots.Add(clip);
    }

    public class Material : Object
    {
        internal Dictionary<string, float> floats = new Dictionary<string, float>();
        internal Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Color color { internal get; set; }

        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;

        public void SetFloat(string name, float value) => floats[name] = value;

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;

        public Vector2 mainTextureOffset => offsets.TryGetValue("_MainTex", out Vector2 value) ? value : new Vector2(0, 0);
    }

    public class Renderer : Component
    {
        Material instance;

        public bool enabled { get; set; } = true;

        /// <summary>
        /// A new blank material, where Unity returns a copy of the renderer's shared material.
        /// </summary>
        public Material material => instance ?? (instance = new Material());
    }

    public class MeshRenderer : Renderer
    {
    }

    public class ParticleSystem : Component
    {
        internal bool isPlaying;

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

        // A 60 degree view at 16:9; (0.5, 0.5) is straight ahead.
        public Ray ViewportPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(Math.PI / 6);
            Vector3 direction = transform.forward + transform.right * ((position.x - 0.5f) * 2f * tan * 16f / 9f) + transform.up * ((position.y - 0.5f) * 2f * tan);
            return new Ray { origin = transform.position, direction = direction.normalized };
        }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    public class Canvas : Behaviour
    {
    }

    public class Sprite : Object
    {
    }
}
