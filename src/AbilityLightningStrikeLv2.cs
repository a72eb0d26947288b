/*
 * AbilityLightningStrikeLv2 derives from Ability directly, not from Lv1, and adds nothing.
 */
using UnityEngine;

public class AbilityLightningStrikeLv2 : Ability
{
}
