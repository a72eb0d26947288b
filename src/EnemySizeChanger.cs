/*
 * Grows an enemy as it loses HP, scaling it from its starting size toward FinalSize on each hit
 * that does not kill it.
 */
using UnityEngine;
using DG.Tweening;
using MarchingBytes;
using Framework;

public class EnemySizeChanger : Enemy {
    public float FinalSize = 1f, ToFinalHPLosePercent = .7f;
    protected float _startSize = .3f;

    protected override void Start() {
        base.Start();
        // The scale set on the object replaces the field default as the starting size.
        _startSize = transform.localScale.x;
    }

    protected override void OnHitNotDieDo(Bullet bullet) {
        // Dividing by 1f makes the division floating-point. Dividing again by ToFinalHPLosePercent
        // means FinalSize is reached at 70% HP lost by default. Example: HPMax 100 with 65 HP left
        // gives 0.35 / 0.7 = 0.5, halfway between the two sizes.
        float lostTotalHpPercent = (HPMax - _hpCurrent) / 1f / HPMax;
        lostTotalHpPercent = lostTotalHpPercent / ToFinalHPLosePercent;
        if (lostTotalHpPercent > 1f)
            lostTotalHpPercent = 1f;
        float curSize = _startSize + (FinalSize - _startSize) * lostTotalHpPercent;
        transform.localScale = new Vector3(curSize, curSize, 1);
    }
}
