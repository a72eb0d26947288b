using UnityEngine;

/// <summary>
/// One of Boss Punk's missile tubes. Launch takes a missile from the pool that MissileFullName
/// names ("PoolDir.Name") and sends it from here straight at the player: the missile is an enemy
/// of its own under the enemy parent, which can be shot down and is spent on the player it reaches.
/// </summary>
public class BossPunkMissileLaunchPoint : MonoBehaviour
{
    public string MissileFullName = "";

    public void Launch()
    {
        GamePlayCtrl gamePlayCtrl = MonoSingleton<GamePlayCtrl>.Instance;
        string[] names = MissileFullName.Split('.');
        if (names.Length != 2)
        {
            Debug.LogError("bad full name:" + MissileFullName);
            return;
        }
        GameObject go = gamePlayCtrl.PlayObjMgr.GetFXGOByName(names[0], names[1], gamePlayCtrl.EnemyParent.transform);
        if (go == null)
        {
            return;
        }
        go.transform.position = transform.position;
        Vector3 offset = go.transform.localPosition;
        // Turned as a spawned wrap is, so that its local -y points at the player.
        go.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, -MiscUtils.FindDegree(offset.x, offset.y)));
        Enemy missile = go.GetComponent<Enemy>();
        missile.Idx = IdxMgr.GetNextMonsterIdx();
        LinarMovement movement = missile.BodyMovement as LinarMovement;
        if (movement != null)
        {
            movement.Mov.Direction = offset * -1f;
        }
    }

    public void LaunchWithDelay(float delay)
    {
        Invoke("Launch", delay);
    }
}
