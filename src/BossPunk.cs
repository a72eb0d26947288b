/*
 * Runs a boss that slides into place and then loops through randomly chosen attacks: missile
 * volleys, a drill, a charged laser cannon guarded by rotating protect groups, and a timed summon
 * of spawners. Each attack, when it ends, schedules the next one through Invoke. Progress is split
 * into three StateStyle phases chosen from GetLoseHPPercent in CheckStateChange, and most attacks
 * read the phase for their counts, timings and prefab groups. OtherInUpdate polls the drill and
 * cannon charge timers, summon expiry and player HP every frame, while OnHitNotDieDo lets enough
 * damage during a charge cancel the drill or cannon. Shared fields carry data from the scheduling
 * calls to the callbacks that run later: missile settings, the drill and cannon state enums, start
 * HP and time snapshots, and two flags that say whether another action should follow.
 */
using UnityEngine;
using DG.Tweening;
using ZP;

public class BossPunk : EnemyBoss
{
	public enum EActState
	{
		Enter,
		Missiles,
		LaserBoysSummon,
		LaserCannon,
		Drill
	}
	public enum ELaserCannonState
	{
		NotStart,
		Preparing,
		FocusAttack,
		Attack,
		Fail
	}
	public enum EDrillState
	{
		NotStart,
		Preparing,
		Attack,
		Fail
	}
	public enum EStateStyle
	{
		State1,
		State2,
		State3,
	}

	/// <summary>
	/// Current phase; it only moves forward (State1 to State2 to State3) in CheckStateChange, and
	/// the phase picks delays, missile counts, protect groups and summon spawners.
	/// </summary>
	public EStateStyle	StateStyle;
	public Rotater			RT;
	public GameObject		HeadUp, HeadDown;
	public GameObject		MissileGuns;
	public float			SetPointLocalY = 4f;
	public SpriteRenderer[] HitEffectSRs;

	public float			ActionDelayState1 = 2f, ActionDelayState2 = 1f, ActionDelayState3 = 0.5f;
	public float			GoState2Percent = 0.3f, GoState3Percent = 0.7f;
	/// <summary>
	/// Holds the looping head tween started by HeadDownSwing; DoLaserCannonPerpare kills all tweens
	/// on HeadDown, including this one.
	/// </summary>
	public Tweener 			TwHeadDown;

	public BossPunkMissileLaunchPoint[] 
							MissileLauchLeftPoints, MissileLauchRightPoints;
	/// <summary>
	/// Missile settings written by LaunchMissilesSeq and LaunchMissilesConcurrent and read by
	/// ActionMissiles when it actually runs, so a delayed ActionMissiles uses whatever values are
	/// stored at that moment.
	/// </summary>
	protected int			_missileCnt = 6;
	protected int			_lauchStyle = 1;			// 1 : Sequence , 2 : concurrent
	protected float			_seqLauchInterval = 1f;

	public EActState		ActState;
	protected EActState		_lastActState;
	protected EActState		_lastUpActState, _lastDownActState;

	public GameObject		ProtecterGO;
	public GameObject		BadDamageGO;

	public GameObject		StateChangeGO;

	/// <summary>
	/// While positive, RunNextAction passes 3 instead of 4 to RandomIdx and decrements it; a summon
	/// sets it back to 3.
	/// </summary>
	protected int			_summonCD = 0	;

	//== Drill
	protected EDrillState 	_drillState = EDrillState.NotStart;
	protected float			_drillPrepareStartAt = 0;
	/// <summary>
	/// Stays 0 until the drill's slide-out tween ends, so during that first second the fail check
	/// (_drillStartHp - _hpCurrent) is negative and cannot trigger.
	/// </summary>
	protected int			_drillStartHp = 0;
	public GameObject		DrillGO;
	public float			DrillPrepareDuration = 3f;
	public int				DrillFailHpReduce = 550;
	protected Tweener		DrillTweener;
	/// <summary>
	/// True for drills started by RunNextAction, so they chain into the next action; false for
	/// drills scheduled during a summon, whose end starts the next action instead.
	/// </summary>
	protected bool			_needActionAfterDrill = true;

	public string			SoundDrillStart;
	//== /Drill

	//== LaserCannon
	protected ELaserCannonState 
							_laserCannonState = ELaserCannonState.NotStart;
	public BossPunkLaserProtectGroup[] 
							LaserCannonProtect1Grps ;
	public BossPunkLaserProtectGroup[] 
							LaserCannonProtect2Grps ;
	public BossPunkLaserProtectGroup[] 
							LaserCannonProtect3Grps ;
	public BossPunkLaserProtectGroup[] 
							LaserCannonProtect2HardGrps;
	public BossPunkLaserProtectGroup[] 
							LaserCannonProtect3HardGrps;
	protected BossPunkLaserProtectGroup 
							_currentLaserCannonPG = null;
	public GameObject 		LaserCannonGun;
	public GameObject		LaserPreparePEGO;
	public GameObject		LaserProtectOnHitPEGO;
	public EnemyBullet		LaserCannonBullet;
	public Simple2DAnimator LaserS2D;
	public int			ProtectCanDamage = 120;
	public float 			LaserCannonPrepareDuration = 5f;	// 不要小于1秒
	public int 				LaserCannonFailHPReduce = 600;
	
