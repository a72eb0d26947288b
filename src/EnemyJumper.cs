/*
 * Connects the body's jump movement to the animator, so a living enemy plays Jump on takeoff and
 * Stand on landing.
 */
using UnityEngine;
using UnityEngine.Events;

public class EnemyJumper : Enemy 
{
    // Editor & Inner Ref

    public JumpMovement JumpMovement;

    // Local


    protected override void Awake()
    {
        base.Awake();
        JumpMovement = (JumpMovement)BodyMovement;
        // Requires BodyMovement to be a JumpMovement, and replaces any earlier OnStateChange
        // callback.
        JumpMovement.OnStateChange = OnJumpStateChangeDo;
    }

    public override void OnJumpStateChangeDo()
    {
        if (JumpMovement.State == global::JumpMovement.EState.Fly)
        {
            if (!HasDead())
            {
                SAnimator.PlayAnimByName("Jump");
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
