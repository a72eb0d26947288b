/*
 * Runs a snake enemy that loops through showing up, attacking and hiding, all timed with Unity's
 * Invoke. ShowSelf schedules the attacks and then HideSelf. HideSelf cancels whatever is pending
 * and schedules ShowSelfAct, which starts the next loop at a random height. OnHit can cut a loop
 * short once enough HP has been lost since the last hide, and OnDead cancels all pending calls so
 * the loop stops.
 */
using System;
using UnityEngine;

public class EnemySnake : EnemyMotherAndChildren
{
    protected override void Start()
    {
        base.Start();
        // The first appearance uses the StartLocalY range, and ShowSelf(false) keeps this height
        // instead of rerolling it in the act area.
        float localY = UnityEngine.Random.Range(this.StartLocalYMin, this.StartLocalYMax);
        base.transform.localPosition = new Vector3(base.transform.localPosition.x, localY, base.transform.localPosition.z);
        this.ShowSelf(false);
    }

    public void ShowSelf(bool useRandomPosition = true)
    {
        this.ActState = EnemySnake.EActState.Idle;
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
        // delaySum adds up the random gaps between attacks. With the defaults and gaps of 0.8 and 1.0,
        // attacks run at 2, 2.8 and 3.8 and hiding happens at 6.8. With AttackAmount 0 there are
        // no attacks and hiding happens at WaitAfterShowSelf + GoHideDelay.
        float delaySum = 0f;
        for (int i = 0; i < this.AttackAmount; i++)
        {
            if (i == 0)
            {
                // The first attack gets no random gap; only the later ones add to delaySum.
                base.Invoke("DoAttack", this.WaitAfterShowSelf);
            }
            else
            {
                delaySum += UnityEngine.Random.Range(this.AttackIntervoleMin, this.AttackIntervoleMax);
                base.Invoke("DoAttack", this.WaitAfterShowSelf + delaySum);
            }
        }
        base.Invoke("HideSelf", this.WaitAfterShowSelf + delaySum + this.GoHideDelay);
    }

    /// <summary>
    /// Invoke can only call parameterless methods by name, so HideSelf schedules this wrapper to
    /// reach ShowSelf with a random position.
    /// </summary>
    public void ShowSelfAct()
    {
        this.ShowSelf(true);
    }

    /// <summary>
    /// Spawns children through the base class, then ResumeIdleAnim returns the snake to Idle and
    /// the Move animation 0.6 seconds later.
    /// </summary>
    public void DoAttack()
    {
        this.ActState = EnemySnake.EActState.Attack;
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

    public void ResumeIdleAnim()
    {
        this.ActState = EnemySnake.EActState.Idle;
        this.SAnimator.PlayAnimByName("Move");
    }

    public void HideSelf()
    {
        this.ActState = EnemySnake.EActState.Hidden;
        // Drops every pending Invoke on this component, including the remaining attacks and a
        // scheduled HideSelf, so an early hide from OnHit ends the old loop. ShowSelfAct is
        // scheduled after this line so that it is not cancelled too.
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
        // Baseline lost-HP fraction for the next escape check in OnHit.
        this._lastOnDamagePercent = (float)(this.HPMax - this._hpCurrent) / this.HPMax;
        float time = UnityEngine.Random.Range(this.HideTimeSecMin, this.HideTimeSecMax);
        base.Invoke("ShowSelfAct", time);
    }

    protected override void OnHit(Bullet bullet, Collider2D collision, bool DoOnHitPESE = true, bool useHitPercent = false, float hitPercent = 1f, bool cancelRecordBullet = false)
    {
        // The optional arguments passed in are ignored, and the base always gets these fixed
        // values.
        base.OnHit(bullet, collision, true, false, 1f, false);
        if (this.HasDead())
        {
            return;
        }
        if (this.ActState != EnemySnake.EActState.Hidden)
        {
            float lostHpPercent = (float)(this.HPMax - this._hpCurrent) / this.HPMax;
            // Example: HPMax 1000 and HP falling to 650 gives 0.35 lost against a baseline of 0.
            // That reaches 0.34, so the snake flees and the baseline becomes 0.35, and the next
            // escape needs 0.69 lost. Hits while Hidden never count.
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
        // Stops pending attacks, hides and reappearances so the dead snake does not act again.
        base.CancelInvoke();
    }

    public EnemySnake.EActState ActState;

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

    /// <summary>
    /// Number of DoAttack calls in each loop; with 0 the snake only shows and then hides.
    /// </summary>
    public int AttackAmount = 3;

    /// <summary>
    /// Fraction of HPMax lost, from 0 to 1, at the last escape or hide.
    /// </summary>
    private float _lastOnDamagePercent;

    public float EscapeDamagePercent = 0.34f;

    public enum EActState
    {
        Hidden,
        Idle,
        Attack
    }
}
