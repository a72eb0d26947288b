/*
 * Declares WIRifleGun, a WeaponItem subclass that keeps all inherited behavior.
 */
using UnityEngine;

public class WIRifleGun : WeaponItem
{
}
