/*
 * Declares WITriCrossbow, an empty subclass that keeps WeaponItem's behavior, separate from
 * WICrossbow.
 */
using UnityEngine;

public class WITriCrossbow : WeaponItem
{
}
