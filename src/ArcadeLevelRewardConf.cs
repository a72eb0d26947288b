/*
 * Holds weighted reward candidates for guns, skills and abilities, each named by an item class
 * name; Clone returns a new row with the same two values, so a caller can change the copy without
 * touching the config.
 */
using System;
using UnityEngine;

public class ArcadeLevelRewardConf : MonoBehaviour
{
	[Serializable]
	public class ItemRewardConf
	{
		public string ItemClassName;

		public int RandomWeight;

		public ArcadeLevelRewardConf.ItemRewardConf Clone()
		{
			return new ArcadeLevelRewardConf.ItemRewardConf
			{
				ItemClassName = this.ItemClassName,
				RandomWeight = this.RandomWeight
			};
		}
	}

	public ArcadeLevelRewardConf.ItemRewardConf[] Guns;

	public ArcadeLevelRewardConf.ItemRewardConf[] Skills;

	public ArcadeLevelRewardConf.ItemRewardConf[] Abilities;
}
