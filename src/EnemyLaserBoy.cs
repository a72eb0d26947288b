/*
 * Runs a timed flying enemy through four actions. It flies down to a random height, shows a laser
 * focus, fires the laser and bullet, then flies back up and kills itself. Tween callbacks start
 * the focus and the final death. OtherInUpdate compares Time.time with the stored start times to
 * move from focus to attack and from attack to fly-out. OnDead hides every part and kills the
 * active tween, so no further step starts.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyLaserBoy : Enemy
{
    public enum EActions
    {
        FlyIn,
        LaserFocus,
        LaserAttack,
        FlyOut
    }

    // Inner Ref

    public GameObject LaserFocusGO;

    public GameObject LaserGO;

    public EnemyBullet BulletGO;

    public Tweener FlyTweener;

    public GameObject LightLed;

    // Editor Ref

    public float DistanceYMin = 2f;

    /// <summary>
    /// Target local y of the fly-in is a random value between DistanceYMin and DistanceYMax.
    /// </summary>
    public float DistanceYMax = 3f;

    public float FlyDuration = 2.5f;

    public float LaserPrepareDuration = 3f;

    public float LaserAttackDuration = 1f;

    // Reference

    // Local

    public EActions Action;

    protected float _laserFocusStartTime;

    protected float _laserAttackStartTime;

    protected override void Start()
    {
        // Starts at local y 6.5, the same height FlyOut returns to before the enemy removes
        // itself.
        base.transform.localPosition = new Vector3(0, 6.5f, 0);
        ActionFlyIn();
    }

    #region FSM
    public override void OnDead(Bullet bullet)
    {
        base.OnDead(bullet);
        LightLed.SetActive(false);
        LaserFocusGO.SetActive(false);
        LaserGO.SetActive(false);
        BulletGO.CancelInvoke();
        BulletGO.gameObject.SetActive(false);

        if (FlyTweener != null)
        {
            FlyTweener.Pause();
            // Killing without completing means the pending OnComplete never runs, so a dead enemy
            // neither starts its focus nor calls KillSelf again.
            FlyTweener.Kill(false);
        }
    }

    public void KillSelf()
    {
        OnDead(null);
    }

    protected override void OtherInUpdate()
    {
        if (Action == EActions.LaserFocus)
        {
            // With the default durations, the whole run takes 2.5 s of flying in, 3 s of focus, 1
            // s of attack and 2.5 s of flying out, 9 s in all.
            if (_laserFocusStartTime + LaserPrepareDuration <= Time.time)
            {
                ActionLaserAttack();
            }
        }
        else if (Action == EActions.LaserAttack)
        {
            if (_laserAttackStartTime + LaserAttackDuration <= Time.time)
            {
                FlyOut();
            }
        }
    }

    #endregion

    #region ACTION
    public void ActionFlyIn()
    {
        Action = EActions.FlyIn;
        // The stored tweener is what OnDead kills; ActionLaserFocus runs only when this descent
        // finishes.
        FlyTweener = transform.DOLocalMoveY(UnityEngine.Random.Range(DistanceYMin, DistanceYMax), FlyDuration).OnComplete(ActionLaserFocus);
    }

    public void ActionLaserFocus()
    {
        if (HasDead())
        {
            return;
        }
        Action = EActions.LaserFocus;
        LaserFocusGO.SetActive(true);
        _laserFocusStartTime = Time.time;
    }

    public void ActionLaserAttack()
    {
        Action = EActions.LaserAttack;
        if (HasDead())
        {
            return;
        }
        LaserGO.SetActive(true);
        BulletGO.gameObject.SetActive(true);
        _laserAttackStartTime = Time.time;
    }

    public void FlyOut()
    {
        if (HasDead())
        {
            return;
        }
        LaserGO.SetActive(false);
        Action = EActions.FlyOut;
        // Replaces the fly-in tweener, so OnDead still kills the one currently running; reaching
        // 6.5 ends in KillSelf.
        FlyTweener = transform.DOLocalMoveY(6.5f, FlyDuration).OnComplete(KillSelf);
    }
    #endregion
}
