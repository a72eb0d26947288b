/*
 * Plays Jump and Stand animations as the jump movement changes state. After every hit that leaves
 * the enemy alive, it picks a new random sideways direction for the next jump.
 */
using UnityEngine;

public class EnemyJumpPink : Enemy 
{
    // Editor & Inner Ref

    public JumpMovement JumpMovement;

    protected override void Awake()
    {
        base.Awake();
        // The explicit cast needs BodyMovement to be a JumpMovement. Assigning with = replaces any
        // callback already set on OnStateChange.
        JumpMovement = (JumpMovement)BodyMovement;
        JumpMovement.OnStateChange = OnJumpStateChangeDo;
    }

    public void OnJumpStateChangeDo()
    {
        // global:: is needed because the field named JumpMovement hides the type of the same name
        // inside this class.
        if (JumpMovement.State == global::JumpMovement.EState.Fly)
        {
            SAnimator.PlayAnimByName("Jump");
        }
        else if (JumpMovement.State == global::JumpMovement.EState.Stand)
        {
            SAnimator.PlayAnimByName("Stand");
        }
    }

    protected override void OnHit(Bullet bullet, Collider2D collision, bool DoOnHitPESE=true, bool useHitPercent=false,float hitPercent=1f, bool cancelRecordBullet=false)
    {
        
        // The caller's optional arguments are ignored; the base always gets true, false, 1 and
        // false.
        base.OnHit(bullet, collision, true, false,1,false);

        if (!HasDead())
        {
            int idx = RandomUtil.RandomIdx(1, true);
            if (idx == 0)
            {
                JumpMovement.NextLandscapeDirection = global::JumpMovement.ELandscapeJumpDirection.Left;
            }
            else if (idx == 1)
            {
                JumpMovement.NextLandscapeDirection = global::JumpMovement.ELandscapeJumpDirection.Right;
            }
            else
            {
                // Unlike the other jumpers, any result other than 0 or 1 clears the direction to
                // None.
                JumpMovement.NextLandscapeDirection = global::JumpMovement.ELandscapeJumpDirection.None;
            }
        }
    }
}
