/*
 * Slows an enemy when light first reaches it. After LightShockTime seconds in that state, it
 * leaves play in a puff of smoke two to three seconds later and scores 50 points in Endless mode.
 * Leaving the light restores normal speed after a short delay, unless a stay callback has flagged
 * it as still lit. A death caused by a bullet calls the player's OnHit with this enemy, and hits
 * that do not kill show a curse effect on the game-play panel.
 */
using System;
using UnityEngine;
using DG.Tweening;
using MarchingBytes;
using Framework;
using CodeStage.AntiCheat.ObscuredTypes;

public class EnemyMandra : Enemy {
    public float LightShockTime = 2f;
    public float LightShockSpeedTimes = .2f;
    public float RampageSpeedTimes = 5f;
    private float _startRampageTime;
    public EMoveState MoveState;
    public enum EMoveState { InTheDark, SeeTheLight, LightBoom }
    private bool _stillInLight;

    protected override void OnTriggerEnter2DDoOther(Collider2D collision) {
        if (!HasDead() && collision.GetComponent<LightDetectArea>()) {
            CheckAndRunInLightState();
        }
    }

    /// <summary>
    /// Unlike entering, staying in light only sets the flag; it never restarts the light state
    /// after a return to the dark.
    /// </summary>
    protected override void OnTriggerStay2DDoOther(Collider2D collision) {
        if (!HasDead() && collision.GetComponent<LightDetectArea>()) {
            _stillInLight = true;
        }
    }

    protected void OnTriggerExit2D(Collider2D collision) {
        if (!HasDead() && collision.GetComponent<LightDetectArea>()) {
            _stillInLight = false;
            // The delay gives stay callbacks from an overlapping light area time to set the flag
            // again first.
            Invoke("ResumeInTheDark", 0.05f);
        }
    }

    public void ResumeInTheDark() {
        if (_stillInLight)
            return;
        MoveState = EMoveState.InTheDark;

        if (BodyMovement != null) {
            BodyMovement.SetMoveSpeedMulti(1f);
        }
        if (SAnimator != null) {
            SAnimator.PlayAnimByName("Move");
        }
    }

    public void CheckAndRunInLightState() {
        if (MoveState == EMoveState.InTheDark) {
            MoveState = EMoveState.SeeTheLight;
            _startRampageTime = Time.time + LightShockTime;
            if (BodyMovement != null) {
                BodyMovement.SetMoveSpeedMulti(LightShockSpeedTimes);
            }
        }
    }

    public void GoRampage() {
        // Escape runs after a random delay between 2 and 3 seconds. That timer keeps running even
        // if the enemy returns to the dark in the meantime, and only OnDead's CancelInvoke stops
        // it.
        Invoke("Escape", UnityEngine.Random.Range(2f,3f));
    }

    protected void Escape() {
        if (!HasDead()) {
            State = EState.Dead;
            SimpleParticleItem bombPI = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName("ParticleEnemyThingPools.StoneSmoke",
                MonoSingleton<GamePlayCtrl>.Instance.GamePlay.transform);
            if (bombPI != null) {
                bombPI.transform.position = transform.position;
                bombPI.PlayParticle();
            }

            if(MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless) {
                EndlessLevelModeCtrl elmc = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode;
                // Both totals are read as ObscuredInt and raised by 50 each; for example, 120
                // becomes 170.
                elmc.BonusScoreThisLevel = (ObscuredInt)elmc.BonusScoreThisLevel + 50;
                elmc.ScoreGotInRuntime = (ObscuredInt)elmc.ScoreGotInRuntime + 50;
                SimpleParticleItem scorePI = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName("ParticleEnemyThingPools.RankScore",
                    MonoSingleton<GamePlayCtrl>.Instance.GamePlay.transform);
                if (scorePI != null) {
                    scorePI.transform.position = transform.position;
                    scorePI.PlayParticle();
                }
            }

            DestroyMe();
        }
    }

    protected override void Update() {
        base.Update();
        if(MoveState == EMoveState.SeeTheLight && Time.time >= _startRampageTime) {
            GoRampage();
        }
    }

    public override void OnDead(Bullet bullet) {
        base.OnDead(bullet);
        // Cancels any pending Escape or ResumeInTheDark, so a dead enemy neither escapes nor
        // changes state.
        CancelInvoke();
        // Only a bullet-caused death calls the player's OnHit.
        if (bullet != null) {
           MonoSingleton<GamePlayCtrl>.Instance.Player.OnHit(this, dieEffect:true);
        }
    }

    protected override void OnHitNotDieDo(Bullet bullet) {
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.OnCurseEffect.DispOnCurse();
    }
}
