/*
 * Gives an enemy a three-state reaction to light. Entering a LightDetectArea moves it from
 * InTheDark to SeeTheLight, which slows it and shows a power-up effect. If it is still in
 * SeeTheLight after LightShockTime seconds, Update fires the laser and switches to Rampage.
 * Leaving the light returns it to the dark only from SeeTheLight, and OnLaserShootEnd forces that
 * return after a shot. _stillInLight is set by stay callbacks and cleared on exit, and it decides
 * whether a delayed return goes ahead.
 */
using UnityEngine;
using DG.Tweening;
using MarchingBytes;
using Framework;

public class EnemyLightSensitiveEX : Enemy {
    public Simple2DAnimator Laser;
    public ParticleSystem PowerUpDisp;
    public float LightShockTime = 2f;
    public float LightShockSpeedTimes = .2f;
    private float _startRampageTime;
    public EMoveState MoveState;
    public enum EMoveState { InTheDark, SeeTheLight, Rampage }
    private bool _stillInLight;

    public void ShowPowerUp() {
        PowerUpDisp.gameObject.SetActive(true);
        // Stopping before playing restarts the effect from the beginning, even if it was still
        // running.
        PowerUpDisp.Stop();
        PowerUpDisp.Play();
    }

    public void HidePowerUp() {
        PowerUpDisp.gameObject.SetActive(false);
        PowerUpDisp.Stop();
        Laser.gameObject.SetActive(false);
    }

    protected override void OnTriggerEnter2DDoOther(Collider2D collision) {
        if (!HasDead() && collision.GetComponent<LightDetectArea>()) {
            CheckAndRunInLightState();
        }
    }

    protected override void OnTriggerStay2DDoOther(Collider2D collision) {
        if (!HasDead() && collision.GetComponent<LightDetectArea>()) {
            _stillInLight = true;
            CheckAndRunInLightState();
        }
    }

    protected void OnTriggerExit2D(Collider2D collision) {
        if (!HasDead() && collision.GetComponent<LightDetectArea>()) {
            _stillInLight = false;
            // The short delay lets trigger-stay callbacks from another light area set
            // _stillInLight again first, so leaving one of two overlapping areas does not drop the
            // enemy back into the dark.
            Invoke("ResumeInTheDark", 0.05f);
        }
    }

    public void ResumeInTheDark() {
        if (_stillInLight)
            return;
        // Only SeeTheLight reverts here; a Rampage in progress is left alone until
        // OnLaserShootEnd.
        if (MoveState == EMoveState.SeeTheLight) {
            MoveState = EMoveState.InTheDark;
            if (BodyMovement != null) {
                BodyMovement.SetMoveSpeedMulti(1f);
            }
            if (SAnimator != null) {
                SAnimator.PlayAnimByName("Move");
            }
            HidePowerUp();
        }
    }

    public void CheckAndRunInLightState() {
        if (MoveState == EMoveState.InTheDark) {
            MoveState = EMoveState.SeeTheLight;
            // With the default 2 seconds, first light at time 10 makes Update start the rampage at
            // time 12.
            _startRampageTime = Time.time + LightShockTime;
            if (SAnimator != null) {
                SAnimator.PlayAnimByName("InTheLight");
            }
            if (BodyMovement != null) {
                BodyMovement.SetMoveSpeedMulti(LightShockSpeedTimes);
            }
            ShowPowerUp();
        }
    }

    public void GoRampage() {
        if (!HasDead()) {
            MoveState = EMoveState.Rampage;
            Laser.gameObject.SetActive(true);
            Laser.PlayAnimByName("Boom");
            EnemyBullet enemyBullet = Laser.GetComponentInChildren<EnemyBullet>();
            if (enemyBullet != null) {
                enemyBullet.gameObject.SetActive(true);
            }
            Transform enemyDamageEft = Laser.transform.Find("EnemyBullet");
            if (enemyDamageEft != null) {
                enemyDamageEft.gameObject.SetActive(true);
            }
        }
    }

    public void OnLaserShootEnd() {
        MoveState = EMoveState.SeeTheLight;
        // Clearing the flag lets ResumeInTheDark pass its guard. If the enemy is still inside a
        // light area, the next stay callback starts a fresh shock cycle.
        _stillInLight = false;
        ResumeInTheDark();
    }

    protected override void Update() {
        base.Update();
        // Once GoRampage switches the state to Rampage, this check stops matching, so the rampage
        // starts once per cycle.
        if (MoveState == EMoveState.SeeTheLight && Time.time >= _startRampageTime) {
            GoRampage();
        }
    }

    public override void OnDead(Bullet bullet) {
        base.OnDead(bullet);
        HidePowerUp();
    }
}
