using UnityEngine;

public class SkillItem : Item
{
    /// <summary>
    /// A skill is in play once unlocked; none is switched off here.
    /// </summary>
    public bool IsEnabled()
    {
        return true;
    }

    /// <summary>
    /// Puts the skill into the first free skill slot.
    /// </summary>
    public override void RunEffect()
    {
        base.RunEffect();
        SkillPackage package = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage;
        int slot = package.GetFreeSlotIdx();
        if (slot == 0)
        {
            package.Slot0Item = this;
        }
        else if (slot == 1)
        {
            package.Slot1Item = this;
        }
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshSkills();
    }
}
