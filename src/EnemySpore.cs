/*
 * Makes a boomer enemy stop moving once it has lost enough HP, and then die on its own after a
 * timer. OnHitNotDieDo switches it to CanNotMove at most once and schedules TimerDead, which kills
 * it only if it is still alive.
 */
using UnityEngine;

public class EnemySpore : EnemyBoomer
{
    protected override void OnHitNotDieDo(Bullet bullet)
    {
        base.OnHitNotDieDo(bullet);
        if (this.GetLoseHPPercent() >= this.NoMoveHpLosePercent && this.SporeState != EnemySpore.ESporeState.CanNotMove)
        {
            this.SporeState = EnemySpore.ESporeState.CanNotMove;
            this.SAnimator.PlayAnimByName("CanNotMove");
            // The cast throws unless BodyMovement is a LinarMovement, so this enemy needs that
            // movement type.
            LinarMovement linarMovement = (LinarMovement)this.BodyMovement;
            linarMovement.Mov.Direction = Vector2.zero;
            linarMovement.Mov.VelocityValue = 0f;
            if (!string.IsNullOrEmpty(this.SoundOnCanNotMove))
            {
                MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffectFullName(this.SoundOnCanNotMove, true);
            }
            base.Invoke("TimerDead", this.AutoDeadDuration);
        }
    }

    public void TimerDead()
    {
        if (!this.HasDead())
        {
            this.OnDead(null);
        }
    }

    public EnemySpore.ESporeState SporeState;

    public string SoundOnCanNotMove = "";

    public float NoMoveHpLosePercent = 0.7f;

    public float AutoDeadDuration = 10f;

    public enum ESporeState
    {
        Move,
        CanNotMove
    }
}
