// Stand-in for the game engine: the components and assets the scripts use. No renderer, audio mixer,
// animation system or physics solver: each remembers what it was told, for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset { get; set; }
    }

    /// <summary>Remembers the last state played and each parameter.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>host: the last state played.</summary>
        public string state { get; private set; }
        public void Play(string stateName) => state = stateName;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0;
    }

    /// <summary>Plays nothing aloud; remembers the clips played.</summary>
    public class AudioSource : Behaviour
    {
        /// <summary>host: the clips played, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
    }

    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission { get; set; } = true;
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }

    /// <summary>Moves its transform; a move that ends at or below the ground plane (y = 0) lands on it.</summary>
    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }
        public Vector3 center { get; set; }
        public float height { get; set; } = 2;

        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
        }
    }
}
