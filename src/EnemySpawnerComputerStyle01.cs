using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The spawner of a generated endless wave. Once its wave switches it on, it puts a copy of each
/// picked enemy's wrap under the enemy parent when the wave has run for that pick's BoxStartAt
/// seconds, and switches itself off after the last one, which tells the wave it is done. A wave
/// with no pick is done at once.
/// </summary>
public class EnemySpawnerComputerStyle01 : MonoBehaviour
{
    protected List<ArcadeLevelCtrl.ComputerEnemyPick> _picks = new List<ArcadeLevelCtrl.ComputerEnemyPick>();
    protected int _spawnedCnt;
    protected float _runningTime;

    public void InitSetFromLevelCtrl(List<ArcadeLevelCtrl.ComputerEnemyPick> picks)
    {
        _picks = new List<ArcadeLevelCtrl.ComputerEnemyPick>(picks);
        _picks.Sort((a, b) => a.BoxStartAt.CompareTo(b.BoxStartAt));
        _spawnedCnt = 0;
        _runningTime = 0f;
    }

    protected void Update()
    {
        _runningTime += Time.deltaTime;
        while (_spawnedCnt < _picks.Count && _picks[_spawnedCnt].BoxStartAt <= _runningTime)
        {
            Spawn(_picks[_spawnedCnt].PickRow.EnemyWrap.gameObject);
            _spawnedCnt++;
        }
        if (_spawnedCnt >= _picks.Count)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A copy of the wrap, active, under the enemy parent, its enemy with a new index that the
    /// copy's name carries, e.g. Enemy001_wrap(12).
    /// </summary>
    public static GameObject Spawn(GameObject wrap)
    {
        GameObject spawned = Instantiate(wrap, MonoSingleton<GamePlayCtrl>.Instance.EnemyParent.transform);
        Enemy enemy = spawned.GetComponent<EnemyWrapBase>().TheEnemy;
        enemy.Idx = IdxMgr.GetNextMonsterIdx();
        spawned.name = wrap.name + "(" + enemy.Idx + ")";
        spawned.SetActive(true);
        Debug.Log("spawned " + spawned.name);
        return spawned;
    }
}
