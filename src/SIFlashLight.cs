using UnityEngine;

public class SIFlashLight : SkillItem
{
}
