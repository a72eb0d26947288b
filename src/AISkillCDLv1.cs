/*
 * Declares AISkillCDLv1, an empty subclass that keeps AbilityItem's behavior.
 */
using UnityEngine;

public class AISkillCDLv1 : AbilityItem
{
}
