using UnityEngine;

/// <summary>
/// The wave templates the levels clone their waves from, and the reward confs of the levels.
/// </summary>
public class WaveCategory : MonoBehaviour
{
    /// <summary>
    /// Inactive templates of the plain waves of the arcade levels.
    /// </summary>
    public WaveCtrl[] WaveTemplates;

    /// <summary>
    /// Inactive boss wave templates, found by their object's name.
    /// </summary>
    public WaveCtrl[] BossWaveTemplates;

    public WaveCtrl ComputerWaveTemplate;

    /// <summary>
    /// The reward conf of level N is entry N-1; the last entry serves the levels after it.
    /// </summary>
    public ArcadeLevelRewardConf[] LevelRewardConfs;

    /// <summary>
    /// A fresh copy of the level's reward conf on each call: the offer code blanks, renames and
    /// reweights the entries it gets, and the scene's entries must stay as they are.
    /// </summary>
    public ArcadeLevelRewardConf GetLevelRewardConf(int level)
    {
        ArcadeLevelRewardConf conf = LevelRewardConfs[System.Math.Clamp(level - 1, 0, LevelRewardConfs.Length - 1)];
        ArcadeLevelRewardConf copy = new GameObject(conf.name).AddComponent<ArcadeLevelRewardConf>();
        copy.Guns = CloneConfs(conf.Guns);
        copy.Skills = CloneConfs(conf.Skills);
        copy.Abilities = CloneConfs(conf.Abilities);
        Destroy(copy.gameObject);
        return copy;
    }

    private static ArcadeLevelRewardConf.ItemRewardConf[] CloneConfs(ArcadeLevelRewardConf.ItemRewardConf[] confs)
    {
        ArcadeLevelRewardConf.ItemRewardConf[] copies = new ArcadeLevelRewardConf.ItemRewardConf[confs.Length];
        for (int i = 0; i < confs.Length; i++)
        {
            copies[i] = confs[i].Clone();
        }
        return copies;
    }

    public WaveCtrl GetComputerWaveCtrlFromTemplate(Transform parent)
    {
        if (ComputerWaveTemplate == null)
        {
            return null;
        }
        return CloneWave(ComputerWaveTemplate, parent);
    }

    public WaveCtrl GetBossWaveCtrl(Transform parent, string key)
    {
        for (int i = 0; i < BossWaveTemplates.Length; i++)
        {
            if (BossWaveTemplates[i].name == key)
            {
                return CloneWave(BossWaveTemplates[i], parent);
            }
        }
        return null;
    }

    /// <summary>
    /// A copy of the plain wave template idx, counted round the templates.
    /// </summary>
    public WaveCtrl GetWaveCtrlFromTemplate(Transform parent, int idx)
    {
        return CloneWave(WaveTemplates[idx % WaveTemplates.Length], parent);
    }

    private static WaveCtrl CloneWave(WaveCtrl template, Transform parent)
    {
        WaveCtrl wave = Instantiate(template, parent);
        wave.gameObject.SetActive(false);
        return wave;
    }
}
