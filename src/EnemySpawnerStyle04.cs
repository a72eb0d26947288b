using UnityEngine;

/// <summary>
/// Spawns enemies where it stands: after SpawnStartDelay, one of WrapNames every SpawnInterval
/// while it is active. Each is a copy of that wrap from the enemy list, under the enemy parent,
/// turned so that the enemy starts here and comes at the player.
/// </summary>
public class EnemySpawnerStyle04 : MonoBehaviour
{
    public string[] WrapNames = new string[0];

    public float SpawnStartDelay;

    public float SpawnInterval = 1f;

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
        if (WrapNames.Length > 0)
        {
            SpawnWrapAt(WrapNames[RandomUtil.RandomIdx(WrapNames.Length)], transform.position);
        }
    }

    public static GameObject SpawnWrapAt(string wrapName, Vector3 position)
    {
        GamePlayCtrl gamePlayCtrl = MonoSingleton<GamePlayCtrl>.Instance;
        Transform template = gamePlayCtrl.EnemyList.transform.Find(wrapName);
        if (template == null)
        {
            Debug.LogError("no enemy wrap " + wrapName);
            return null;
        }
        Transform parent = gamePlayCtrl.EnemyParent.transform;
        GameObject wrap = Object.Instantiate(template.gameObject, parent);
        Vector3 offset = position - parent.position;
        wrap.transform.localPosition = Vector3.zero;
        wrap.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, -MiscUtils.FindDegree(offset.x, offset.y)));
        Enemy enemy = wrap.GetComponent<EnemyWrapBase>().TheEnemy;
        enemy.transform.localPosition = new Vector3(0f, new Vector2(offset.x, offset.y).magnitude, 0f);
        enemy.Idx = IdxMgr.GetNextMonsterIdx();
        wrap.SetActive(true);
        return wrap;
    }
}
