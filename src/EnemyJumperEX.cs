/*
 * Plays jump and stand animations and, on each takeoff, tweens the enemy's wrap object around z.
 * The turn flips direction every jump, so the body swings back and forth. Lower positions give
 * larger swings.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class EnemyJumperEX : Enemy 
{
    // Inner Ref

    public JumpMovement JumpMovement;

    // Editor Ref

    public float SideDistance = 5f;

    // Reference

    // Local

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
                if (_wrap != null)
                {
                    // Turn size is SideDistance × direction × 0.7 × (6.11 − local y), added to the
                    // current z angle and run over one jump. With SideDistance 5 and y = 4.11,
                    // that is 5 × 0.7 × 2 = 7 degrees.
                    _wrap.transform.DOLocalRotate(new Vector3(0f, 0f, _wrap.transform.localEulerAngles.z + SideDistance * _jumpDirection * 0.7f * (6.11f - this.transform.localPosition.y)), JumpMovement.JumpDuration);
                    // Flips only when the wrap exists, so the swing alternates between +7 and −7
                    // in the example above.
                    _jumpDirection *= -1;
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
