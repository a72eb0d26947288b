using UnityEngine;

/// <summary>
/// One level: its waves run in order, each after the previous one is finished, and
/// OnLevelFinishDo follows the last. The waves belong to the level and go when it goes.
/// </summary>
public class LevelCtrl : MonoBehaviour
{
    public WaveCtrl[] Waves;

    public int CurrentIdx;

    protected bool _isRunning;

    public void StartLevel()
    {
        PrepareLevel();
        DispOnStartLevel();
        CurrentIdx = 0;
        RunCurrentWave();
    }

    protected void RunCurrentWave()
    {
        _isRunning = true;
        DispNextWave();
        RunNextWaveOther();
        if (Waves[CurrentIdx] != null)
        {
            Waves[CurrentIdx].StartWave();
        }
    }

    protected void Update()
    {
        if (!_isRunning || (Waves[CurrentIdx] != null && !Waves[CurrentIdx].IsFinished()))
        {
            return;
        }
        CurrentIdx++;
        if (CurrentIdx < Waves.Length)
        {
            RunCurrentWave();
            return;
        }
        _isRunning = false;
        OnLevelFinishDo();
    }

    protected void OnDestroy()
    {
        if (Waves == null)
        {
            return;
        }
        for (int i = 0; i < Waves.Length; i++)
        {
            if (Waves[i] != null)
            {
                Destroy(Waves[i].gameObject);
            }
        }
    }

    public virtual void PrepareLevel()
    {
    }

    public virtual void DispOnStartLevel()
    {
    }

    public virtual void DispNextWave()
    {
    }

    public virtual void RunNextWaveOther()
    {
    }

    public virtual void OnLevelFinishDo()
    {
    }
}
