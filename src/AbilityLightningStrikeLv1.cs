/*
 * Declares AbilityLightningStrikeLv1, an Ability subclass with no members of its own.
 */
using UnityEngine;

public class AbilityLightningStrikeLv1 : Ability
{
}
