/*
 * SIBackLight is a SkillItem subclass that adds no members of its own.
 */
using UnityEngine;

public class SIBackLight : SkillItem
{
}
