using UnityEngine;

/// <summary>
/// The background music: one piece at a time, loaded by name from Resources/BGM.
/// </summary>
public class GameBGMCtrl : MonoSingleton<GameBGMCtrl>
{
    public AudioSource Source;

    public void PlayBGMByName(string name, bool loop)
    {
        AudioClip clip = Resources.Load<AudioClip>("BGM/" + name);
        if (clip == null)
        {
            Debug.LogError("no music " + name);
            return;
        }
        Source.clip = clip;
        Source.loop = loop;
        Source.Play();
    }
}
