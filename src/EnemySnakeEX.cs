/*
 * Runs the same show, attack and hide loop as the plain snake, but the last attack of each loop is
 * swapped for a charged beam. ShowSelf schedules ordinary DoAttack calls and, when AttackAmount is
 * at least 2, a final DoAttackShootFocus. That turns on FocusGO and after FocusTime calls
 * DoAttackShootBeam, which swaps FocusGO for ShootBullet and activates EB. StopShootBeam turns
 * ShootBullet off 1.2 seconds later. HideSelf cancels all pending calls and switches the three
 * objects off, so they must be assigned, since HideSelf and the beam path use them without null
 * checks.
 */
using System;
using UnityEngine;

public class EnemySnakeEX : EnemyMotherAndChildren
{
    protected override void Start()
    {
        base.Start();
        float localY = UnityEngine.Random.Range(this.StartLocalYMin, this.StartLocalYMax);
        base.transform.localPosition = new Vector3(base.transform.localPosition.x, localY, base.transform.localPosition.z);
        this.ShowSelf(false);
    }

    public void ShowSelf(bool useRandomPosition = true)
    {
        this.ActState = EnemySnakeEX.EActState.Idle;
        if (useRandomPosition)
        {
            float localY = UnityEngine.Random.Range(this.ActAreaLocalYMin, this.ActAreaLocalYMax);
            base.transform.localPosition = new Vector3(base.transform.localPosition.x, localY, base.transform.localPosition.z);
        }
        if (!string.IsNullOrEmpty(this.ShowSelfPE))
        {
            SimpleParticleItem showParticle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName(this.ShowSelfPE, MonoSingleton<GamePlayCtrl>.Instance.GamePlay.transform);
            if (showParticle != null)
            {
                showParticle.transform.position = base.transform.position;
                showParticle.PlayParticle();
            }
        }
        if (!string.IsNullOrEmpty(this.ShowSelfSound))
        {
            MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(this.ShowSelfSound, false);
        }
        float delaySum = 0f;
        for (int i = 0; i < this.AttackAmount; i++)
        {
            if (i == 0)
            {
                base.Invoke("DoAttack", this.WaitAfterShowSelf);
            }
            else if (i == this.AttackAmount - 1)
            {
                // This is the last slot when AttackAmount is at least 2; with AttackAmount 1 only
                // the i == 0 branch runs and no beam is fired. The focus waits an extra
                // FocusDelayTime on top of the random gap.
                delaySum += UnityEngine.Random.Range(this.AttackIntervoleMin, this.AttackIntervoleMax);
                delaySum += this.FocusDelayTime;
                base.Invoke("DoAttackShootFocus", this.WaitAfterShowSelf + delaySum);
            }
            else
            {
                delaySum += UnityEngine.Random.Range(this.AttackIntervoleMin, this.AttackIntervoleMax);
                base.Invoke("DoAttack", this.WaitAfterShowSelf + delaySum);
            }
        }
        // Example with the defaults and gaps of 0.8 and 1.0: attacks come at 2 and 2.8, the focus
        // at 5.3, and the beam at 8.3, switching off at 9.5. delaySum is 3.3, so HideSelf comes at
        // 2 + 3.3 + 3 + 3 = 11.3. FocusTime is added even when no beam is scheduled.
        base.Invoke("HideSelf", this.WaitAfterShowSelf + delaySum + this.GoHideDelay + this.FocusTime);
    }

    public void ShowSelfAct()
    {
        this.ShowSelf(true);
    }

    public void DoAttack()
    {
        this.ActState = EnemySnakeEX.EActState.Attack;
        this.SAnimator.PlayAnimByName("Attack");
        if (!string.IsNullOrEmpty(this.AttackPE))
        {
            SimpleParticleItem attackParticle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName(this.AttackPE, MonoSingleton<GamePlayCtrl>.Instance.GamePlay.transform);
            if (attackParticle != null)
            {
                attackParticle.transform.position = base.transform.position;
                attackParticle.PlayParticle();
            }
        }
        if (!string.IsNullOrEmpty(this.AttackSound))
        {
            MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(this.AttackSound, false);
        }
        this.SpawnChildrenAndWrap();
        base.Invoke("ResumeIdleAnim", 0.6f);
    }

    /// <summary>
    /// The beam path never schedules ResumeIdleAnim, so ActState stays Attack until HideSelf.
    /// </summary>
    public void DoAttackShootFocus()
    {
        this.ActState = EnemySnakeEX.EActState.Attack;
        this.SAnimator.PlayAnimByName("Attack");
        this.FocusGO.SetActive(true);
        if (!string.IsNullOrEmpty(this.FocusSound))
        {
            MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(this.FocusSound, false);
        }
        // If HideSelf runs before FocusTime elapses, it cancels this call and no beam fires.
        base.Invoke("DoAttackShootBeam", this.FocusTime);
    }

