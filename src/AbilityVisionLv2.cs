/*
 * AbilityVisionLv2 derives from Ability directly, not from AbilityVisionLv1, and adds nothing.
 */
using UnityEngine;

public class AbilityVisionLv2 : Ability
{
}
