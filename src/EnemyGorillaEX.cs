/*
 * Runs the same health-driven injury cycle as the plain gorilla, and adds two things. Landings
 * alternate between a normal stand and a fast stand, counted by _fastJumpCnt. Bullet force hits
 * push the enemy away from the world origin, and protect bullets also stall it for one second
 * through the same Injured state. Every stall, whether from damage or from a protect bullet, ends
 * in ResumeToMove. ResumeToMove restores Move and resets the landing count, and Update keeps the
 * jump angle tied to height.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class EnemyGorillaEX : Enemy 
{
    public enum EGorillaMoveState
    {
        Move,
        Injured
    }

    // Editor Ref

    public float HpLosePercentGoInjured = 0.3f;

    /// <summary>
    /// How long a health-based injury lasts before ResumeToMove runs; with NoInjureTime it sets the
    /// 4.5 s minimum gap between injury starts.
    /// </summary>
    public float InjureDuration = 2f;

    public float NoInjureTime = 2.5f;

    public string SoundOnInjured = "";

    public string SoundOnLand = "";

    public string ParticleOnLand = "";

    public float AdditionAngle = 5f;

    public float FastJumpDelay = 0.2f;

    // Reference

    public EGorillaMoveState GorillaMoveState;

    // Local

    protected float _lastInjuredPercent;

    /// <summary>
    /// Time.time when the last health-based injury began. It starts at 0, so no such injury happens
    /// before 4.5 s with defaults. The protect-bullet stall never writes it.
    /// </summary>
    protected float _lastInjuredTime;

    protected float _initJumpAngle;

    /// <summary>
    /// Landing counter. At 0, the next landing plays Stand and sets the counter to 1; at 1, the
    /// landing plays StandFast and drops it to 0. From a fresh start this gives Stand, StandFast,
    /// Stand, StandFast on successive landings.
    /// </summary>
    protected int _fastJumpCnt = 0;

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
                // Only results 0 and 1 change the direction; any other value keeps the previous
                // one.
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
                if (_fastJumpCnt > 0)
                {
                    // Played after Stand on the same landing, so StandFast replaces it for every
                    // second landing.
                    SAnimator.PlayAnimByName("StandFast");
                    _fastJumpCnt--;
                }
                else
                {
                    _fastJumpCnt = 1;
                }
            }
        }
    }

    protected override void OnHitNotDieDo(Bullet bullet)
    {
        // Share of health lost: HPMax 200 and _hpCurrent 130 give 0.35, which is enough for the
        // first injury at the default 0.3.
        float hitPercent = (float)(HPMax - _hpCurrent) / HPMax;
        // Later injuries need a further HpLosePercentGoInjured of loss beyond the share recorded
        // at the last one, plus the time gate. After an injury at 0.35, the next needs 0.65 or
        // more.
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
            // The stun ends through ResumeToMove after InjureDuration seconds, and ResumeToMove
            // also resets _fastJumpCnt.
            Invoke("ResumeToMove", InjureDuration);
        }
    }

    protected override void OnBulletForceHitDo(Bullet bullet)
    {
        // Protect bullets are recognised by GameObject name. They stall the enemy for 1 s without
        // touching _lastInjuredTime or _lastInjuredPercent, and not while it is already injured,
        // so the HP-based injury timing is unaffected.
        if (bullet.name == "BulletProtect" ||
            bullet.name == "AlwaysBulletProtect")
        {
            if (_jumpMovement != null && GorillaMoveState != EGorillaMoveState.Injured)
            {
                GorillaMoveState = EGorillaMoveState.Injured;
                _jumpMovement.StopMove();
                SAnimator.PlayAnimByName("Stand");
                // This shorter stall reuses ResumeToMove, so it too resets the landing count and
                // rerolls the direction.
                Invoke("ResumeToMove", 1f);
            }
        }

        // Every bullet, not only a protect bullet, applies this push away from the world origin,
        // scaled by the bullet's BForce.Force. At position (3, 4) the direction is (0.6, 0.8); at
        // the origin itself the normalized vector is zero and nothing is pushed.
        Vector3 playerPos = Vector3.zero;
        Vector3 offset = transform.position - playerPos;
        Vector3 dir = offset.normalized;
        _rgdBody.AddForce(new Vector2(dir.x * bullet.BForce.Force, dir.y * bullet.BForce.Force));

    }

    // Method 

    public override void ResumeMovement()
    {

    }

    public void BaseResumeMovement()
    {
        base.ResumeMovement();
    }

    public void ResumeToMove()
    {
        if (!HasDead())
        {
            GorillaMoveState = EGorillaMoveState.Move;
            // After any stall the landing cycle restarts, so the first landing afterwards is a
            // normal Stand.
            _fastJumpCnt = 0;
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
        // Taken after base.Start. Update rewrites LandscapeAngle every frame, so this keeps the
        // offset based on the starting angle.
        _initJumpAngle = _jumpMovement.LandscapeAngle;
    }

    protected override void Update()
    {
        base.Update();
        // With _initJumpAngle 30 and AdditionAngle 5, local y = 3 gives 30 + 5 × 3 = 45 degrees;
        // at y = 6 it is the initial angle.
        _jumpMovement.LandscapeAngle = _initJumpAngle + AdditionAngle * (6f - transform.localPosition.y);
    }
}
