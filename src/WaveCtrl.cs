using UnityEngine;

/// <summary>
/// One wave of a level, cloned from a template and inactive until it starts. Starting it switches
/// on each step's spawner. A spawner is done once it is switched off or destroyed; a plain spawner
/// only holds enemy wraps, and the wave puts those under the enemy parent itself. The wave is
/// finished when its spawners are done and no enemy under the enemy parent is alive.
/// </summary>
public class WaveCtrl : MonoBehaviour
{
    public WaveStep[] Steps;

    protected bool _hasStarted;

    public void StartWave()
    {
        _hasStarted = true;
        gameObject.SetActive(true);
        Transform enemyParent = MonoSingleton<GamePlayCtrl>.Instance.EnemyParent.transform;
        for (int i = 0; i < Steps.Length; i++)
        {
            GameObject spawner = Steps[i].Spawner;
            if (spawner == null)
            {
                continue;
            }
            spawner.SetActive(true);
            if (spawner.GetComponents<MonoBehaviour>().Length > 0)
            {
                continue;
            }
            foreach (EnemyWrapBase wrap in spawner.GetComponentsInChildren<EnemyWrapBase>(true))
            {
                wrap.transform.SetParent(enemyParent, true);
                wrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx();
                wrap.name = wrap.name + "(" + wrap.TheEnemy.Idx + ")";
                wrap.gameObject.SetActive(true);
                Debug.Log("Wave enemy: " + wrap.name);
            }
            spawner.SetActive(false);
        }
    }

    public bool IsFinished()
    {
        if (!_hasStarted)
        {
            return false;
        }
        for (int i = 0; i < Steps.Length; i++)
        {
            if (Steps[i].Spawner != null && Steps[i].Spawner.activeSelf)
            {
                return false;
            }
        }
        foreach (Enemy enemy in MonoSingleton<GamePlayCtrl>.Instance.EnemyParent.transform.GetComponentsInChildren<Enemy>())
        {
            if (!enemy.HasDead())
            {
                return false;
            }
        }
        return true;
    }
}
