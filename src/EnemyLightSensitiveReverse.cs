/*
 * Keeps an enemy hidden in the dark, where it ignores most collisions. It comes out after being
 * lit for ComeOutDuration seconds, or once it has moved down to LowestLocalY. Light contact is
 * tracked with timestamps: enter records when lighting began, enter and stay cancel any pending
 * exit, and exit schedules a one-second grace period that Update checks before sending it back
 * into the dark. Coming out raises its speed multiplier, plays ComeOut and switches its layer, and
 * going back reverses each of these.
 */
using UnityEngine;
using DG.Tweening;
using MarchingBytes;
using Framework;

public class EnemyLightSensitiveReverse : Enemy {
    public float StartAlpha = 0.5f;
    public float LowestLocalY = 2f;
    public float ComeOutDuration = 2f, ComeOutMoveSpdMulti = 2f;
    private float _illuStartAt = -1f;
    private float _setNotInLightAt = -1f;
    public EMoveState MoveState;
    public enum EMoveState { InTheDark, ComeOut }
    private bool _stillInLight;

    protected void CheckLight(Collider2D collision, bool setStart = false) {
        if (!HasDead() && collision.GetComponent<LightDetectArea>()) {
            if (setStart) {
                // Only the enter path restarts the lighting timer, so staying in light keeps
                // counting from the first contact.
                _illuStartAt = Time.time;
            }
            _setNotInLightAt = -1f;
            _stillInLight = true;
        }
    }

    protected override void OnTriggerEnter2D(Collider2D collision) {
        CheckLight(collision, true);
        Bullet bullet = collision.GetComponent<Bullet>();
        // Armor-penetrating bullets deal damage even while the enemy is hidden.
        if (bullet != null && bullet.CanPenetrateArmor) {
            if (!HasDead() && !bullet.HasDead() && bullet.CanDamage) {
                bool hasBeHitBefore = false;
                // A bullet whose index is already in the list has hit before and is skipped, so
                // one bullet damages this enemy at most once.
                if (_beHitBulletIdxes.Count > 0) {
                    for (int i = 0; i < _beHitBulletIdxes.Count; i++) {
                        if (bullet.Idx == _beHitBulletIdxes[i]) {
                            hasBeHitBefore = true;
                        }
                    }
                }
                if (!hasBeHitBefore) {
                    int curHp = _hpCurrent;
                    OnHit(bullet, collision);
                    // The damage reported back to the bullet is the HP difference across OnHit;
                    // for example, 40 before and 25 after gives 15.
                    bullet.OnBeHit(gameObject, hitNum: 1, dmg: curHp - _hpCurrent);
                }
            }
        } else {
            // A regular bullet hitting the hidden enemy below local y 5 shows the Shapeless tip
            // and is otherwise ignored.
            if (bullet != null && transform.localPosition.y < 5f && MoveState == EMoveState.InTheDark) {
                MonoSingleton<UICanvas>.Instance.CautionsCtrl.CheckAndShowTip("Shapeless");
                UICautionsCtrl.SetCautionNeverShow("Shapeless");
                return;
            } else {
                // Any other contact while hidden, including a regular bullet higher up, gets no
                // base handling.
                if (MoveState == EMoveState.InTheDark)
                    return;
                base.OnTriggerEnter2D(collision);
            }
        }
    }

    protected override void OnTriggerStay2D(Collider2D collision) {
        CheckLight(collision);
        if (MoveState == EMoveState.InTheDark)
            return;

        base.OnTriggerStay2D(collision);
    }

    protected void OnTriggerExit2D(Collider2D collision) {
        if (collision.GetComponent<Bullet>() != null)
            return;
        if (!HasDead() && collision.GetComponent<LightDetectArea>()) {
            // Leaving the light only schedules the return one second later. Re-entering or a stay
            // callback within that time resets the schedule to -1 in CheckLight.
            _setNotInLightAt = Time.time + 1f;
        }
    }

    public void ResumeInTheDark() {
        if (_stillInLight)
            return;
        MoveState = EMoveState.InTheDark;
        if (SAnimator != null) {
            SAnimator.PlayAnimByName("Move");
        }
        if (BodyMovement != null) {
            BodyMovement.SetMoveSpeedMulti(1f);
        }
        gameObject.layer = 15;
    }

    public void GoComeOut() {
        MoveState = EMoveState.ComeOut;
        SAnimator.PlayAnimByName("ComeOut");
        if (BodyMovement != null) {
            BodyMovement.SetMoveSpeedMulti(ComeOutMoveSpdMulti);
        }
        gameObject.layer = 11;
    }

    public void CheckAndComeOut() {
        if (_stillInLight && MoveState == EMoveState.InTheDark &&
            _illuStartAt + ComeOutDuration <= Time.time) {
            GoComeOut();
            return;
        }
        // Reaching LowestLocalY forces the enemy out whether or not it is lit. After a return to
        // the dark below that height, the next Update brings it out again.
        if (transform.localPosition.y <= LowestLocalY && MoveState == EMoveState.InTheDark) {
            GoComeOut();
        }
    }

    protected override void Update() {
        base.Update();
        if (_setNotInLightAt > 0 && _setNotInLightAt <= Time.time) {
            _setNotInLightAt = -1f;
            _stillInLight = false;
            ResumeInTheDark();
        }
        CheckAndComeOut();
    }

    public override void OnDead(Bullet bullet) {
        base.OnDead(bullet);

    }
}
