using UnityEngine;

/// <summary>
/// The player's two skill slots.
/// </summary>
public class SkillPackage
{
    public SkillItem Slot0Item;
    public SkillItem Slot1Item;

    /// <summary>
    /// The first empty slot, or -1 when both are full.
    /// </summary>
    public int GetFreeSlotIdx()
    {
        if (Slot0Item == null)
        {
            return 0;
        }
        if (Slot1Item == null)
        {
            return 1;
        }
        return -1;
    }

    public void TakeOffSkill(SkillItem item)
    {
        if (Slot0Item == item)
        {
            Slot0Item = null;
        }
        else if (Slot1Item == item)
        {
            Slot1Item = null;
        }
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshSkills();
    }
}
