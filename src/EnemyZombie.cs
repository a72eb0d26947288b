/*
 * Runs a zombie that starts buried and later comes out as a normal enemy. Start makes the sprite
 * transparent, turns off the collider and physics, and schedules ComeOut. ComeOut restores them,
 * plays its effects, raises HP and makes the zombie stand.
 */
using UnityEngine;

public class EnemyZombie : Enemy
{
    protected override void Start()
    {
        base.Start();
        this.Hand.gameObject.SetActive(true);
        if (this._collider != null)
        {
            this._collider.enabled = false;
        }
        // With the collider disabled and physics off, nothing collides with it until ComeOut.
        this._rgdBody.simulated = false;
        this.SAnimator.PlayAnimByName("Under");
        base.Invoke("ComeOut", this.ComeOutDelay);
        this.SR.color = new Color(1f, 1f, 1f, 0f);
    }

    public void ComeOut()
    {
        if (this._collider != null)
        {
            this._collider.enabled = true;
        }
        this._rgdBody.simulated = true;
        this.Hand.gameObject.SetActive(false);
        this.SR.color = new Color(1f, 1f, 1f, 1f);
        if (!string.IsNullOrEmpty(this.ParticleNameOnComeOut))
        {
            MonoSingleton<GamePlayCtrl>.Instance.FXCtrlObj.PlayParticleByFullName(this.ParticleNameOnComeOut, base.transform.position);
        }
        if (!string.IsNullOrEmpty(this.SoundOnComeOut))
        {
            MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(this.SoundOnComeOut, true);
        }
        if (!string.IsNullOrEmpty(this.VoiceOnComeOut))
        {
            MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(this.VoiceOnComeOut, true);
        }
        // Both values grow by FullBodyHP, which keeps any damage already taken: HPMax 500 with 400
        // left becomes 2000 with 1900.
        this.HPMax = this.FullBodyHP + this.HPMax;
        this._hpCurrent = this.FullBodyHP + this._hpCurrent;
        this.ActStand();
    }

    public void StandToThinkNext()
    {
        // Invoke takes the method name as a string, so renaming DoNextAction breaks this.
        base.Invoke("DoNextAction", this.StandWhile);
    }

    public void ActStand()
    {
        this.BodyMovement.SetMoveSpeedMulti(0f);
        this.SAnimator.PlayAnimByName("Stand");
    }

    public void ActWalk()
    {
        this.BodyMovement.SetMoveSpeedMulti(1f);
        this.SAnimator.PlayAnimByName("Walk");
    }

    /// <summary>
    /// A RandomIdx result of 0 keeps the zombie standing; any other result makes it walk.
    /// </summary>
    public void DoNextAction()
    {
        if (RandomUtil.RandomIdx(1, true) == 0)
        {
            this.ActStand();
        }
        else
        {
            this.ActWalk();
        }
    }

    public override void OnDead(Bullet bullet)
    {
        base.OnDead(bullet);
        // Stops a pending ComeOut or DoNextAction from running on a dead zombie.
        base.CancelInvoke();
    }

    public GameObject Hand;

    public string SoundOnComeOut;

    public string VoiceOnComeOut;

    public string ParticleNameOnComeOut;

    public float ComeOutDelay = 3f;

    public float StandWhile = 0.3f;

    public int FullBodyHP = 1500;
}
