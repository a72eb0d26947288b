/*
 * Declares WISniperGun, a WeaponItem subclass with no members of its own.
 */
using UnityEngine;

public class WISniperGun : WeaponItem
{
}
