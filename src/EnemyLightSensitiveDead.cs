/*
 * Moves an enemy that slows when it enters a light area, shows a one-time caution tip, and then
 * escapes. After LightShockTime, Update calls GoRampage, which schedules Escape a little later.
 * Escape marks the enemy dead, plays a smoke particle and destroys it. Leaving the light,
 * confirmed after a short delay through the trigger-stay flag, restores normal speed. A kill
 * through OnDead cancels pending invokes and, in Endless mode, awards 50 points.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class EnemyLightSensitiveDead : Enemy
{
    public enum EMoveState
    {
        InTheDark,
        SeeTheLight,
        LightBoom
    }

    // Editor Ref

    public float LightShockTime = 2f;

    public float LightShockSpeedTimes = 0.2f;

    public float RampageSpeedTimes = 5f;

    // Inner Ref

    // Reference

    // Temp

    private float _startRampageTime;

    // Check

    public EMoveState MoveState;

    /// <summary>
    /// Refreshed on each trigger-stay step inside a light area and cleared on exit, so
    /// ResumeInTheDark can tell whether another light area still covers the enemy.
    /// </summary>
    private bool _stillInLight;

    /// <summary>
    /// Kept with an empty body; ResumeInTheDark and OnDead call HidePowerUp here, but nothing
    /// happens.
    /// </summary>
    public void ShowPowerUp()
    {
    }

    public void HidePowerUp()
    {
    }

    protected override void OnTriggerEnter2DDoOther(Collider2D collision)
    {
        if (!HasDead() && collision.GetComponent<LightDetectArea>() != null)
        {
            CheckAndRunInLightState();
        }
    }

    protected override void OnTriggerStay2DDoOther(Collider2D collision)
    {
        if (!HasDead() && collision.GetComponent<LightDetectArea>() != null)
        {
            _stillInLight = true;
        }
    }

    protected void OnTriggerExit2D(Collider2D collision)
    {
        if (!HasDead() && collision.GetComponent<LightDetectArea>() != null)
        {
            _stillInLight = false;
            // After 0.05 s, a trigger-stay from another overlapping light area can set
            // _stillInLight again and keep the current state.
            Invoke("ResumeInTheDark", 0.05f);
        }
    }

    public void ResumeInTheDark()
    {
        if (_stillInLight)
        {
            return;
        }
        MoveState = EMoveState.InTheDark;
        if (BodyMovement != null)
        {
            BodyMovement.SetMoveSpeedMulti(1f);
        }
        if (SAnimator != null)
        {
            SAnimator.PlayAnimByName("Move");
        }
        HidePowerUp();
    }

    public void CheckAndRunInLightState()
    {
        if (MoveState == EMoveState.InTheDark)
        {
            MoveState = EMoveState.SeeTheLight;
            // Entering light at 10 s with the default 2 s makes Update call GoRampage from 12 s
            // on.
            _startRampageTime = Time.time + LightShockTime;
            if (BodyMovement != null)
            {
                BodyMovement.SetMoveSpeedMulti(LightShockSpeedTimes);
            }


            // The tip is shown and then marked never to show again, so it appears at most once.
            MonoSingleton<UICanvas>.Instance.CautionsCtrl.CheckAndShowTip("YeChui", 0.3f);
            UICautionsCtrl.SetCautionNeverShow("YeChui");
        }
    }

    public void GoRampage()
    {
        // The escape follows 1.1 to 1.5 s after the rampage time; this enemy's speed is not
        // raised, and RampageSpeedTimes is not read here.
        Invoke("Escape", UnityEngine.Random.Range(1.1f, 1.5f));
        
    }


    protected void Escape()
    {
        if (!HasDead())
        {
            #region EffectArea
            // State is set directly, and removal goes through DestroyMe rather than this class's
            // OnDead, so the Endless score below is not added from here.
            State = EState.Dead;
            SimpleParticleItem PiteParticle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName("ParticleEnemyThingPools.StoneSmoke", MonoSingleton<GamePlayCtrl>.Instance.GamePlay.transform);
            if (PiteParticle != null)
            {
                PiteParticle.transform.position = transform.position;
                PiteParticle.PlayParticle();
            }

            DestroyMe();

            #endregion
        }

    }

    protected override void Update()
    {
        base.Update();
        if (MoveState == EMoveState.SeeTheLight && Time.time >= _startRampageTime)
        {
            GoRampage();
        }
    }

    public override void OnDead(Bullet bullet)
    {
        base.OnDead(bullet);
        HidePowerUp();
        // Cancels every pending Invoke on this enemy, including a scheduled Escape or
        // ResumeInTheDark.
        base.CancelInvoke();

        #region Record Score on DisShow
        // Only Endless mode rewards the kill; both the level bonus and the runtime score rise by
        // 50.
        if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.BonusScoreThisLevel += 50;
            MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.ScoreGotInRuntime += 50;
        }
        #endregion
    }
}
