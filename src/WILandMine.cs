/*
 * Declares WILandMine, an empty subclass that keeps WeaponItem's behavior.
 */
using UnityEngine;

public class WILandMine : WeaponItem
{
}
