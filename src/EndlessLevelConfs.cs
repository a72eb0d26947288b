/*
 * Finds config components stored as child objects under this object, choosing the child by endless
 * sub-mode and level number.
 */
using UnityEngine;

public class EndlessLevelConfs : MonoBehaviour
{
	public ArcadeLevelPickConf GetPickConf(int level)
	{
		string confName = "";
		string levelName = "";
		if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.SubMode == EndlessLevelModeCtrl.ESubMode.Arcade)
		{
			confName = "EndlessArcadePickConf";
			// Arcade levels below 4 each have their own child, e.g. level 2 finds
			// EndlessArcadePickConf/Level_2; levels 4 to 9 share Level_Mid and 10 and up share
			// Level_High.
			if (level < 4)
			{
				levelName = "Level_" + level;
			}
			else if (level < 10)
			{
				levelName = "Level_Mid";
			}
			else
			{
				levelName = "Level_High";
			}
		}
		else if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.SubMode == EndlessLevelModeCtrl.ESubMode.RandomRun)
		{
			confName = "EndlessRandomRunPickConf";
			// RandomRun has no per-level children: every level below 10 shares Level_Mid.
			if (level < 10)
			{
				levelName = "Level_Mid";
			}
			else
			{
				levelName = "Level_High";
			}
		}
		Transform levelTrans = base.transform.Find(confName).Find(levelName);
		if (levelTrans != null)
		{
			ArcadeLevelPickConf pickConf = levelTrans.GetComponent<ArcadeLevelPickConf>();
			if (pickConf != null)
			{
				return pickConf;
			}
		}
		return null;
	}

	public ArcadeLevelRewardConf GetLevelRewardConf(int level)
	{
		string loadPath = "ArcadeLevelRewardConf";
		Transform recordsTrans = base.transform.Find(loadPath);
		// Every level reads the same Level_Reg child, so the level argument does not change the
		// result.
		string key = "Level_Reg";
		Transform levelTrans = recordsTrans.Find(key);
		if (levelTrans != null)
		{
			ArcadeLevelRewardConf rewardConf = levelTrans.GetComponent<ArcadeLevelRewardConf>();
			if (rewardConf != null)
			{
				return rewardConf;
			}
		}
		return null;
	}
}
