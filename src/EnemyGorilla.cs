/*
 * Runs a jumping enemy that stops to play an injured animation after losing enough health, then
 * resumes with a random sideways direction. OnJumpStateChangeDo plays Jump on takeoff. On landing
 * it picks the next direction and plays the landing sound and particle, but not while
 * GorillaMoveState is Injured. OnHitNotDieDo switches to Injured and stops movement, and an Invoke
 * of ResumeToMove after InjureDuration switches back to Move. Update ties the jump angle to the
 * enemy's height every frame.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class EnemyGorilla : Enemy 
{
    public enum EGorillaMoveState
    {
        Move,
        Injured
    }

    // Editor Ref

    public float HpLosePercentGoInjured = 0.3f;

    public float InjureDuration = 2f;

    /// <summary>
    /// Cooldown after an injury ends; with InjureDuration it sets the minimum gap between injury
    /// starts, 2 + 2.5 = 4.5 s by default.
    /// </summary>
    public float NoInjureTime = 2.5f;

    public string SoundOnInjured = "";

    public string SoundOnLand = "";

    public string ParticleOnLand = "";

    public float AdditionAngle = 5f;

    // Reference

    public EGorillaMoveState GorillaMoveState;

    // Local

    protected float _lastInjuredPercent;

    /// <summary>
    /// Time.time when the last injury began. Because it starts at 0, no injury can happen before
    /// 4.5 s of game time with the default values.
    /// </summary>
    protected float _lastInjuredTime;

    protected float _initJumpAngle;

    public override void OnJumpStateChangeDo()
    {
        if (_jumpMovement.State == JumpMovement.EState.Fly)
        {
            if (!HasDead())
            {
                SAnimator.PlayAnimByName("Jump");
            }
        }
        else if (_jumpMovement.State == JumpMovement.EState.Stand)
        {
            if (!HasDead() && GorillaMoveState != EGorillaMoveState.Injured)
            {
                SAnimator.PlayAnimByName("Stand");
                // Only results 0 and 1 set a direction; any other value keeps the previous
                // NextLandscapeDirection.
                int idx = RandomUtil.RandomIdx(1, true);
                if (idx == 0)
                {
                    _jumpMovement.NextLandscapeDirection = JumpMovement.ELandscapeJumpDirection.Left;
                }
                else if (idx == 1)
                {
                    _jumpMovement.NextLandscapeDirection = JumpMovement.ELandscapeJumpDirection.Right;
                }
                if (!string.IsNullOrEmpty(SoundOnLand))
                {
                    MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffectFullName(SoundOnLand, true);
                }
                if (!string.IsNullOrEmpty(ParticleOnLand))
                {
                    SimpleParticleItem landParticle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName(ParticleOnLand, MonoSingleton<GamePlayCtrl>.Instance.GamePlay.transform);
                    if (landParticle != null)
                    {
                        landParticle.transform.position = transform.position;
                        landParticle.PlayParticle();
                    }
                }
            }
        }
    }

    protected override void OnHitNotDieDo(Bullet bullet)
    {
        // Share of health lost so far: HPMax 100 and _hpCurrent 65 give 0.35. The cast makes the
        // division a floating one.
        float hitPercent = (float)(HPMax - _hpCurrent) / HPMax;
        // Both gates must pass. Starting from 0, a hitPercent of 0.35 triggers an injury; the next
        // one then needs at least 0.65 lost and 4.5 s elapsed.
        if (hitPercent - _lastInjuredPercent >= HpLosePercentGoInjured && _lastInjuredTime + NoInjureTime + InjureDuration <= Time.time)
        {
            _lastInjuredTime = Time.time;
            _lastInjuredPercent = hitPercent;
            GorillaMoveState = EGorillaMoveState.Injured;
            _jumpMovement.StopMove();
            SAnimator.PlayAnimByName("Injured");
            if (!string.IsNullOrEmpty(SoundOnInjured))
            {
                MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffectFullName(SoundOnInjured, true);
            }
            Invoke("ResumeToMove", InjureDuration);
        }
    }

    // Method 

    public override void ResumeMovement()
    {

    }

    /// <summary>
    /// Reaches Enemy's ResumeMovement, which this class's own override replaces with an empty body.
    /// </summary>
    public void BaseResumeMovement()
    {
        base.ResumeMovement();
    }

    /// <summary>
    /// Ends a stun by setting Move, playing Stand and rerolling the direction, as a landing does; a
    /// dead enemy is left untouched.
    /// </summary>
    public void ResumeToMove()
    {
        if (!HasDead())
        {
            GorillaMoveState = EGorillaMoveState.Move;
            _jumpMovement.StandForAWhile();
            SAnimator.PlayAnimByName("Stand");
            int idx = RandomUtil.RandomIdx(1, true);
            if (idx == 0)
            {
                _jumpMovement.NextLandscapeDirection = JumpMovement.ELandscapeJumpDirection.Left;
            }
            else if (idx == 1)
            {
                _jumpMovement.NextLandscapeDirection = JumpMovement.ELandscapeJumpDirection.Right;
            }
        }
    }

    protected override void Start()
    {
        base.Start();
        // Taken after base.Start. Update overwrites LandscapeAngle every frame, so this keeps its
        // offset based on the starting angle rather than on its own earlier output.
        _initJumpAngle = _jumpMovement.LandscapeAngle;
    }

    protected override void Update()
    {
        base.Update();
        // Lower means steeper: with _initJumpAngle 30 and AdditionAngle 5, y = 4 gives 30 + 5 × 2
        // = 40. At y = 6 the initial angle is used, and above 6 the angle falls.
        _jumpMovement.LandscapeAngle = _initJumpAngle + AdditionAngle * (6f - transform.localPosition.y);
    }
}
