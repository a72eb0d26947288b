/*
 * Moves an enemy that slows when it enters a light area and later rampages at high speed. On
 * entering light it switches to SeeTheLight and slows to LightShockSpeedTimes. Once Update sees
 * LightShockTime has passed, it switches to Rampage at RampageSpeedTimes. Leaving the light sets a
 * short delayed return to InTheDark at normal speed. The trigger-stay flag cancels that return if
 * the enemy is still inside another light area.
 */
using UnityEngine;

public class EnemyLightSensitive : Enemy 
{
    public enum EMoveState
    {
        InTheDark,
        SeeTheLight,
        Rampage
    }

    // Editor Ref

    public float LightShockTime = 2f;

    public float LightShockSpeedTimes = 0.2f;

    public float RampageSpeedTimes = 5f;

    // Inner Ref

    public ParticleSystem PowerUpDisp;


    // Reference

    // Temp

    private float _startRampageTime;

    // Check

    public EMoveState MoveState;

    /// <summary>
    /// Set on every trigger-stay step inside a light area and cleared on exit; ResumeInTheDark
    /// reads it to decide whether the enemy really left the light.
    /// </summary>
    private bool _stillInLight;

    public void ShowPowerUp()
    {
        // Stop and then Play restarts the particle from its beginning even if it was already
        // running.
        this.PowerUpDisp.gameObject.SetActive(true);
        this.PowerUpDisp.Stop();
        this.PowerUpDisp.Play();
    }

    public void HidePowerUp()
    {
        this.PowerUpDisp.gameObject.SetActive(false);
        this.PowerUpDisp.Stop();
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
            // While the enemy overlaps any light area, this flag is set again each physics step.
            _stillInLight = true;
        }
    }

    protected void OnTriggerExit2D(Collider2D collision)
    {
        if (!HasDead() && collision.GetComponent<LightDetectArea>() != null)
        {
            _stillInLight = false;
            // The 0.05 s delay gives a trigger-stay from another overlapping light area time to
            // set _stillInLight again. For example, leaving area A while still inside area B keeps
            // the current state.
            Invoke("ResumeInTheDark", 0.05f);
        }
    }

    public void ResumeInTheDark()
    {
        if (_stillInLight)
        {
            return;
        }
        // From either SeeTheLight or Rampage, the enemy returns to its base speed and Move
        // animation.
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
        // Only an enemy in the dark reacts to light. Entering another area while slowed or
        // rampaging does not restart the shock timer.
        if (MoveState == EMoveState.InTheDark)
        {
            MoveState = EMoveState.SeeTheLight;
            // Entering light at 10 s with the default 2 s schedules the rampage for 12 s.
            _startRampageTime = Time.time + LightShockTime;
            if (SAnimator != null)
            {
                SAnimator.PlayAnimByName("InTheLight");
            }
            if (BodyMovement != null)
            {
                BodyMovement.SetMoveSpeedMulti(LightShockSpeedTimes);
            }
        }
    }

    public void GoRampage()
    {
        if (!HasDead())
        {
            MoveState = EMoveState.Rampage;
            if (BodyMovement != null)
            {
                BodyMovement.SetMoveSpeedMulti(RampageSpeedTimes);
            }
        }
    }
    
    protected override void Update()
    {
        base.Update();
        // The rampage starts on the first frame at or past the scheduled time, and only from
        // SeeTheLight.
        if (MoveState == EMoveState.SeeTheLight && Time.time >= _startRampageTime)
        {
            GoRampage();
        }
    }

    public override void OnDead(Bullet bullet)
    {
        base.OnDead(bullet);
        HidePowerUp();
    }
}
