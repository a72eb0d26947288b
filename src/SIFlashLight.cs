/*
 * SIFlashLight overrides GetLock to return a new SkillFlareLock on each call.
 */
using UnityEngine;

public class SIFlashLight : SkillItem
{
    public override GameLock GetLock()
    {
        return new SkillFlareLock();
    }
}
