/*
 * AbilityDefenseBallLv1 takes all of its behavior from Ability unchanged.
 */
using UnityEngine;

public class AbilityDefenseBallLv1 : Ability
{
}
