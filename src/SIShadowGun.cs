/*
 * Declares SIShadowGun, a SkillItem subclass with no members of its own.
 */
using UnityEngine;

public class SIShadowGun : SkillItem
{
}
