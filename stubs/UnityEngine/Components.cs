// Stand-in for Unity's 2D physics components (Collider2D, Rigidbody2D), its particle systems and
// its audio (AudioSource, AudioClip). Physics is not simulated and nothing is drawn or heard:
// these hold the state the scripts set, and the host delivers the trigger messages.
namespace UnityEngine
{
    /// <summary>A trigger area. The host sends OnTriggerEnter2D/Stay2D/Exit2D with it.</summary>
    public class Collider2D : Behaviour
    {
    }

    public sealed class Rigidbody2D : Component
    {
        public bool simulated { get; set; } = true;

        public Vector2 velocity { get; set; }

        /// <summary>A force applied over one physics step (0.02 s) changes the velocity.</summary>
        public void AddForce(Vector2 force)
        {
            if (simulated)
            {
                velocity = velocity + force * 0.02f;
            }
        }
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>A sound or a piece of music, named by its resource path.</summary>
    public sealed class AudioClip : Object
    {
    }

    /// <summary>Plays clips without a sound: it keeps what it was asked to play.</summary>
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>A one-shot plays over the source's clip and leaves it as it is.</summary>
        public void PlayOneShot(AudioClip oneShot)
        {
        }
    }
}