	protected int 			_protectDamaged = 0;
	protected float 		_laserCannonPrepareStartTime;
	protected int 			_laserCannonStartHP;
	/// <summary>
	/// Same role as _needActionAfterDrill, but for the laser cannon: false while the cannon is only
	/// a side attack of a summon.
	/// </summary>
	protected bool 			_needNextActionAfterLaserCannon = true;

	public string			SoundLaserCannonPrepare;
	public string			SoundLaserCannonAttack;
	//== /LaserCannon

	//== BoySummon
	public ShieldBodyPart	ShieldBody;
	protected int			_shieldDamageTaken;
	public float			ShieldDurationState1 = 2f, ShieldDurationState2 = 2.5f, ShieldDurationState3 = 3f;
	public int				ShieldBadDamageHP = 600;

	protected float			_currentSummonTime = 0f;
	public float			LaserBoySummonDurationS1 = 20, LaserBoySummonDurationS2 = 30, LaserBoySummonDurationS3 = 30;
	/// <summary>
	/// Large start value; it is only read while _currentSummon is not null, and
	/// ActionLaserBoySummon sets it to Time.time first.
	/// </summary>
	protected float			_summonStartTime = 999999;
	public EnemySpawnerStyle02 
							SummonS1, SummonS2, SummonS3;
	public EnemySpawnerStyle02
							AngrySpawner;
	protected EnemySpawnerStyle02 
							_currentSummon;
	//== /BoySummon

	protected int			_lastRecPlayerHP = -1;

	private bool			_hasShowedDrillCaution = false;
	private bool			_hasShowedLPCaution = false;

	/// <summary>
	/// Delay between one finished action and the next in DelayToRunNextAction; falls back to the
	/// State1 value.
	/// </summary>
	public float GetActionDelay()
	{
		if( StateStyle == EStateStyle.State1 )
			return ActionDelayState1;
		else if( StateStyle == EStateStyle.State2 )
			return ActionDelayState2;
		else if( StateStyle == EStateStyle.State3 )
			return ActionDelayState3;
		return ActionDelayState1;
	}

	public void LauchMissileLeft(int positionIdx)
	{
		MissileLauchLeftPoints[positionIdx].Launch();
	}

	public void LauchMissileRight(int positionIdx)
	{
		MissileLauchRightPoints[positionIdx].Launch();
	}

	public void StartBodySwing()
	{
		// Endless yoyo between the current Y and 3.9, one second each way.
		transform.DOLocalMoveY(3.9f, 1f).SetLoops(-1, LoopType.Yoyo);
	}

	public void StartHeadUpBreath()
	{
		// Each breath first eases to a start offset, then switches to an endless yoyo in the
		// OnComplete callback.
		HeadUp.transform.DOLocalMoveY(-0.1f, 0.5f).OnComplete(HeadUpSwing);

		Debug.Log("StartHeadDownBreath");
	}

	protected void HeadUpSwing()
	{
		HeadUp.transform.DOLocalMoveY(0.1f, 2.5f).SetLoops(-1, LoopType.Yoyo);
	}

	public void StartHeadDownBreath()
	{
		HeadDown.transform.DOLocalMoveY(-1.67f, 0.5f).OnComplete(HeadDownSwing);

		Debug.Log("StartHeadDownBreath");
	}

	protected void HeadDownSwing()
	{
		TwHeadDown = HeadDown.transform.DOLocalMoveY(-2.1f, 1.5f).SetLoops(-1, LoopType.Yoyo);
	}

