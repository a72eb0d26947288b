using UnityEngine;

/// <summary>
/// What an endless level brings beyond the enemies its time budget counts: a chest with an item
/// that must replace an equipped one (every third level, while the slots of its kind are full),
/// and the Sekiro mini boss (every sixth level). Boss levels bring neither. Each level is planned
/// when the mode makes it.
/// </summary>
public class NotCalculateThingCtrl
{
    public const string SEKIRO_WRAP_NAME = "Enemy_wrap_MiniBoss_Sekiro";
    public const int CHEST_EVERY_LEVELS = 3;
    public const int SEKIRO_EVERY_LEVELS = 6;

    public Item ItemInChest;

    protected bool _createChest;
    protected bool _releaseSekiro;

    public void PlanLevel(int level, bool isBossLevel)
    {
        ItemInChest = null;
        _createChest = false;
        _releaseSekiro = !isBossLevel && level % SEKIRO_EVERY_LEVELS == 0;
        if (isBossLevel || level % CHEST_EVERY_LEVELS != 0)
        {
            return;
        }
        EndlessLevelModeCtrl mode = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode;
        Player player = MonoSingleton<GamePlayCtrl>.Instance.Player;
        Item[] offer = null;
        if (player.GunPackage.GetFreeSlotIdx() == -1)
        {
            offer = mode.GetGunCategoryItems(1);
        }
        else if (player.SkillPackage.GetFreeSlotIdx() == -1)
        {
            offer = mode.GetSkillCategoryItems(1);
        }
        if (offer != null && offer.Length > 0)
        {
            ItemInChest = offer[0];
            _createChest = true;
        }
    }

    public bool ShouldCreateChest()
    {
        return _createChest;
    }

    public bool ShouldReleaseSekiro()
    {
        return _releaseSekiro;
    }
}
