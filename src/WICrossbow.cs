/*
 * WICrossbow takes all of its behavior from WeaponItem unchanged.
 */
using UnityEngine;

public class WICrossbow : WeaponItem
{
}
