/*
 * Builds the waves of one endless-mode level at prepare time: either a single boss wave chosen
 * from the player's guns, or a set of generated waves. For each generated wave it draws enemy
 * types by weight from the level's pick config and lets special-wave flags replace some picks. It
 * then estimates each enemy's time to die from a guessed DPS and packs enemies into the wave
 * length, with free time spread between them. The resulting start times go to a spawner on a wave
 * obtained from a template, while the other overrides show level and wave tips, hand level
 * completion to the endless mode, and roll a wave-start heal and background music.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EndlessLevelCtrl : LevelCtrl
{
	/// <summary>
	/// Returns the guessed DPS for arcade levels from 4 up: a hand-set table for 4 to 19, then a
	/// linear rise; every level below 4 gets 500. FillWaves uses it in place of the config's
	/// GuessDPS.
	/// </summary>
	public int GetGuessDpsInArcade()
	{
		if (this.Level >= 4)
		{
			switch (this.Level)
			{
				case 4:
					return 500;
				case 5:
					return 350;
				case 6:
					return 530;
				case 7:
					return 640;
				case 8:
					return 450;
				case 9:
					return 620;
				case 10:
					return 730;
				case 11:
					return 560;
				case 12:
					return 750;
				case 13:
					return 800;
				case 14:
					return 660;
				case 15:
					return 820;
				case 16:
					return 920;
				case 17:
					return 760;
				case 18:
					return 950;
				case 19:
					return 1050;
				// Past 19 the value grows linearly: level 20 gives 1000, 25 gives 1250 and 30
				// gives 1500, then the slope rises to 80, so 31 gives 1000 + 11 * 80 = 1880.
				default:
					if (this.Level <= 30)
					{
						return 1000 + (this.Level - 20) * 50;
					}
					return 1000 + (this.Level - 20) * 80;
			}
		}
		return 500;
	}

	/// <summary>
	/// Replaces leading slots of the randomly picked rows with fixed pool rows named for the active
	/// special wave; only the first set flag in this order is applied. FillWaves sizes pickedWraps
	/// to match a single flag's slots: 2 for worm, jumper and smoke, 3 for racing and mothers, 4
	/// for underground.
	/// </summary>
	private void DoSpPick(ArcadeLevelPickConf levelPickConf, ArcadeLevelPickConf.EnemyPickRow[] pickedWraps)
	{
		if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextWaveWormDisaster)
		{
			for (int i = 0; i < levelPickConf.EnemyPool.Length; i++)
			{
				// Rows are matched by the wrap object's name; a name not found in the pool leaves
				// that slot's random pick in place.
				if (levelPickConf.EnemyPool[i].EnemyWrap.name == "Enemy011_wrap_Worm")
				{
					pickedWraps[0] = levelPickConf.EnemyPool[i];
				}
				else if (levelPickConf.EnemyPool[i].EnemyWrap.name == "Enemy012_wrap_WormBig")
				{
					pickedWraps[1] = levelPickConf.EnemyPool[i];
				}
			}
		}
		else if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextWaveJumper)
		{
			for (int j = 0; j < levelPickConf.EnemyPool.Length; j++)
			{
				if (levelPickConf.EnemyPool[j].EnemyWrap.name == "Enemy007_wrap_JumpPink")
				{
					pickedWraps[0] = levelPickConf.EnemyPool[j];
				}
				else if (levelPickConf.EnemyPool[j].EnemyWrap.name == "Enemy027_wrap_Gorilla")
				{
					pickedWraps[1] = levelPickConf.EnemyPool[j];
				}
			}
		}
		else if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextWaveUnderground)
		{
			for (int k = 0; k < levelPickConf.EnemyPool.Length; k++)
			{
				if (levelPickConf.EnemyPool[k].EnemyWrap.name == "Enemy014_wrap_UndergroundBug")
				{
					pickedWraps[0] = levelPickConf.EnemyPool[k];
				}
				else if (levelPickConf.EnemyPool[k].EnemyWrap.name == "Enemy015_wrap_UndergroundBugBig")
				{
					pickedWraps[1] = levelPickConf.EnemyPool[k];
				}
				else if (levelPickConf.EnemyPool[k].EnemyWrap.name == "Enemy037_wrap_Zombie")
				{
					pickedWraps[2] = levelPickConf.EnemyPool[k];
				}
				else if (levelPickConf.EnemyPool[k].EnemyWrap.name == "Enemy024_wrap_Snake")
				{
					pickedWraps[3] = levelPickConf.EnemyPool[k];
				}
			}
		}
		else if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextWaveSmoke)
		{
			for (int l = 0; l < levelPickConf.EnemyPool.Length; l++)
			{
				if (levelPickConf.EnemyPool[l].EnemyWrap.name == "Enemy010_wrap_FlameSkull")
				{
					pickedWraps[0] = levelPickConf.EnemyPool[l];
				}
				else if (levelPickConf.EnemyPool[l].EnemyWrap.name == "Enemy028_wrap_Spore")
				{
					pickedWraps[1] = levelPickConf.EnemyPool[l];
				}
			}
		}
		else if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextWaveRacing)
		{
			for (int m = 0; m < levelPickConf.EnemyPool.Length; m++)
			{
				if (levelPickConf.EnemyPool[m].EnemyWrap.name == "Enemy006_wrap_JumpWolf")
				{
					pickedWraps[0] = levelPickConf.EnemyPool[m];
				}
				else if (levelPickConf.EnemyPool[m].EnemyWrap.name == "Enemy005_wrap_FastFish")
				{
					pickedWraps[1] = levelPickConf.EnemyPool[m];
				}
				else if (levelPickConf.EnemyPool[m].EnemyWrap.name == "Enemy016_wrap_CrawlingHairBall")
				{
					pickedWraps[2] = levelPickConf.EnemyPool[m];
				}
			}
		}
		else
		{
			// With no special-wave flag set, the random picks stand unchanged.
			if (!MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextWaveMothers)
			{
				return;
			}
			for (int n = 0; n < levelPickConf.EnemyPool.Length; n++)
			{
				if (levelPickConf.EnemyPool[n].EnemyWrap.name == "Enemy012_wrap_WormBig")
				{
					pickedWraps[0] = levelPickConf.EnemyPool[n];
				}
				else if (levelPickConf.EnemyPool[n].EnemyWrap.name == "Enemy029_wrap_BubbleSuperBig")
				{
					pickedWraps[1] = levelPickConf.EnemyPool[n];
				}
				else if (levelPickConf.EnemyPool[n].EnemyWrap.name == "Enemy032_wrap_BigGhost")
				{
					pickedWraps[2] = levelPickConf.EnemyPool[n];
				}
			}
		}
	}

	/// <summary>
	/// Fills each existing slot of Waves with a generated wave, so Waves must already have its
	/// length. A missing pick config logs an error and leaves the waves unfilled.
	/// </summary>
	public void FillWaves()
	{
		ArcadeLevelPickConf pickConf = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelConf.GetPickConf(this.Level);
		for (int i = 0; i < this.Waves.Length; i++)
		{
			if (pickConf == null)
			{
				Debug.LogError("bad ArcadeLevelPickConf, can not find:" + this.Level);
				return;
			}
			// Integer Random.Range excludes the max, hence the +1: with PickMinTypes 1 and
			// PickMaxTypes 6 the count is 1 to 6, then clamped to the pool size, e.g. 4 for a
			// four-row pool.
			int typeCount = UnityEngine.Random.Range(pickConf.PickMinTypes, pickConf.PickMaxTypes + 1);
			if (typeCount > pickConf.EnemyPool.Length)
			{
				typeCount = pickConf.EnemyPool.Length;
			}
			// Special waves force the count to the number of slots DoSpPick overwrites for that
			// flag, replacing both the random count and the pool clamp.
			if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextWaveWormDisaster
				|| MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextWaveJumper
				|| MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextWaveSmoke)
			{
				typeCount = 2;
			}
			else if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextWaveRacing
				|| MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextWaveMothers)
			{
				typeCount = 3;
			}
			else if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextWaveUnderground)
			{
				typeCount = 4;
			}
			ArcadeLevelPickConf.EnemyPickRow[] pickedRows = new ArcadeLevelPickConf.EnemyPickRow[typeCount];
			int pickedCount = 0;
			// Weighted draw without replacement: each round rebuilds the candidates as the pool
			// minus rows already picked, then draws one with RandomUtil.RandomIdxUseWeight over
			// their RandomWeight values.
			for (int j = 0; j < typeCount; j++)
			{
				// Ends the draw once every pool row has been taken.
				int remainCount = pickConf.EnemyPool.Length - pickedCount;
				if (remainCount <= 0)
				{
					break;
				}
				int[] weights = new int[remainCount];
				ArcadeLevelPickConf.EnemyPickRow[] candidates = new ArcadeLevelPickConf.EnemyPickRow[remainCount];
				int candidateCount = 0;
				int[] candidateIdxs = new int[pickConf.EnemyPool.Length];
				for (int k = 0; k < candidateIdxs.Length; k++)
				{
					candidateIdxs[k] = -1;
				}
				for (int l = 0; l < pickConf.EnemyPool.Length; l++)
				{
					bool skip = false;
					// pickedRows fills from index 0 upward, so the first null marks the end of the
					// picks so far.
					for (int m = 0; m < pickedRows.Length; m++)
					{
						if (pickedRows[m] == null)
						{
							break;
						}
						if (pickedRows[m] == pickConf.EnemyPool[l])
						{
							skip = true;
							break;
						}
					}
					for (int n = 0; n < candidateIdxs.Length; n++)
					{
						if (candidateIdxs[n] == l)
						{
							skip = true;
							break;
						}
						if (candidateIdxs[n] == -1)
						{
							break;
						}
					}
					if (!skip)
					{
						candidates[candidateCount] = pickConf.EnemyPool[l];
						weights[candidateCount] = pickConf.EnemyPool[l].RandomWeight;
						candidateIdxs[candidateCount] = l;
						candidateCount++;
					}
				}
				// The returned index is a position in weights, which lines up with candidates
				// because both are filled at the same candidateCount.
				int pickedIdx = RandomUtil.RandomIdxUseWeight(weights);
				pickedRows[pickedCount] = candidates[pickedIdx];
				pickedCount++;
			}
			// Special-wave overrides run after the random draw, so they replace picks instead of
			// adding to them.
			this.DoSpPick(pickConf, pickedRows);
			EnemyTypeList.EnemyRuntimeData[] runtimeDatas = new EnemyTypeList.EnemyRuntimeData[typeCount];
			for (int k = 0; k < pickedRows.Length; k++)
			{
				// Maps each picked row to the enemy's runtime data by wrap object name; the death
				// and no-act durations used below come from it.
				EnemyTypeList.EnemyRuntimeData runtimeData = MonoSingleton<GamePlayCtrl>.Instance.EnemyList.GetRuntimeDataByWrapName(pickedRows[k].EnemyWrap.gameObject.name);
				if (runtimeData == null)
				{
					Debug.LogError("can not find enemy runtime data:" + pickedRows[k].EnemyWrap.gameObject.name);
					break;
				}
				runtimeDatas[k] = runtimeData;
			}
			// Wave length grows 4 per level plus 18 to 40 at random, capped at 100: level 5 gives
			// 38 to 60, level 20 gives 98 to 120, cut to 100.
			float levelDuration = this.Level * 4 + UnityEngine.Random.Range(18f, 40f);
			if (levelDuration > 100f)
			{
				levelDuration = 100f;
			}
			// Fixed at 100, so GetFreeTimePercentByDifficulty returns its minimum 0.22: a wave of
			// length 50 keeps 11 as free time and packs enemies into the other 39.
			int difficultyLevel = 100;
			// The shared config gets this value back once the wave is built, so the adjustments
			// below never build on the previous wave's.
			float confGuessDPS = pickConf.GuessDPS;
			if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.SubMode == EndlessLevelModeCtrl.ESubMode.Arcade && this.Level >= 4)
			{
				// From level 4, arcade takes GuessDPS from the table.
				pickConf.GuessDPS = this.GetGuessDpsInArcade();
			}
			float freeTime = this.GetFreeTimePercentByDifficulty(difficultyLevel) * levelDuration;
			// Every DPS change from here works on the config's field in place; for a base of 400
			// with Flare: 400 * 0.9 = 360, then * 0.95 = 342.
			pickConf.GuessDPS = 0.9f * pickConf.GuessDPS;
			if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.Illumination == EndlessLevelModeCtrl.EIllumination.Flare)
			{
				pickConf.GuessDPS = 0.95f * pickConf.GuessDPS;
			}
			// Rates act as fractions of the current value: a reduce rate of 0.2 turns 342 into
			// 273.6. Rates of 0.01 or less are ignored.
			if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextLevelReduceEnemyRate > 0.01f)
			{
				pickConf.GuessDPS -= MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextLevelReduceEnemyRate * pickConf.GuessDPS;
			}
			if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextLevelIncreaseEnemyRate > 0.01f)
			{
				pickConf.GuessDPS += MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.NextLevelIncreaseEnemyRate * pickConf.GuessDPS;
				int maxDps = 600;
				// The raised DPS is capped at 600 up to level 3, then 50 more per level, so level
				// 8 caps at 850; the cap applies only when an increase rate is active.
				if (this.Level > 3)
				{
					maxDps = 600 + (this.Level - 3) * 50;
				}
				if (pickConf.GuessDPS > maxDps)
				{
					pickConf.GuessDPS = maxDps;
				}
			}
			// Thug from level 5 adds a flat amount after the cap, so it can push past it: level 10
			// adds 150 + 50 = 200.
			if (this.Level > 4 && MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.Charactor == ArcadeLevelModeCtrl.ECharactor.Thug)
			{
				pickConf.GuessDPS += 150 + this.Level * 5;
			}
			// These deductions can drive the value to zero or below; the check after them resets
			// any non-positive result to 100.
			if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NotCalculateThingCtrl.ShouldCreateChest())
			{
				pickConf.GuessDPS -= 50f;
			}
			if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NotCalculateThingCtrl.ShouldReleaseSekiro())
			{
				pickConf.GuessDPS -= 250f;
			}
			if (pickConf.GuessDPS <= 0f)
			{
				pickConf.GuessDPS = 100f;
			}
			for (int k = 0; k < pickedRows.Length; k++)
			{
				// The spawn weight is redrawn each wave, inclusive of Max, and stored on the
				// shared config row, so each wave overwrites the last one's value.
				pickedRows[k].SpawnRandomWeightResult = UnityEngine.Random.Range(pickedRows[k].SpawnRandomWeightMin, pickedRows[k].SpawnRandomWeightMax + 1);
			}
			List<ArcadeLevelCtrl.ComputerEnemyPick> picks = new List<ArcadeLevelCtrl.ComputerEnemyPick>();
			float usedTime = 0f;
			// Greedy packing: each round keeps only picked types whose death time still fits in
			// what is left after free time, draws one by spawn weight and adds its death time.
			// Example with length 50, free time 11 and death times 10 and 25: after 25 and then
			// 10, only 4 remains, nothing fits, and the loop ends.
			while (usedTime <= levelDuration - freeTime)
			{
				List<ArcadeLevelCtrl.ComputerEnemyPick> fitPicks = new List<ArcadeLevelCtrl.ComputerEnemyPick>();
				for (int k = 0; k < pickedRows.Length; k++)
				{
					if (usedTime + runtimeDatas[k].GetDeathDuration(pickConf.GuessDPS) + freeTime <= levelDuration)
					{
						ArcadeLevelCtrl.ComputerEnemyPick fitPick = new ArcadeLevelCtrl.ComputerEnemyPick();
						fitPick.RuntimeData = runtimeDatas[k];
						fitPick.PickRow = pickedRows[k];
						fitPicks.Add(fitPick);
					}
				}
				if (fitPicks.Count == 0)
				{
					break;
				}
				int[] spawnWeights = new int[fitPicks.Count];
				for (int k = 0; k < fitPicks.Count; k++)
				{
					spawnWeights[k] = fitPicks[k].PickRow.SpawnRandomWeightResult;
				}
				int chosenIdx = RandomUtil.RandomIdxUseWeight(spawnWeights);
				picks.Add(fitPicks[chosenIdx]);
				usedTime += fitPicks[chosenIdx].RuntimeData.GetDeathDuration(pickConf.GuessDPS);
			}
			// Free time is split evenly, one gap before each enemy: 11 over 4 picks gives 2.75
			// each.
			List<float> gaps = new List<float>();
			for (int k = 0; k < picks.Count; k++)
			{
				gaps.Add(freeTime / picks.Count);
			}
			float timeCursor = 0f;
			// Enemies run back to back: each starts one gap after the previous one's death time
			// ends, so the first starts at 2.75 and the second at 2.75 + the first's death time +
			// 2.75.
			for (int k = 0; k < picks.Count; k++)
			{
				picks[k].TimeStartAt = timeCursor + gaps[k];
				timeCursor += gaps[k] + picks[k].RuntimeData.GetDeathDuration(pickConf.GuessDPS);
			}
			// BoxStartAt aims one no-act duration before the start time, floored at 0; the first
			// enemy gets exactly that, later ones a random point between that and their start
			// time.
			for (int k = 0; k < picks.Count; k++)
			{
				float noActDuration = picks[k].RuntimeData.GetNoActDuration(pickConf.GuessDPS);
				if (k == 0)
				{
					if (noActDuration > picks[k].TimeStartAt)
					{
						picks[k].BoxStartAt = 0f;
					}
					else
					{
						picks[k].BoxStartAt = picks[k].TimeStartAt - noActDuration;
					}
				}
				else
				{
					float boxMin = 0f;
					float boxMax = picks[k].TimeStartAt;
					if (noActDuration > picks[k].TimeStartAt)
					{
						boxMin = 0f;
					}
					else
					{
						boxMin = picks[k].TimeStartAt - noActDuration;
					}
					// If touching the player would end past the wave, the upper bound drops to
					// levelDuration - TouchPlayerDuration: start 45, touch 10 and length 50 give
					// 40.
					if (picks[k].TimeStartAt + picks[k].RuntimeData.TouchPlayerDuration > levelDuration)
					{
						boxMax = picks[k].TimeStartAt - (picks[k].TimeStartAt + picks[k].RuntimeData.TouchPlayerDuration - levelDuration);
					}
					// When the upper bound falls below the lower one, the random draw gets a
					// 0.1-wide window starting at boxMin.
					if (boxMax < boxMin)
					{
						boxMax = boxMin + 0.1f;
					}
					picks[k].BoxStartAt = UnityEngine.Random.Range(boxMin, boxMax);
				}
			}
			// The template wave gets the picks through its first step's spawner; if no wave comes
			// back, this slot of Waves is left as it was.
			WaveCtrl waveCtrl = MonoSingleton<GamePlayCtrl>.Instance.WaveCategory.GetComputerWaveCtrlFromTemplate(base.transform);
			if (waveCtrl != null)
			{
				waveCtrl.Steps[0].Spawner.GetComponent<EnemySpawnerComputerStyle01>().InitSetFromLevelCtrl(picks);
				this.Waves[i] = waveCtrl;
			}
			pickConf.GuessDPS = confGuessDPS;
		}
	}

	/// <summary>
	/// Replaces Waves with one boss wave chosen by key: for BossP1 types the boss depends on the
	/// equipped guns, BossP2 types use Punk, and any other type passes an empty key.
	/// </summary>
	public void FillBossWave()
	{
		this.Waves = new WaveCtrl[1];
		string key = "";
		if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP1Lv1
			|| MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP1Lv2)
		{
			// With any free gun slot, Lizard is chosen without checking the guns; otherwise both
			// slots are classed below.
			if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.GetFreeSlotIdx() >= 0)
			{
				key = "Lizard";
			}
			else
			{
				bool hasRapidGun = false;
				bool hasBurstGun = false;
				bool hasHeavyGun = false;
				bool hasBazuka = false;
				string[] rapidGuns = new string[]
				{
					"WIAssaultRifleGun",
					"WIMachineGun",
					"WISuperHeavyMachinegun",
					"WICrossbow"
				};
				string[] burstGuns = new string[]
				{
					"WIShotGun",
					"WISniperGun",
					"WITriCrossbow"
				};
				string[] heavyGuns = new string[]
				{
					"WIBazukaGun",
					"WILandMine",
					"WIFlameGun",
					"WILaserGun",
					"WILaserMachineGun"
				};
				// Guns are classed by their runtime type name; WIBazukaGun is a heavy gun and is
				// also tracked on its own for the burst-plus-heavy case.
				if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetType().Name == "WIBazukaGun"
					|| MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name == "WIBazukaGun")
				{
					hasBazuka = true;
				}
				for (int i = 0; i < rapidGuns.Length; i++)
				{
					if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetType().Name == rapidGuns[i])
					{
						hasRapidGun = true;
						break;
					}
					if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name == rapidGuns[i])
					{
						hasRapidGun = true;
						break;
					}
				}
				for (int j = 0; j < burstGuns.Length; j++)
				{
					if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetType().Name == burstGuns[j])
					{
						hasBurstGun = true;
						break;
					}
					if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name == burstGuns[j])
					{
						hasBurstGun = true;
						break;
					}
				}
				for (int k = 0; k < heavyGuns.Length; k++)
				{
					if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetType().Name == heavyGuns[k])
					{
						hasHeavyGun = true;
						break;
					}
					if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name == heavyGuns[k])
					{
						hasHeavyGun = true;
						break;
					}
				}
				// A single class picks its own boss; mixed classes are handled next, and guns in
				// none of the lists fall through to Lizard.
				if (hasRapidGun && !hasBurstGun && !hasHeavyGun)
				{
					key = "Lizard";
				}
				else if (!hasRapidGun && hasBurstGun && !hasHeavyGun)
				{
					key = "WolfKing";
				}
				else if (!hasRapidGun && !hasBurstGun && hasHeavyGun)
				{
					key = "Millipede";
				}
				else if (hasRapidGun && hasBurstGun)
				{
					key = "Lizard";
					// A draw of 0 from RandomIdx(1, true) switches the boss to WolfKing.
					if (RandomUtil.RandomIdx(1, true) == 0)
					{
						key = "WolfKing";
					}
				}
				else if (hasRapidGun && hasHeavyGun)
				{
					key = "Millipede";
				}
				else if (hasBurstGun && hasHeavyGun)
				{
					// With WIBazukaGun the boss is always Millipede; without it, a RandomIdx(100,
					// false) draw below 66 gives WolfKing instead.
					if (hasBazuka)
					{
						key = "Millipede";
					}
					else
					{
						key = "Millipede";
						if (RandomUtil.RandomIdx(100, false) < 66)
						{
							key = "WolfKing";
						}
					}
				}
				else
				{
					key = "Lizard";
				}
			}
		}
		else if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP2Lv1
			|| MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP2Lv2)
		{
			key = "Punk";
		}
		// Waves was just reset to one empty slot, so a null result here leaves Waves[0] null.
		WaveCtrl bossWaveCtrl = MonoSingleton<GamePlayCtrl>.Instance.WaveCategory.GetBossWaveCtrl(base.transform, key);
		if (bossWaveCtrl != null)
		{
			this.Waves[0] = bossWaveCtrl;
		}
	}

	/// <summary>
	/// Maps difficulty 1 to 100 linearly onto the share of a wave kept free, from 0.66 down to
	/// 0.22.
	/// </summary>
	public float GetFreeTimePercentByDifficulty(int difficulty)
	{
		float min = 0.22f;
		float max = 0.66f;
		if (difficulty == 100)
		{
			return min;
		}
		if (difficulty == 1)
		{
			return max;
		}
		// Difficulty 50 gives 0.22 + 0.44 * 0.5 = 0.44. Difficulty 1 is pinned to 0.66, where the
		// formula would give about 0.6556.
		return min + (max - min) * ((100f - difficulty) / 100f);
	}

	public override void PrepareLevel()
	{
		// The boss room is marked as entered right after its wave is built; in both branches
		// base.PrepareLevel runs only after Waves is filled.
		if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.ShouldEnterBossRoom())
		{
			this.FillBossWave();
			MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.SetHasEnteredBossRoom();
		}
		else
		{
			this.FillWaves();
		}
		base.PrepareLevel();
	}

	public override void DispOnStartLevel()
	{
		MonoSingleton<UICanvas>.Instance.TipLevelStart.ShowLevel(this.Level);
	}

	public override void DispNextWave()
	{
		base.DispNextWave();
		MonoSingleton<UICanvas>.Instance.TipLevelStart.ShowLevel(this.Level);
		// The wave number, counted from 1, shows only on multi-wave levels, so a single boss wave
		// shows none.
		if (this.Waves.Length > 1)
		{
			MonoSingleton<UICanvas>.Instance.TipWaveStart.ShowWave(this.CurrentIdx + 1);
		}
	}

	public override void OnLevelFinishDo()
	{
		MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.CurrentLevelFinishDo();
	}

	public override void RunNextWaveOther()
	{
		// Heals 1 HP when the rate is positive, the player is below max HP and a RandomIdx(100,
		// false) draw falls below WaveStartRestoreHPRate.
		if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.WaveStartRestoreHPRate > 0
			&& MonoSingleton<GamePlayCtrl>.Instance.Player.CurrentHP < MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHP
			&& RandomUtil.RandomIdx(100, false) < MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.WaveStartRestoreHPRate)
		{
			MonoSingleton<GamePlayCtrl>.Instance.Player.RestoreHP(1);
			MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.WaveRestoreLv1.PlayHeartEffect();
		}
		// Levels with 3 or more waves get the HugeWave track; all others, boss levels included,
		// get BattleNormal.
		if (this.Waves.Length >= 3)
		{
			MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("HugeWave", true);
		}
		else
		{
			MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("BattleNormal", true);
		}
	}

	/// <summary>
	/// Level number that selects the pick config and drives the arcade DPS table, wave length and
	/// DPS cap.
	/// </summary>
	public int Level = 1;
}
