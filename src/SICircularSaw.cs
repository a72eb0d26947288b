/*
 * Declares SICircularSaw, a SkillItem subclass that keeps all inherited behavior.
 */
using UnityEngine;

public class SICircularSaw : SkillItem
{
}
