/*
 * Drives a moth whose rotation flips direction at random intervals and speeds up the lower it
 * sits. Its sprite tweens to a new random colour every 0.3 seconds until it dies.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Framework;
using MarchingBytes;

public class EnemyMoth : Enemy {
    public Rotater Rt;

    public float RotateChangeMinSec = 0.3f;
    public float RotateChangeMaxSec = 3;
    public float RotateAdditionTimesUnity = 0.2f;

    private float _nextDirChangeTime;
    private int _dir = 1;
    private float _initRtSpeed;

    protected override void Start() {
        base.Start();
        InvokeRepeating("ChangeColor", 0, 0.3f);
        _initRtSpeed = Rt.Speed;
        _nextDirChangeTime = Time.time + UnityEngine.Random.Range(RotateChangeMinSec, RotateChangeMaxSec);
        // Random.Range with ints excludes the upper bound, so each starting direction is chosen
        // half the time.
        if (UnityEngine.Random.Range(0, 2) == 0)
            _dir = -1;
    }

    protected override void Update() {
        base.Update();
        if (_nextDirChangeTime >= 0 && Time.time >= _nextDirChangeTime) {
            _nextDirChangeTime = Time.time + UnityEngine.Random.Range(RotateChangeMinSec, RotateChangeMaxSec);
            ChangeRotateDirection();
        }
        // With the default 0.2, local y 1 gives a factor of 1 + 0.2 × 5 = 2, double the initial
        // speed; y 6 gives exactly the initial speed.
        Rt.Speed = _initRtSpeed * (1f + RotateAdditionTimesUnity * (6f - transform.localPosition.y)) * _dir;
    }

    public void ChangeColor() {
        Color targetColor = new Color(UnityEngine.Random.Range(0.4f, 1f),
            UnityEngine.Random.Range(0.4f, 1f),
            UnityEngine.Random.Range(0.4f, 1f), 1);
        SR.DOColor(targetColor, 0.2f);
    }

    public void ChangeRotateDirection() {
        _dir = -_dir;
    }

    public override void OnDead(Bullet bullet) {
        base.OnDead(bullet);
        CancelInvoke();
        // Setting -1 stops the direction-change check in Update, although the speed is still
        // recomputed every frame.
        _nextDirChangeTime = -1f;
    }
}