    public void DoAttackShootBeam()
    {
        this.FocusGO.SetActive(false);
        this.ShootBullet.SetActive(true);
        this.EB.gameObject.SetActive(true);
        // StopShootBeam only switches ShootBullet off; EB stays active until HideSelf.
        base.Invoke("StopShootBeam", 1.2f);
    }

    protected void StopShootBeam()
    {
        this.ShootBullet.SetActive(false);
    }

    public void ResumeIdleAnim()
    {
        this.ActState = EnemySnakeEX.EActState.Idle;
        this.SAnimator.PlayAnimByName("Move");
    }

    public void HideSelf()
    {
        this.ActState = EnemySnakeEX.EActState.Hidden;
        // Must come before the ShowSelfAct Invoke below, which would otherwise be cancelled too.
        // It also drops any pending beam step.
        base.CancelInvoke();
        this.SAnimator.PlayAnimByName("Move");
        if (!string.IsNullOrEmpty(this.HideSelfPE))
        {
            SimpleParticleItem hideParticle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName(this.HideSelfPE, MonoSingleton<GamePlayCtrl>.Instance.GamePlay.transform);
            if (hideParticle != null)
            {
                hideParticle.transform.position = base.transform.position;
                hideParticle.PlayParticle();
            }
        }
        if (!string.IsNullOrEmpty(this.HideSelfSound))
        {
            MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(this.HideSelfSound, false);
        }
        base.transform.localPosition = new Vector3(base.transform.localPosition.x, 99f, base.transform.localPosition.z);
        MonoSingleton<GamePlayCtrl>.Instance.NeedUpdateLight();
        // Baseline for the escape check in OnHit.
        this._lastOnDamagePercent = (float)(this.HPMax - this._hpCurrent) / this.HPMax;
        float time = UnityEngine.Random.Range(this.HideTimeSecMin, this.HideTimeSecMax);
        base.Invoke("ShowSelfAct", time);
        // These are switched off here because an early hide cancels the beam steps that would
        // otherwise turn FocusGO and ShootBullet off.
        this.FocusGO.SetActive(false);
        this.ShootBullet.SetActive(false);
        this.EB.gameObject.SetActive(false);
    }

    protected override void OnHit(Bullet bullet, Collider2D collision, bool DoOnHitPESE = true, bool useHitPercent = false, float hitPercent = 1f, bool cancelRecordBullet = false)
    {
        base.OnHit(bullet, collision, true, false, 1f, false);
        if (this.HasDead())
        {
            return;
        }
        // Same escape rule as the plain snake. A hit while not Hidden that raises the lost-HP
        // fraction by EscapeDamagePercent or more since the baseline makes it flee; for example,
        // going from 0.10 to 0.45 passes the 0.34 default.
        if (this.ActState != EnemySnakeEX.EActState.Hidden)
        {
            float lostHpPercent = (float)(this.HPMax - this._hpCurrent) / this.HPMax;
            if (lostHpPercent - this._lastOnDamagePercent >= this.EscapeDamagePercent)
            {
                this._lastOnDamagePercent = lostHpPercent;
                if (!string.IsNullOrEmpty(this.EscapeSound))
                {
                    MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(this.EscapeSound, false);
                }
                this.HideSelf();
            }
        }
    }

    public override void OnDead(Bullet bullet)
    {
        base.OnDead(bullet);
        // Cancels the remaining attacks, beam steps and reappearance.
        base.CancelInvoke();
    }

    public EnemySnakeEX.EActState ActState;

    public float StartLocalYMin = 4.3f;

    public float StartLocalYMax = 4.8f;

    public float ActAreaLocalYMin = 2f;

    public float ActAreaLocalYMax = 3.8f;

    public string ShowSelfPE;

    public string HideSelfPE;

    public string AttackPE;

    public string ShowSelfSound;

    public string HideSelfSound;

    public string AttackSound;

    public string EscapeSound;

    public float HideTimeSecMin = 2f;

    public float HideTimeSecMax = 5f;

    public float WaitAfterShowSelf = 2f;

    public float AttackIntervoleMin = 0.6f;

    public float AttackIntervoleMax = 1.2f;

    public float GoHideDelay = 3f;

    public int AttackAmount = 3;

    private float _lastOnDamagePercent;

    public float EscapeDamagePercent = 0.34f;

    public GameObject FocusGO;

    public GameObject ShootBullet;

    public EnemyBullet EB;

    public string FocusSound;

    /// <summary>
    /// Extra wait before the focus, added on top of the random gap.
    /// </summary>
    public float FocusDelayTime = 1.5f;

    /// <summary>
    /// Seconds the focus stays on before the beam fires; this is also added to the hide time.
    /// </summary>
    public float FocusTime = 3f;

    public enum EActState
    {
        Hidden,
        Idle,
        Attack
    }
}
