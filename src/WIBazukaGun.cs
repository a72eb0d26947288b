/*
 * Declares WIBazukaGun, a WeaponItem subclass that keeps all inherited behavior.
 */
using UnityEngine;

public class WIBazukaGun : WeaponItem
{
}
