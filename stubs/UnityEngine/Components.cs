// A plain stand-in for the engine, not the engine: renderers, materials, the camera, sound and
// animation, holding their state for the host to read; nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Material : Object
    {
        public Texture mainTexture;

        public Material(string name) { this.name = name; }
    }

    public class Texture : Object { }

    /// <summary>A clip plays for its own length (duration, in seconds) and then stops.</summary>
    public class MovieTexture : Texture
    {
        public float duration;
        float startTime;
        bool playing;

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        public void Stop() { playing = false; }

        public bool isPlaying { get { return playing && Time.time - startTime < duration; } }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Engine.Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        // A plain projection: a hundred pixels a unit from the middle of a 1024 x 768 screen.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return new Vector3(512f + d.x * 100f, 384f + d.y * 100f, d.z);
        }
    }

    /// <summary>Each clip played goes to the host's log under the name of its object.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public void Play()
        {
            Engine.Log.Add(name + " plays " + (clip == null ? "nothing" : clip.name));
        }

        public void Stop() { }

        public void PlayOneShot(AudioClip oneShot)
        {
            Engine.Log.Add(name + " plays " + (oneShot == null ? "nothing" : oneShot.name));
        }
    }

    public class AnimationState
    {
        public float time;
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing = "";

        public AnimationState this[string clip]
        {
            get
            {
                if (!states.TryGetValue(clip, out AnimationState s)) states[clip] = s = new AnimationState();
                return s;
            }
        }

        public bool Play(string clip)
        {
            playing = clip;
            return true;
        }
    }

    public class Animator : Behaviour
    {
        public string state = "";

        public void Play(string stateName) { state = stateName; }
    }
}
