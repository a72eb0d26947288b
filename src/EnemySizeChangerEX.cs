/*
 * Shrinks an enemy as it loses HP and makes it faster the smaller it gets, updating both on each
 * hit that does not kill it.
 */
using UnityEngine;
using DG.Tweening;
using MarchingBytes;
using Framework;

public class EnemySizeChangerEX: Enemy {
    public float FinalSize = .3f, ToFinalHPLosePercent = .7f;
    protected float _startSize = 1f;

    protected override void Start() {
        base.Start();
        _startSize = transform.localScale.x;
    }

    protected override void OnHitNotDieDo(Bullet bullet) {
        float lostTotalHpPercent = (HPMax - _hpCurrent) / 1f / HPMax;
        lostTotalHpPercent = lostTotalHpPercent / ToFinalHPLosePercent;
        if (lostTotalHpPercent > 1f)
            lostTotalHpPercent = 1f;
        // The floor of 0.1 makes even a small first hit shrink the enemy by a tenth of the way.
        if (lostTotalHpPercent < .1f)
            lostTotalHpPercent = .1f;
        float curSize = _startSize - (_startSize - FinalSize) * lostTotalHpPercent;
        transform.localScale = new Vector3(curSize, curSize, 1);
        // The speed multiplier is (1 - size) × 12. Example: start size 1, FinalSize 0.3 and half
        // the way lost give size 0.65 and a multiplier of 4.2.
        BodyMovement.SetMoveSpeedMulti((1f - curSize) * 12);
    }
}
