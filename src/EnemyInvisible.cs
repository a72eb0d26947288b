/*
 * Fades the enemy's sprite out and back in without end, and stops the looping tween when the enemy
 * dies.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyInvisible : Enemy
{
    // Reference

    private Sequence _seq;

    protected override void Start()
    {
        base.Start();
        Sequence seq = DOTween.Sequence();
        _seq = seq;
        seq.Append(SR.DOFade(0, 1.5f));
        // One loop takes 1.5 s to vanish, stays hidden for 0.8 s, then takes 1.5 s to reappear:
        // 3.8 s in all, and -1 repeats it forever.
        seq.Append(SR.DOFade(1, 1.5f).SetDelay(0.8f));
        seq.SetLoops(-1);
    }

    public override void OnDead(Bullet bullet)
    {
        base.OnDead(bullet);
        if (_seq != null)
        {
            // Ends the fading on a dead enemy.
            _seq.Kill();
        }
    }
}
