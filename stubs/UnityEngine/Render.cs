// Stand-in for the Unity engine (UnityEngine): sprites, materials, renderers, animators, sound
// and text assets. Nothing is drawn or heard: missing art is a blank sprite named after what it shows.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Material material = new Material();
        public int sortingOrder { get; set; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        public float speed { get; set; } = 1;
        public string state { get; private set; }

        public void SetBool(string name, bool value)
        {
            m_Bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return m_Bools.TryGetValue(name, out value) && value;
        }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class AudioClip : Object
    {
    }

    // No sound device: a sound plays for the frame it starts in.
    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        int m_PlayedFrame = -1;

        public bool isPlaying { get { return m_PlayedFrame == EngineLoop.frameCount; } }

        public void Play()
        {
            m_PlayedFrame = EngineLoop.frameCount;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Play();
        }
    }
}
