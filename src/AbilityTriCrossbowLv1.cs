/*
 * Declares AbilityTriCrossbowLv1, an Ability subclass with no members of its own.
 */
using UnityEngine;

public class AbilityTriCrossbowLv1 : Ability
{
}
