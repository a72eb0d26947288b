using UnityEngine;

/// <summary>
/// The background music: one source, playing the clip named in Resources/Audio/BGM.
/// </summary>
public class GameBGMCtrl : MonoSingleton<GameBGMCtrl>
{
    public AudioSource BGMSource;

    public void PlayBGMByName(string name, bool loop)
    {
        BGMSource.clip = Resources.Load<AudioClip>("Audio/BGM/" + name);
        BGMSource.loop = loop;
        BGMSource.Play();
    }
}
