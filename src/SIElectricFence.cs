/*
 * SIElectricFence takes all of its behavior from SkillItem unchanged.
 */
using UnityEngine;

public class SIElectricFence : SkillItem
{
}
