/*
 * WILaserGun takes all of its behavior from WeaponItem unchanged.
 */
using UnityEngine;

public class WILaserGun : WeaponItem
{
}
