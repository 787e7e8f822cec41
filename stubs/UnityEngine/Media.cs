// Stand-in for Unity's Animator, audio, particles, renderers, materials and art assets. Nothing is
// drawn or heard: each keeps the state it was given so that a test can read what the game did.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AnimationClip : Object { }

    public class Camera : Behaviour { }

    public class Material : Object
    {
        public Texture mainTexture;

        public Material() { }

        public Material(Material source) { name = source.name; mainTexture = source.mainTexture; }
    }

    public class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[0];
        Material[] instances;

        /// <summary>Copies of the shared materials, made for this renderer on first access.</summary>
        public Material[] materials
        {
            get
            {
                if (instances == null)
                {
                    instances = new Material[sharedMaterials.Length];
                    for (int i = 0; i < instances.Length; i++)
                        instances[i] = new Material(sharedMaterials[i]) { name = sharedMaterials[i].name + " (Instance)" };
                }
                return (Material[])instances.Clone();
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public struct AnimatorStateInfo
    {
        internal string state;

        /// <summary>
        /// Compares the plain state name only, whereas Unity also accepts the name prefixed with
        /// its layer, such as Base Layer.Run.
        /// </summary>
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        string state;

        /// <summary>
        /// Stays set for good, as no transition consumes it, whereas Unity resets a trigger once a
        /// transition uses it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }

        /// <summary>A bool or a trigger still set.</summary>
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }

        public void Play(string stateName) { state = stateName; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
    }

    public class AnimatorOverrideController : Object
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

        public AnimationClip this[string name]
        {
            get { return clips.TryGetValue(name, out AnimationClip clip) ? clip : null; }
            set { clips[name] = value; }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        bool playing;

        /// <summary>
        /// Stays true until Pause, whereas Unity's turns false once the clip has finished.
        /// </summary>
        public bool isPlaying { get { return playing; } }

        /// <summary>The clip of the last PlayOneShot, for the host to read.</summary>
        public AudioClip lastOneShot { get; private set; }

        public void Play() { playing = true; }
        public void Pause() { playing = false; }
        public void PlayOneShot(AudioClip oneShot) { lastOneShot = oneShot; }
    }

    public class ParticleSystem : Component
    {
        bool playing;
        float emissionRate;

        public bool isPlaying { get { return playing; } }

        public void Play() { playing = true; }
        public void Stop() { playing = false; }

        public EmissionModule emission { get { return new EmissionModule(this); } }

        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) { this.system = system; }

            public float rate { get { return system.emissionRate; } set { system.emissionRate = value; } }
        }
    }
}
