// Stand-in for Unity's audio (AudioClip, AudioSource). Nothing is heard: a clip is a blank
// placeholder named after its path, and a source holds the clip it plays and whether it plays.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        /// <summary>A one-shot plays over the source's clip and leaves it as it is.</summary>
        public void PlayOneShot(AudioClip oneShot)
        {
        }
    }
}