	public void StartMissileGunsBreath()
	{
		MissileGuns.transform.DOLocalMoveY(-1.1f, 2f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
	}

	public void ShowOnBadDamaged()
	{
		// Sound plays on about half of the calls, while the overlay and the camera shake always
		// happen.
		if( RandomUtil.RandomBool() )
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BossPunkBadDamaged", false);

		BadDamageGO.SetActive(true);
		Camera.main.DOShakePosition(0.3f, 0.3f, 10, 90, true);

		// The overlay stays on for 2.5 seconds; OnDead's CancelInvoke stops this pending hide
		// along with every other Invoke.
		Invoke("HideBadDamaged", 2.5f);
	}

	protected void HideBadDamaged()
	{
		BadDamageGO.SetActive(false);
	}

	public void CheckStateChange()
	{
		// The two checks are separate ifs, so one call can move State1 straight to State3 when the
		// value already passes both thresholds, because the second if sees the State2 just set.
		float percent = GetLoseHPPercent();
		if( percent >= GoState2Percent && StateStyle == EStateStyle.State1 )
		{
			StateStyle = EStateStyle.State2;
			StateChangeGO.SetActive(true);
			Invoke("HideStateChangeGO", 3f);

			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BossPunkStateChange", false);
		}
		if( percent >= GoState3Percent && StateStyle == EStateStyle.State2 )
		{
			// Entering State3 swaps the music, starts the rotater that CheckSummonEndInUpdate
			// reads for spawn offsets, and marks any caution tips already shown so they are not
			// shown again.
			MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("RockPart2", true);
			StateStyle = EStateStyle.State3;
			RT.State = Rotater.EState.Running;
			StateChangeGO.SetActive(true);
			Invoke("HideStateChangeGO", 3f);

			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BossPunkStateChange", false);

			if(_hasShowedDrillCaution)
				UICautionsCtrl.SetCautionNeverShow("BossPunk_Drill");
			if(_hasShowedLPCaution)
				UICautionsCtrl.SetCautionNeverShow("BossPunk_LaserProtect");
		}
	}

	public void HideStateChangeGO()
	{
		StateChangeGO.SetActive(false);
	}

	protected override void Start()
	{
		base.Start();

		// Resets rotation and places the boss at Y 8 so ActionEnter can tween it down to
		// SetPointLocalY.
		RT.transform.localEulerAngles = new Vector3(0, 0, 0);
		transform.localPosition = new Vector3(0, 8f, 0f);
		SR.sortingOrder = 32030;

		ActionEnter();

		if( MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade 
			&& MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Normal )
		{
			ActionDelayState1 *= 1.1f;
			ActionDelayState2 *= 1.1f;
			ActionDelayState3*= 1.2f;

			// First-time help in Normal: HPMax 10000 becomes 10000 - 1200 = 8800, and current HP
			// is refilled to match.
			if(GameStatistic.GetStatNumber(GameStatistic.EItem.BossPunkNormalKillCnt) == 0)
			{
				float delPercent = 0.12f;
				HPMax -= (int)(delPercent*HPMax);
				_hpCurrent = HPMax;
				Debug.Log("Boss HP reduced:" + (int)(delPercent*HPMax));
			}
		}

		//== Hard mode
		if( MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade 
			&& MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard )
		{
			// Hard arcade and the endless BossP2Lv2 stage apply the same boost: HP +15% (10000 to
			// 11500), a shield object, a 1.4x faster rotater, an earlier State2 at 0.25, the
			// harder protect groups and a 5.2 second cannon charge.
			HPMax += (int)(0.15f*HPMax);
			_hpCurrent = HPMax;
			ProtecterGO.SetActive(true);
			RT.Speed *= 1.4f;
			GoState2Percent = 0.25f;
			GoState3Percent = 0.7f;
			LaserCannonProtect2Grps = LaserCannonProtect2HardGrps;
			LaserCannonProtect3Grps = LaserCannonProtect3HardGrps;
			LaserCannonPrepareDuration = 5.2f;
		}

		if( MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless 
			&& MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP2Lv2 )
		{
			HPMax += (int)(0.15f*HPMax);
			_hpCurrent = HPMax;
			ProtecterGO.SetActive(true);
			RT.Speed *= 1.4f;
			GoState2Percent = 0.25f;
			GoState3Percent = 0.7f;
			LaserCannonProtect2Grps = LaserCannonProtect2HardGrps;
			LaserCannonProtect3Grps = LaserCannonProtect3HardGrps;
			LaserCannonPrepareDuration = 5.2f;
		}
	}

	protected override void OnBulletForceHitDo(Bullet bullet)
	{

	}

	/// <summary>
	/// Called every frame; each check returns at once unless its own action is active.
	/// </summary>
	protected override void OtherInUpdate()
	{
		CheckForDrillAttackInUpdate();
		CheckLaserCannonAttackInUpdate();
		CheckSummonEndInUpdate();
		CheckPlayerHPInUpdate();
	}

	protected override void OnHitNotDieDo(Bullet bullet)
	{
		// The fail checks run before CheckStateChange, so they compare against the damage of this
		// hit while still in the current phase.
		CheckForDrillFailOnHit();
		CheckLaserCannonOnHit();
		CheckStateChange();

		SpriteRenderer headDownSR = HeadDown.GetComponent<SpriteRenderer>();
		// Flashes the lower head red over 0.1 seconds, then sets it straight back to white.
		headDownSR.DOColor(Color.red, 0.1f).OnComplete( ()=>{
			headDownSR.color = Color.white;
		});
	}

	public override void OnDead(Bullet bullet)
	{
		base.OnDead(bullet);
		// Stops every pending Invoke on this component, including scheduled missile waves, drills,
		// cannons, angry spawns and the next action, so nothing fires after death.
		this.CancelInvoke();

		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BossPunkDead", false);
	}

	public void ActionEnter()
	{
		ActState = EActState.Enter;
		transform.DOLocalMoveY(SetPointLocalY, 3f).OnComplete(DoAfterEnter);
	}

	public void DoAfterEnter()
	{
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BossPunkEnter", false);

		StartBodySwing();
		StartHeadUpBreath();
		StartHeadDownBreath();
		StartMissileGunsBreath();

		// Opening volley: with Unity's int Random.Range this gives 6 to 9 missiles, one second
		// apart, and the first chosen action comes 7 seconds later.
		int cnt = Random.Range(6,10);
		LaunchMissilesSeq(cnt, 1f, 7f, 0f);
	}

	public void DelayToRunNextAction()
	{
		Invoke("RunNextAction", GetActionDelay());
	}

	public void RunNextAction()
	{
		// Index 0 fires missiles, 1 the drill, 2 the laser cannon and 3 the summon; each of the
		// first three resets its own follow-up flag so it chains into the next action.
		int actCnt = 4;
		if( _summonCD > 0)
		{
			actCnt = 3;
			_summonCD--;
		}

		int nextIdx = RandomUtil.RandomIdx(actCnt, false);
		if( nextIdx == 0)
			LaunchMissilesAuto();
		else if( nextIdx == 1 )
		{
			_needActionAfterDrill = true;
			ActionDrill();
		}
		else if( nextIdx == 2 )
		{
			_needNextActionAfterLaserCannon = true;
			ActionLaserCannon();
		}
		else if( nextIdx == 3 )
		{
			ActionLaserBoySummon();
			// Set after the summon call, so the next three RunNextAction calls use a count of 3.
			_summonCD = 3;
		}
	}

	public void LauchMissilesState1()
	{
		int cnt = 1;
		if(RandomUtil.RandomIdx(1, true) == 0 )
			cnt = 2;

		if( cnt == 1 )
		{
			int launchCnt = Random.Range(6, 10);
			// Next action waits launchCnt + 1.5 seconds, e.g. 7 missiles about a second apart,
			// then 8.5 seconds until RunNextAction.
			LaunchMissilesSeq(launchCnt, 1f, launchCnt+1.5f, 0f);
		}
		else
		{
			// One concurrent wave; the next action follows 5 seconds plus the phase delay later.
			LaunchMissilesConcurrent(1, 5f, GetActionDelay());
		}
	}

	public void LauchMissilesState2()
	{
		int cnt = 1;
		if(RandomUtil.RandomIdx(1, true) == 0 )
			cnt = 2;

		if( cnt == 1 )
		{
			int launchCnt = Random.Range(10, 15);
			LaunchMissilesSeq(launchCnt, 0.8f, 6f, 0f);
		}
		else
		{
			LaunchMissilesConcurrent(2, 4f, GetActionDelay());
		}
	}

	public void LauchMissilesState3()
	{
		int cnt = 1;
		if(RandomUtil.RandomIdx(1, true) == 0 )
			cnt = 2;

		if( cnt == 1 )
		{
			int launchCnt = Random.Range(15, 20);
			LaunchMissilesSeq(launchCnt, 0.6f, 7f, 0f);
		}
		else
		{
			LaunchMissilesConcurrent(3, 3f, GetActionDelay());
		}
	}

	public void LaunchMissilesAuto()
	{
		if( StateStyle == EStateStyle.State1 )
			LauchMissilesState1();
		else if( StateStyle == EStateStyle.State2 )
			LauchMissilesState2();
		else if( StateStyle == EStateStyle.State3 )
			LauchMissilesState3();
	}

	/// <summary>
	/// delay postpones the first ActionMissiles; the next action is scheduled at delay +
	/// nextActionDelay through DoAfterMissiles, which calls RunNextAction with no further delay.
	/// </summary>
	public void LaunchMissilesSeq(int cnt, float interval, float nextActionDelay, float delay, bool needNextAction = true)
	{
		_missileCnt = cnt;
		_lauchStyle = 1;
		_seqLauchInterval = interval;
		if( delay > 0 )
			Invoke("ActionMissiles", delay);
		else
			ActionMissiles();
		if( needNextAction )
			Invoke("DoAfterMissiles", delay + nextActionDelay);
	}

	/// <summary>
	/// Waves fire at 0, interval, 2*interval and so on, and the next action comes at wave*interval
	/// + endDelay; e.g. State2 uses 2 waves 4 seconds apart, fires at 0 and 4, and moves on at 8 +
	/// 1 = 9 seconds.
	/// </summary>
	public void LaunchMissilesConcurrent(int wave, float interval, float endDelay, bool needNextAction = true)
	{
		_missileCnt = 6;
		_lauchStyle = 2;

		float delay = 0;
		for(int i = 0; i < wave; i++)
		{
			Invoke("ActionMissiles", i * interval);
			delay += interval;
		}

		if( needNextAction )
			Invoke("DoAfterMissiles", delay + endDelay);

		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BossPunkConMissile", false);
	}

	//== Actions
	public void ActionMissiles()
	{
		ActState = EActState.Missiles;

		// Left points come first, then right points; shuffling an index list picks a random order
		// without changing the arrays themselves.
		System.Collections.Generic.List<BossPunkMissileLaunchPoint> pList = new System.Collections.Generic.List<BossPunkMissileLaunchPoint>();
		for(int i = 0; i < MissileLauchLeftPoints.Length; i++)
			pList.Add(MissileLauchLeftPoints[i]);
		for(int i = 0; i < MissileLauchRightPoints.Length; i++)
			pList.Add(MissileLauchRightPoints[i]);

		int[] posIdx = new int[pList.Count];
		for(int i = 0; i < posIdx.Length; i++)
			posIdx[i] = i;
		RandomUtil.Shuffle(posIdx);

		if( _lauchStyle == 1)
		{
			float delay = 0;
			int posId;
			for(int i = 0; i < _missileCnt; i++)
			{
				// Only the first six shuffled indices are used, cycling for counts above six, so
				// together the two point arrays need at least six entries.
				posId = i % 6;

				// Each gap varies by up to 20% around the interval; with 1 second the gaps are 0.8
				// to 1.2 seconds, and the launch times add up, so the first missile already waits
				// one gap.
				float interval = Random.Range(_seqLauchInterval - _seqLauchInterval*0.2f, _seqLauchInterval + _seqLauchInterval*0.2f);

				pList[posIdx[posId]].LaunchWithDelay(delay + interval);
				delay+=interval;
			}
		}
		else
		{
			int posId;
			for(int i = 0; i < _missileCnt; i++)
			{
				posId = i % 6;

				// Concurrent style fires at once from _missileCnt points (six, set by
				// LaunchMissilesConcurrent).
				pList[posIdx[posId]].Launch();
			}
		}
	}
	public void DoAfterMissiles()
	{
		RunNextAction(); 
	}

	public void ActionDrill()
	{
		ActState = EActState.Drill;

		PrepareDrill();
	}

	//== Drill
	public void PrepareDrill()
	{
		// The drill slides out for one second from a random X; Update fires the attack
		// DrillPrepareDuration after this start time unless enough damage cancels it first.
		_drillState = EDrillState.Preparing;
		_drillPrepareStartAt = Time.time;
		_drillStartHp = 0;

		DrillGO.SetActive(true);
		DrillGO.transform.localPosition = new Vector3(Random.Range(-0.271f, 0.271f), -0.18f, 0f);
		DrillTweener = DrillGO.transform.DOLocalMoveY(-1f, 1f).OnComplete(()=>{
			_drillStartHp = _hpCurrent;
		});

		// The drill sound plays on about half of the calls.
		if(RandomUtil.RandomBool())	// reduce sound
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BossPunkDrill", false);

		if(!_hasShowedDrillCaution)
		{
			// The tip is requested once per fight; CheckStateChange later uses the flag to stop
			// the tip on later fights.
			MonoSingleton<UICanvas>.Instance.CautionsCtrl.CheckAndShowTip("BossPunk_Drill", 0f);
			_hasShowedDrillCaution = true;
		}
	}

	public void CheckForDrillAttackInUpdate()
	{
		if( _drillState != EDrillState.Preparing )
			return;

		if( _drillPrepareStartAt + DrillPrepareDuration <= Time.time )
		{
			DoDrillAttack();
		}
	}

	public void DoDrillAttack()
	{
		_drillState = EDrillState.Attack;

		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BossPunkDrillAttackEF", false);
		// The running slide-out tween is paused so it cannot fight the lunge tween for the
		// position.
		DrillTweener.Pause();
		// Lunges to Y -2.55 in 0.2 seconds, waits 0.1 seconds, and retracts in 0.3 seconds; only
		// then does the state return to NotStart and the next action follow.
		DrillTweener = DrillGO.transform.DOLocalMoveY(-2.55f, 0.2f).OnComplete(()=>{
			DrillGO.transform.DOLocalMoveY(-0.18f, 0.3f).SetDelay(0.1f).OnComplete(()=>{
				DrillGO.SetActive(false);
				_drillState = EDrillState.NotStart;
				if(_needActionAfterDrill)
					DoAfterDrill();
			});
		});
	}

	public void CheckForDrillFailOnHit()
	{
		if( _drillState != EDrillState.Preparing )
			return;

		// Cancels when HP has dropped by at least DrillFailHpReduce since the snapshot, e.g. from
		// 8000 to 7450 with the default of 550.
		if( _drillStartHp - _hpCurrent >= DrillFailHpReduce )
		{
			DoDrillFail();
		}
	}

	public void DoDrillFail()
	{
		_drillState = EDrillState.Fail;

		ShowOnBadDamaged();

		DrillTweener.Pause();
		// A failed drill retracts in 0.2 seconds and still ends in NotStart, with the same
		// optional follow-up as a finished attack.
		DrillTweener = DrillGO.transform.DOLocalMoveY(-0.18f, 0.2f).OnComplete(()=>{
			DrillGO.SetActive(false);
			_drillState = EDrillState.NotStart;
			if(_needActionAfterDrill)
				DoAfterDrill();
		});
	}

	public void DoAfterDrill()
	{
		DelayToRunNextAction();
	}

	//== LaserCannon
	public void ActionLaserCannon()
	{
		ActState = EActState.LaserCannon;

		DoLaserCannonPerpare();
	}

	public void DoLaserCannonPerpare()
	{
		// Keeps the Update timer from firing until ShowAProtectGrp sets the real start one second
		// later; a start HP of 0 likewise blocks the fail check until then.
		_laserCannonPrepareStartTime = 999999;
		_laserCannonStartHP = 0;
		_protectDamaged = 0;
		_laserCannonState = ELaserCannonState.Preparing;

		HideAllProtectGrps();

		// Stops the head's breathing tweens so the head can drop for the cannon;
		// LaserCannonRollBack restarts the breathing.
		DOTween.Kill(HeadDown.transform);
		HeadDown.transform.DOLocalMoveY(-2.2f, 0.4f).SetLoops(0);
		LaserCannonGun.SetActive(true);
		LaserCannonGun.transform.localPosition = new Vector3(0, -0.59f, 0);
		LaserCannonGun.transform.DOLocalMoveY(-1.13f, 0.4f).OnComplete(()=>{
			LaserPreparePEGO.SetActive(true);
		});

		Invoke("ShowAProtectGrp", 1f);

		if(!_hasShowedLPCaution)
		{
			MonoSingleton<UICanvas>.Instance.CautionsCtrl.CheckAndShowTip("BossPunk_LaserProtect", 0f);
			_hasShowedLPCaution = true;
		}
	}

	protected void LaserCannonRollBack()
	{
		LaserProtectOnHitPEGO.SetActive(false);

		LaserCannonBullet.gameObject.SetActive(false);
		LaserS2D.gameObject.SetActive(false);
		LaserPreparePEGO.SetActive(false);
		HideAllProtectGrps();

		StartHeadDownBreath();

		// Retracts the gun; the next action is started only after the gun is hidden and only when
		// the flag allows it.
		LaserCannonGun.transform.DOLocalMoveY(-0.59f, 0.2f).OnComplete(()=>{
			LaserCannonGun.SetActive(false);

			if(_needNextActionAfterLaserCannon)
				DoActionAfterLaserCannon();
		});
	}

	protected void HideAllProtectGrps()
	{
		for(int i = 0; i < LaserCannonProtect1Grps.Length; i++)
			LaserCannonProtect1Grps[i].gameObject.SetActive(false);
		for(int i = 0; i < LaserCannonProtect2Grps.Length; i++)
			LaserCannonProtect2Grps[i].gameObject.SetActive(false);
		for(int i = 0; i < LaserCannonProtect3Grps.Length; i++)
			LaserCannonProtect3Grps[i].gameObject.SetActive(false);

		// Restarts the rotation of the last shown group, which FocusAttack may have frozen.
		if( _currentLaserCannonPG != null )
			_currentLaserCannonPG.RT.State = Rotater.EState.Running;
	}

	protected void ShowAProtectGrp()
	{
		// The group is shown only if the cannon is still the current action after the one-second
		// wait.
		if( ActState != EActState.LaserCannon )
			return;

		if( StateStyle == EStateStyle.State1 )
		{
			int idx = RandomUtil.RandomIdx(LaserCannonProtect1Grps.Length, false);
			_currentLaserCannonPG = LaserCannonProtect1Grps[idx];
			_currentLaserCannonPG.gameObject.SetActive(true);
		}
		else if( StateStyle == EStateStyle.State2 )
		{
			int idx = RandomUtil.RandomIdx(LaserCannonProtect2Grps.Length, false);
			_currentLaserCannonPG = LaserCannonProtect2Grps[idx];
			_currentLaserCannonPG.gameObject.SetActive(true);
		}
		else if( StateStyle == EStateStyle.State3 )
		{
			int idx = RandomUtil.RandomIdx(LaserCannonProtect3Grps.Length, false);
			_currentLaserCannonPG = LaserCannonProtect3Grps[idx];
			_currentLaserCannonPG.gameObject.SetActive(true);
		}

		// The charge timer and the HP for the fail check both count from when the group appears,
		// not from when the cannon was started.
		_laserCannonPrepareStartTime = Time.time;
		_laserCannonStartHP = _hpCurrent;
	}

	public void CheckLaserCannonAttackInUpdate()
	{
		if( _laserCannonState != ELaserCannonState.Preparing )
			return;

		// With the default of 5 seconds the shot fires 6 seconds after ActionLaserCannon: 1 second
		// until the group appears plus the charge.
		if( _laserCannonPrepareStartTime + LaserCannonPrepareDuration <= Time.time )
		{
			Debug.Log("CheckLaserCannonAttackInUpdate ok");
			DoLaserCannonAttack();
		}
	}

	public void DoLaserCannonAttack()
	{
		// Leaving Preparing turns off both the Update timer and the damage-fail check for this
		// charge.
		_laserCannonState = ELaserCannonState.Attack;
		LaserS2D.gameObject.SetActive(true);
		LaserCannonBullet.gameObject.SetActive(true);

		HideAllProtectGrps();

		LaserS2D.PlayAnimByName("Boom");

		Camera.main.DOShakePosition(2f, 0.4f, 10, 90, true);
	}

	public void PlayLaserCannonOverAnim()
	{
		LaserS2D.PlayAnimByName("Over");
	}

	/// <summary>
	/// Resets the state after starting the 0.2-second retract, so the follow-up action comes from
	/// the tween callback inside LaserCannonRollBack.
	/// </summary>
	public void LaserCannonRollBackSuccess()
	{
		LaserCannonRollBack();

		_laserCannonState = ELaserCannonState.NotStart;
	}

	protected void LaserCannonRollBackFail()
	{
		ShowOnBadDamaged();

		LaserCannonRollBack();
		_laserCannonState = ELaserCannonState.NotStart;
	}

	protected void  CheckLaserCannonOnHit()
	{
		if( _laserCannonState != ELaserCannonState.Preparing )
			return;

		// Cancels the charge when HP has dropped by at least LaserCannonFailHPReduce (600) since
		// the group appeared.
		if( _laserCannonStartHP - _hpCurrent >= LaserCannonFailHPReduce )
		{
			LaserCannonRollBackFail();
		}
	}

	/// <summary>
	/// Only valid while charging; freezing the group and switching state stops the normal timer,
	/// and the shot comes 1.6 seconds later instead.
	/// </summary>
	public void FocusAttack()
	{
		if( _laserCannonState != ELaserCannonState.Preparing )
			return;

		_laserCannonState = ELaserCannonState.FocusAttack;
		_currentLaserCannonPG.RT.State = Rotater.EState.Idle;
		LaserProtectOnHitPEGO.SetActive(true);
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BossPunkLaserProtect", false);

		Invoke("DoLaserCannonAttack", 1.6f);
	}

	public void OnLaserCannonProtectDamaged(int damage)
	{
		// Damage adds up within one charge (DoLaserCannonPerpare resets it); reaching
		// ProtectCanDamage, 120 by default, triggers FocusAttack.
		_protectDamaged += damage;
		if( _protectDamaged >= ProtectCanDamage )
			FocusAttack();
	}

	public void HideProtectOnHitPEGO()
	{
		LaserProtectOnHitPEGO.SetActive(false);
	}

	public void DoActionAfterLaserCannon()
	{
		DelayToRunNextAction();
	}

	public void ActionLaserBoySummon()
	{
		ActState = EActState.LaserBoysSummon;
		_shieldDamageTaken = 0;

		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BossPunkSummon", false);

		// Spawner and duration default to State1 and are replaced for the later phases.
		EnemySpawnerStyle02 spawner = SummonS1;
		_currentSummonTime = LaserBoySummonDurationS1;
		if( StateStyle == EStateStyle.State2 )
		{
			spawner = SummonS2;
			_currentSummonTime = LaserBoySummonDurationS2;
		}
		else if( StateStyle == EStateStyle.State3 )
		{
			spawner = SummonS3;
			_currentSummonTime = LaserBoySummonDurationS3;
		}

		// Spawns a copy of the phase spawner as a child, so the template stays untouched and
		// Destroy in CheckSummonEndInUpdate removes only the copy.
		GameObject go = Instantiate(spawner.gameObject, transform);
		_currentSummon = go.GetComponent<EnemySpawnerStyle02>();
		_currentSummon.gameObject.SetActive(true);
		_summonStartTime = Time.time;

		// The roll picks one side attack during the summon: 0 to 1 missiles, 2 to 3 drills, 4 to 5
		// laser cannons, anything higher angry spawns; none of them chains into a next action.
		int randAct = RandomUtil.RandomIdx(7, false);
		if( randAct <= 1 )
		{
			if( StateStyle == EStateStyle.State1 )
				LaunchMissilesSeq(8, 2f, 0f, 2f, false);
			else if(StateStyle == EStateStyle.State2)
				LaunchMissilesSeq(10, 1.5f, 0f, 4f, false);
			else if(StateStyle == EStateStyle.State3)
				LaunchMissilesSeq(13, 1f, 0f, 4f, false);
		}
		else if( randAct > 1 && randAct <= 3 )
		{
			if( StateStyle == EStateStyle.State1 )
			{
				_needActionAfterDrill = false;
				Invoke("ActionDrill", LaserBoySummonDurationS1/2f);
			}
			else if( StateStyle == EStateStyle.State2 )
			{
				_needActionAfterDrill = false;
				// Spreads the side attacks evenly over the summon, e.g. a 30-second State2 summon
				// drills at 10 and 20 seconds.
				Invoke("ActionDrill", LaserBoySummonDurationS2/3f);
				Invoke("ActionDrill", LaserBoySummonDurationS2*2f/3f);
			}
			else if( StateStyle == EStateStyle.State3 )
			{
				_needActionAfterDrill = false;
				Invoke("ActionDrill", LaserBoySummonDurationS3/3f);
				Invoke("ActionDrill", LaserBoySummonDurationS3*2f/3f);
			}
		}
		else if( randAct > 3 && randAct <= 5 )
		{
			if( StateStyle == EStateStyle.State1 )
			{
				_needNextActionAfterLaserCannon = false;
				Invoke("ActionLaserCannon", LaserBoySummonDurationS1/2f);
			}
			else if( StateStyle == EStateStyle.State2 )
			{
				_needNextActionAfterLaserCannon = false;
				Invoke("ActionLaserCannon", LaserBoySummonDurationS2/3f);
				Invoke("ActionLaserCannon", LaserBoySummonDurationS2*2f/3f);
			}
			else if( StateStyle == EStateStyle.State3 )
			{
				_needNextActionAfterLaserCannon = false;
				Invoke("ActionLaserCannon", LaserBoySummonDurationS3/3f);
				Invoke("ActionLaserCannon", LaserBoySummonDurationS3*2f/3f);
			}
		}
		else
		{
			if( StateStyle == EStateStyle.State1 )
			{
				_needNextActionAfterLaserCannon = false;
				Invoke("SummonAngery", LaserBoySummonDurationS1/3f);
				Invoke("SummonAngery", LaserBoySummonDurationS1*2f/3f);
			}
			else if( StateStyle == EStateStyle.State2 )
			{
				_needNextActionAfterLaserCannon = false;
				Invoke("SummonAngery", LaserBoySummonDurationS2/4f);
				Invoke("SummonAngery", LaserBoySummonDurationS2*2f/4f);
				Invoke("SummonAngery", LaserBoySummonDurationS2*3f/4f);
			}
			else if( StateStyle == EStateStyle.State3 )
			{
				_needNextActionAfterLaserCannon = false;
				// State3 with 30 seconds spawns angry groups at 6, 12, 18 and 24 seconds.
				Invoke("SummonAngery", LaserBoySummonDurationS3/5f);
				Invoke("SummonAngery", LaserBoySummonDurationS3*2f/5f);
				Invoke("SummonAngery", LaserBoySummonDurationS3*3f/5f);
				Invoke("SummonAngery", LaserBoySummonDurationS3*4f/5f);
			}
		}
	}

	public void SummonAngery()
	{
		GameObject go = Instantiate(AngrySpawner.gameObject, transform);
		go.SetActive(true);
	}

	//== ShieldBody
	public void ShieldOnHit(int damage)
	{
		// Damage adds up, and the total resets to 0 once it reaches ShieldBadDamageHP.
		_shieldDamageTaken += damage;
		if( _shieldDamageTaken >= ShieldBadDamageHP )
		{
			_shieldDamageTaken = 0;
		}
	}

	public void CheckSummonEndInUpdate()
	{
		if( _currentSummon != null )
		{
			// Each frame the spawn circle follows the rotater: Unity keeps the Z angle in 0 to
			// 360, so the offset runs from 45 to about 405 after the int cast.
			AngrySpawner.SpawnCircleOffset = (int)RT.transform.localEulerAngles.z + 45;
			_currentSummon.SpawnCircleOffset = (int)RT.transform.localEulerAngles.z + 45;
		}

		// When the summon time runs out, the spawner copy is destroyed, the shield hides, the
		// upper head's physics and collider turn back on, and the next action is scheduled.
		if( _currentSummon != null &&  _summonStartTime + _currentSummonTime <= Time.time )
		{
			Destroy(_currentSummon.gameObject);
			_currentSummon = null;

			ShieldBody.gameObject.SetActive(false);
			HeadUp.GetComponent<Rigidbody2D>().simulated = true;
			HeadUp.GetComponent<Collider2D>().enabled = true;

			DoActionAfterLaserBoySummon();
		}
	}

	public void DoActionAfterLaserBoySummon()
	{
		DelayToRunNextAction();
	}

	public void ActionStateChange()
	{

	}

	protected void CheckPlayerHPInUpdate()
	{
		// -1 means nothing has been recorded yet, so the first check seeds it from max HP.
		if( _lastRecPlayerHP == -1)
			_lastRecPlayerHP = (int)MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHP;

		// Any change counts, heals included; the checks run in order and the first match wins, so
		// with MaxHP 3 a value of 1 matches MaxHP-2 and plays the two-hit sound.
		if( (int)MonoSingleton<GamePlayCtrl>.Instance.Player.CurrentHP != _lastRecPlayerHP )
		{
			if( (int)MonoSingleton<GamePlayCtrl>.Instance.Player.CurrentHP == (int)MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHP - 2 )
				MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BossPunkPlayerHitTwo", false);
			else if( (int)MonoSingleton<GamePlayCtrl>.Instance.Player.CurrentHP == 1 )
				MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BossPunkPlayerHitLastHP", false);
			else if( (int)MonoSingleton<GamePlayCtrl>.Instance.Player.CurrentHP == (int)MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHP - 3 )
				MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BossPunkPlayerHitThree", false);
			else if( (int)MonoSingleton<GamePlayCtrl>.Instance.Player.CurrentHP == 0 )
				MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BossPunkPlayerHitDead", false);
			else
				MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BossPunkPlayerHitNormal", false);

			_lastRecPlayerHP = (int)MonoSingleton<GamePlayCtrl>.Instance.Player.CurrentHP;
		}
	}
}
