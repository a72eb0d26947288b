// Stand-in for Unity's 2D physics components (Collider2D, Rigidbody2D) and its particle systems.
// Physics is not simulated and nothing is drawn: these hold the state the scripts set, and the
// host delivers the trigger messages.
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
}
