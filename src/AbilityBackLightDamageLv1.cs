/*
 * AbilityBackLightDamageLv1 is an Ability subclass that adds no fields or methods.
 */
using UnityEngine;

public class AbilityBackLightDamageLv1 : Ability
{
}
