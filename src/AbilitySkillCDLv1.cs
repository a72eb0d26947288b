/*
 * AbilitySkillCDLv1 is an Ability subclass that adds no fields or methods.
 */
using UnityEngine;

public class AbilitySkillCDLv1 : Ability
{
}
