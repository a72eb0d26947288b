/*
 * Holds one level's enemy pick settings: a weighted enemy pool, how many enemy types a wave may
 * draw, and the guessed DPS used to time enemies.
 */
using System;
using UnityEngine;

public class ArcadeLevelPickConf : MonoBehaviour
{
	[Serializable]
	public class EnemyPickRow
	{
		public EnemyWrapBase EnemyWrap;

		public int SpawnRandomWeightResult;

		public int RandomWeight = 1000;

		public int SpawnRandomWeightMin = 1000;

		public int SpawnRandomWeightMax = 1000;
	}

	public ArcadeLevelPickConf.EnemyPickRow[] EnemyPool;

	public int Difficulty = 1;

	public int PickMinTypes = 1;

	public int PickMaxTypes = 6;

	public float GuessDPS = 400f;
}
