/*
 * Declares AbilityRifleXCmpntLv1, an Ability subclass with no members of its own.
 */
using UnityEngine;

public class AbilityRifleXCmpntLv1 : Ability
{
}
