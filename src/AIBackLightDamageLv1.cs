/*
 * Declares AIBackLightDamageLv1, an AbilityItem subclass with no members of its own.
 */
using UnityEngine;

public class AIBackLightDamageLv1 : AbilityItem
{
}
