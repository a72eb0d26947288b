/*
 * Holds a gun's fire type and an upgrade level that rises by one per call.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{
    public int UpgradeLevel;

    public WeaponItem.EGunFireType GunFireType;

    public void SetUpgradeLevelUp()
    {
        UpgradeLevel++;
    }
}
