/*
 * WIFlameGun is a WeaponItem subclass that adds no fields or methods.
 */
using UnityEngine;

public class WIFlameGun : WeaponItem
{
}
