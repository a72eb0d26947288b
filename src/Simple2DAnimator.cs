using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays frame animations on a sprite renderer, over game time. With PlayOnEnable it plays its
/// first animation each time it is enabled, as an Animator starts its default state.
/// </summary>
public class Simple2DAnimator : MonoBehaviour
{
    public List<Simple2DAnimDef> AnimDefList;

    public SpriteRenderer SR;

    public bool PlayOnEnable;

    protected Simple2DAnimDef _playing;

    protected float _playStartTime;

    public void PlayAnim(Simple2DAnimDef def)
    {
        _playing = def;
        _playStartTime = Time.time;
        SR.sprite = def.Frames[0];
    }

    /// <summary>
    /// Plays the animation of that name from AnimDefList; an unknown name is logged.
    /// </summary>
    public void PlayAnimByName(string name)
    {
        Simple2DAnimDef def = AnimDefList == null ? null : AnimDefList.Find(d => d.Name == name);
        if (def == null)
        {
            Debug.LogError("no animation " + name + " on " + gameObject.name);
            return;
        }
        PlayAnim(def);
    }

    protected void OnEnable()
    {
        if (PlayOnEnable && AnimDefList != null && AnimDefList.Count > 0)
        {
            PlayAnim(AnimDefList[0]);
        }
    }

    protected void Update()
    {
        if (_playing == null)
        {
            return;
        }
        int frame = (int)((Time.time - _playStartTime) / _playing.FrameTime);
        if (frame >= _playing.Frames.Length)
        {
            if (!_playing.Loop)
            {
                Simple2DAnimDef finished = _playing;
                _playing = null;
                SimpleAnimFX fx = GetComponent<SimpleAnimFX>();
                if (fx != null)
                {
                    fx.OnAnimFinish(finished.FinishPoolDirName);
                }
                if (!string.IsNullOrEmpty(finished.MessageOnEnd))
                {
                    gameObject.SendMessageUpwards(finished.MessageOnEnd);
                }
                return;
            }
            frame %= _playing.Frames.Length;
        }
        SR.sprite = _playing.Frames[frame];
    }
}
