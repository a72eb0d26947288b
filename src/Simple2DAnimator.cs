using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays frame animations on a sprite renderer, over game time.
/// </summary>
public class Simple2DAnimator : MonoBehaviour
{
    public List<Simple2DAnimDef> AnimDefList;

    public SpriteRenderer SR;

    protected Simple2DAnimDef _playing;

    protected float _playStartTime;

    public void PlayAnim(Simple2DAnimDef def)
    {
        _playing = def;
        _playStartTime = Time.time;
        SR.sprite = def.Frames[0];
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
                return;
            }
            frame %= _playing.Frames.Length;
        }
        SR.sprite = _playing.Frames[frame];
    }
}
