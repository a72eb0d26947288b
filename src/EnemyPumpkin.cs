/*
 * Speeds an enemy up a little on each OtherInUpdate call until its move-speed multiplier reaches
 * MaxSpeedMulti.
 */
using UnityEngine;
using DG.Tweening;
using Framework;
using MarchingBytes;

public class EnemyPumpkin : Enemy {
    public float MaxSpeedMulti = 5f, SpeedMultiDelta = 0.02f;

    protected override void OtherInUpdate() {
        // The check comes before the add, so the multiplier can overshoot the cap by less than one
        // SpeedMultiDelta; for example, 4.99 becomes 5.01.
        if(BodyMovement.GetMoveSpeedMulti() < MaxSpeedMulti) {
            BodyMovement.SetMoveSpeedMulti(BodyMovement.GetMoveSpeedMulti() + SpeedMultiDelta);
        }
    }
}
