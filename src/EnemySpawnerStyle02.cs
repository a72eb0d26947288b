using UnityEngine;

/// <summary>
/// Spawns enemies round the player: after SpawnStartDelay, one of WrapNames every SpawnInterval
/// while it is active, SpawnDistance away, each SpawnCount-th of a circle on from the last,
/// starting SpawnCircleOffset degrees round.
/// </summary>
public class EnemySpawnerStyle02 : MonoBehaviour
{
    public string[] WrapNames = new string[0];

    public float SpawnStartDelay;

    public float SpawnInterval = 1f;

    public float SpawnDistance = 6f;

    public int SpawnCount = 4;

    public int SpawnCircleOffset;

    protected int _spawned;

    protected void OnEnable()
    {
        InvokeRepeating("SpawnNext", SpawnStartDelay, SpawnInterval);
    }

    protected void OnDisable()
    {
        CancelInvoke();
    }

    public void SpawnNext()
    {
        if (WrapNames.Length == 0)
        {
            return;
        }
        float angle = SpawnCircleOffset + _spawned * 360f / System.Math.Max(SpawnCount, 1);
        _spawned++;
        Vector3 offset = Quaternion.Euler(new Vector3(0f, 0f, angle)) * new Vector3(0f, SpawnDistance, 0f);
        EnemySpawnerStyle04.SpawnWrapAt(WrapNames[RandomUtil.RandomIdx(WrapNames.Length)], MonoSingleton<GamePlayCtrl>.Instance.EnemyParent.transform.position + offset);
    }
}
