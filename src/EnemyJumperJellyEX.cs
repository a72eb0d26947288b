/*
 * Plays jump and stand animations, and on up to five takeoffs tweens the wrap object around z. All
 * five turns go in one direction, chosen at random on the first of them, so the body spins
 * progressively rather than swinging.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class EnemyJumperJellyEX : Enemy
{
    // Inner Ref

    public JumpMovement JumpMovement;

    // Editor Ref

    public float RotateDistance = 5f;

    // Reference

    // Local

    private int _jumpRotateTImes=5;

    /// <summary>
    /// Starts at +1. It can be flipped only on the first rotating jump and is never flipped back.
    /// </summary>
    private int _jumpDirection = 1;

    protected override void Awake()
    {
        base.Awake();
        JumpMovement = (JumpMovement)BodyMovement;
        JumpMovement.OnStateChange = OnJumpStateChangeDo;
    }

    public override void OnJumpStateChangeDo()
    {
        if (JumpMovement.State == global::JumpMovement.EState.Fly)
        {
            if (!HasDead())
            {
                SAnimator.PlayAnimByName("Jump");
                if (_wrap != null&&_jumpRotateTImes>0)
                {
                    // Checked only while the counter is still 5, so the coin flip happens once; a
                    // true result makes every turn negative.
                    if (_jumpRotateTImes == 5 && RandomUtil.RandomBool() == true)
                    {
                        _jumpDirection = -1;
                    }
                    
                    // With RotateDistance 5 and local y = 3.11, each turn adds 5 × 0.7 × 3 = 10.5
                    // degrees in the chosen direction; the counter stops rotation after five
                    // jumps.
                    _wrap.transform.DOLocalRotate(new Vector3(0f, 0f, _wrap.transform.localEulerAngles.z + RotateDistance * _jumpDirection * 0.7f * (6.11f - this.transform.localPosition.y)), JumpMovement.JumpDuration);
                    _jumpRotateTImes -= 1;
                }
            }
        }
        else if (JumpMovement.State == global::JumpMovement.EState.Stand)
        {
            if (!HasDead())
            {
                SAnimator.PlayAnimByName("Stand");
            }
        }
    }
}
