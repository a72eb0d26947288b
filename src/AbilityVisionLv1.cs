/*
 * AbilityVisionLv1 takes all of its behavior from Ability unchanged.
 */
using UnityEngine;

public class AbilityVisionLv1 : Ability
{
}
