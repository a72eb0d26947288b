/*
 * Tests the item chooser and its gun-upgrade and backpack parts by calling their methods directly
 * after an arcade start, with single ticks to let heads build. Clicking a head fills the
 * description, and upgraded guns show +N. The upgrade panel holds the chooser's hot keys while
 * open, and the backpack lists each held ability once.
 */
using UnityEngine;
using Xunit;

public class ChooseTests : Play
{
    [Fact]
    public void ItemHeadsTellTheirItemAndTheGunsTheirUpgradeLevel()
    {
        GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
        UIPanelChooseItem panel = UICanvas.Instance.PanelChooseItem;
        panel.OpenAsCategorySelect();
        panel.ShowGunItems();
        Engine.Tick(1f / 60f);
        UIItem offer = panel.TabCtrl.HeadItemParent.GetComponentsInChildren<UIItem>()[0];
        // A head hides its name until clicked. The click fills the title and the explained
        // description, and reopening the gun list clears the description.
        Assert.False(offer.ItemName.gameObject.activeSelf);
        offer.ButtProp.OnPointerClick(null);
        Assert.Equal(offer.theItem.GetLocalizedName(), panel.TabCtrl.TxtDescTitle.text);
        Assert.Equal(offer.theItem.GetLocalizedDescribeWithExplanation(), panel.TabCtrl.TxtDescribe.text);
        panel.ShowGunItems();
        Assert.Equal("", panel.TabCtrl.TxtDescribe.text);

        // RunEffect applies this flame gun at upgrade 2, so the upgrade panel lists two gun slots
        // with +2 on the second.
        WeaponItem upgraded = new WIFlameGun();
        upgraded.SetUpgradeLv(2);
        upgraded.RunEffect();
        panel.PanelChooseItemGunUpgrade.RefreshSwitchThings();
        Engine.Tick(1f / 60f);
        UIItem[] slots = panel.PanelChooseItemGunUpgrade.TabCtrl.HeadItemParent.GetComponentsInChildren<UIItem>();
        Assert.Equal(2, slots.Length);
        Assert.True(slots[1].ItemName.gameObject.activeSelf);
        Assert.Equal("+2", slots[1].UpgradeLv.text);
        Assert.True(slots[1].UpgradeLv.gameObject.activeSelf);
        Assert.False(slots[0].UpgradeLv.gameObject.activeSelf);

        // The upgrade panel holds the item chooser's keys until it closes, and its heads go at once.
        UIHotKeyDealer itemKeys = panel.ItemSeqController.GetComponent<UIHotKeyDealer>();
        panel.PanelChooseItemGunUpgrade.ClosePanel();
        Engine.Tick(1f / 60f);
        // Forced on after closing, so the refresh is seen to turn it off.
        itemKeys.IsHotKeyUsable = true;
        panel.PanelChooseItemGunUpgrade.RefreshSwitchThings();
        Assert.False(itemKeys.IsHotKeyUsable);
        panel.PanelChooseItemGunUpgrade.ClosePanel();
        Engine.Tick(1f / 60f);
        Assert.True(itemKeys.IsHotKeyUsable);
        // Heads go without a tick, so childCount is 0 at once.
        panel.PanelChooseItemGunUpgrade.TabCtrl.DestroyAllHeadsNow();
        Assert.Equal(0, panel.PanelChooseItemGunUpgrade.TabCtrl.HeadItemParent.childCount);
    }

    [Fact]
    public void TheBackpackListsTheAbilitiesHeldOnce()
    {
        GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
        // Two abilities are applied; the backpack shows two icons, with MaxHP's icon first.
        new AIVisionLv1().RunEffect();
        new AIMaxHPLv1().RunEffect();
        UIPanelChooseItem panel = UICanvas.Instance.PanelChooseItem;
        panel.OpenAsCategorySelect();
        panel.Backpack.RefreshBackpack();
        Transform icons = panel.Backpack.AbilityList.IconParent;
        Assert.Equal(2, icons.childCount);
        Assert.Equal("Sprites/UI/Icons/Items/AIMaxHPLv1", icons.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.True(icons.GetChild(1).gameObject.activeSelf);
    }
}
