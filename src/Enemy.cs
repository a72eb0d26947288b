using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the enemies. It sits in a wrap turned towards the side it comes from, so its local -y
/// points at the player. A bullet delivered to its trigger takes the bullet's damage from its HP,
/// once per bullet; at zero HP it dies, counts as a kill and is removed.
/// </summary>
public class Enemy : MonoBehaviour
{
    public enum EState
    {
        Alive,
        Dead
    }

    /// <summary>
    /// Flesh bleeds when hit; the others give their own particle instead.
    /// </summary>
    public enum ESkinType
    {
        Flesh,
        Metal,
        Shell,
        Glass
    }

    public EnemyMovement BodyMovement;

    public Simple2DAnimator SAnimator;

    public SpriteRenderer SR;

    public int HPMax = 100;

    public int Idx;

    /// <summary>
    /// "PoolDir.Name" of the effect played where it dies.
    /// </summary>
    public string FXNameOnDead = "";

    public ESkinType SkinType;

    public EState State;

    protected int _hpCurrent;

    protected Collider2D _collider;

    protected Rigidbody2D _rgdBody;

    protected JumpMovement _jumpMovement;

    protected EnemyWrapBase _wrap;

    protected List<int> _beHitBulletIdxes = new List<int>();

    protected virtual void Awake()
    {
        _hpCurrent = HPMax;
        _collider = GetComponent<Collider2D>();
        _rgdBody = GetComponent<Rigidbody2D>();
        _wrap = GetComponentInParent<EnemyWrapBase>();
        _jumpMovement = BodyMovement as JumpMovement;
        if (_jumpMovement != null)
        {
            _jumpMovement.OnStateChange = OnJumpStateChangeDo;
        }
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
        if (!HasDead())
        {
            OtherInUpdate();
        }
    }

    protected virtual void OtherInUpdate()
    {
    }

    public bool HasDead()
    {
        return State == EState.Dead;
    }

    public float GetLoseHPPercent()
    {
        return (float)(HPMax - _hpCurrent) / HPMax;
    }

    public void AddBulletIdx(int idx)
    {
        _beHitBulletIdxes.Add(idx);
    }

    /// <summary>
    /// The index of the last bullet that hit it, -1 before any.
    /// </summary>
    public int GetLatestBulletIdx()
    {
        if (_beHitBulletIdxes.Count == 0)
        {
            return -1;
        }
        return _beHitBulletIdxes[_beHitBulletIdxes.Count - 1];
    }

    protected virtual void OnTriggerEnter2D(Collider2D collision)
    {
        if (!CheckBulletHit(collision))
        {
            OnTriggerEnter2DDoOther(collision);
        }
    }

    protected virtual void OnTriggerStay2D(Collider2D collision)
    {
        if (!CheckBulletHit(collision))
        {
            OnTriggerStay2DDoOther(collision);
        }
    }

    /// <summary>
    /// False when the collider is no bullet. A bullet that is not spent, can damage and has not
    /// hit this enemy before hits it, and is told the damage it did.
    /// </summary>
    private bool CheckBulletHit(Collider2D collision)
    {
        Bullet bullet = collision.GetComponent<Bullet>();
        if (bullet == null)
        {
            return false;
        }
        if (!HasDead() && !bullet.HasDead() && bullet.CanDamage && !_beHitBulletIdxes.Contains(bullet.Idx))
        {
            int hpBefore = _hpCurrent;
            OnHit(bullet, collision);
            bullet.OnBeHit(gameObject, 1, hpBefore - _hpCurrent);
        }
        return true;
    }

    protected virtual void OnTriggerEnter2DDoOther(Collider2D collision)
    {
    }

    protected virtual void OnTriggerStay2DDoOther(Collider2D collision)
    {
    }

    /// <summary>
    /// Takes the bullet's damage (or hitPercent of HPMax), records the bullet so that it hits only
    /// once, then dies or reacts, then shows the hit: the effects know by then whether it died.
    /// </summary>
    protected virtual void OnHit(Bullet bullet, Collider2D collision, bool DoOnHitPESE = true, bool useHitPercent = false, float hitPercent = 1f, bool cancelRecordBullet = false)
    {
        int damage = useHitPercent ? (int)(HPMax * hitPercent) : bullet.Damage;
        _hpCurrent -= damage;
        if (_hpCurrent < 0)
        {
            _hpCurrent = 0;
        }
        if (!cancelRecordBullet)
        {
            AddBulletIdx(bullet.Idx);
        }
        if (bullet.BForce != null)
        {
            OnBulletForceHitDo(bullet);
        }
        if (_hpCurrent <= 0)
        {
            OnDead(bullet);
        }
        else
        {
            OnHitNotDieDo(bullet);
        }
        if (DoOnHitPESE)
        {
            MonoSingleton<GamePlayCtrl>.Instance.FXCtrlObj.PlayEnemyOnHitFx(this, bullet, collision);
        }
    }

    protected virtual void OnBulletForceHitDo(Bullet bullet)
    {
    }

    protected virtual void OnHitNotDieDo(Bullet bullet)
    {
    }

    /// <summary>
    /// Marks it dead, stops its movement and counts the kill. Killed by a bullet, the hit effects
    /// show the death; otherwise its death effect plays here. It is removed a frame later, so the
    /// subclasses can still tidy up after this.
    /// </summary>
    public virtual void OnDead(Bullet bullet)
    {
        State = EState.Dead;
        if (BodyMovement != null)
        {
            BodyMovement.enabled = false;
        }
        GamePlayCtrl gamePlayCtrl = MonoSingleton<GamePlayCtrl>.Instance;
        if (gamePlayCtrl.RuntimeStat != null)
        {
            gamePlayCtrl.RuntimeStat.AddToCache(GameStatistic.EItem.KillNum);
        }
        if (bullet == null)
        {
            PlayFXOnDead();
        }
        StartCoroutine(DestroyNextFrame());
    }

    /// <summary>
    /// Its death effect (FXNameOnDead) where it stands.
    /// </summary>
    public void PlayFXOnDead()
    {
        if (string.IsNullOrEmpty(FXNameOnDead))
        {
            return;
        }
        GamePlayCtrl gamePlayCtrl = MonoSingleton<GamePlayCtrl>.Instance;
        SimpleAnimFX fx = gamePlayCtrl.PlayObjMgr.GetFXByFullName(FXNameOnDead, gamePlayCtrl.FXCtrlObj.FXPlayParent);
        if (fx != null)
        {
            fx.transform.position = transform.position;
        }
    }

    private IEnumerator DestroyNextFrame()
    {
        yield return null;
        DestroyMe();
    }

    public void DestroyMe()
    {
        MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.DestroyObj(this);
    }

    /// <summary>
    /// Plays Jump when it takes off and Stand when it lands.
    /// </summary>
    public virtual void OnJumpStateChangeDo()
    {
        if (HasDead() || SAnimator == null)
        {
            return;
        }
        if (_jumpMovement.State == JumpMovement.EState.Fly)
        {
            SAnimator.PlayAnimByName("Jump");
        }
        else
        {
            SAnimator.PlayAnimByName("Stand");
        }
    }

    public virtual void ResumeMovement()
    {
        if (BodyMovement != null)
        {
            BodyMovement.enabled = true;
        }
    }
}
