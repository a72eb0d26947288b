/*
 * WIAssaultRifleGun is a WeaponItem subclass with nothing beyond WeaponItem.
 */
using UnityEngine;

public class WIAssaultRifleGun : WeaponItem
{
}
