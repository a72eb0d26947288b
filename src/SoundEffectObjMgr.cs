using UnityEngine;

/// <summary>
/// Plays the sound effects of play, loaded by name from Resources/Sounds. A one-shot plays over
/// whatever is playing; otherwise the sound takes the manager's source, in place of what it
/// played before.
/// </summary>
public class SoundEffectObjMgr : MonoBehaviour
{
    public AudioSource Source;

    /// <summary>
    /// A sound of the common set, Resources/Sounds/Common/name.
    /// </summary>
    public void PlayCommonSoundEffect(string name, bool oneShot)
    {
        PlayCommonSoundEffectFullName("Common." + name, oneShot);
    }

    /// <summary>
    /// A sound by its full name "Dir.Name", Resources/Sounds/Dir/Name.
    /// </summary>
    public void PlayCommonSoundEffectFullName(string fullName, bool oneShot)
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/" + fullName.Replace('.', '/'));
        if (clip == null)
        {
            Debug.LogError("no sound " + fullName);
            return;
        }
        if (oneShot)
        {
            Source.PlayOneShot(clip);
        }
        else
        {
            Source.clip = clip;
            Source.Play();
        }
    }
}
