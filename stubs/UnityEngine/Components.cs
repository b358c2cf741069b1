// Stand-in for Unity's built-in components (UnityEngine): state holders with the fields the scripts read
// and write. No renderer, no physics and no sound device: a sound or music played or stopped prints a line.
using System.Collections.Generic;

namespace UnityEngine
{
    // A named placeholder for an image.
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    // A named placeholder for a sound.
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class TrailRenderer : Behaviour
    {
        public Color startColor = Color.white;
        public Color endColor = Color.white;
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor = Color.black;
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class Rigidbody2D : Component
    {
    }

    public class Animator : Behaviour
    {
        // Integer parameters, and how many times each trigger was set.
        [System.NonSerialized] public Dictionary<string, int> parameters = new Dictionary<string, int>();
        [System.NonSerialized] public Dictionary<string, int> triggers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }

        public void SetTrigger(string name)
        {
            triggers[name] = triggers.GetValueOrDefault(name) + 1;
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;

        public bool isPlaying { get; private set; }

        public MainModule main { get { return new MainModule(this); } }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public Color startColor { get { return system.startColor; } set { system.startColor = value; } }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;

        /// <summary>
        /// Stays true until Stop is called, unlike Unity, where isPlaying turns false by itself
        /// once a clip that does not loop has ended.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Host.Print("music: " + name + " plays " + clip?.name);
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Host.Print("music: " + name + " stops");
            }
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Host.Print("sound: " + clip?.name + " (" + name + ")");
        }
    }
}
