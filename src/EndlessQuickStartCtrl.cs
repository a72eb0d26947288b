/*
 * Sells an endless mode quick start: spending stars rolls one gun and two skills from RewardConf,
 * and their class names are kept in GameSave, so the panel shows either a purchase button or the
 * stored loadout. GenNewItems draws through GenGunItem and GenSkillItems, GetQuickStartItem
 * rebuilds Item objects from the saved names, and RefreshItemDisp turns that result and the star
 * balance into button states. Both buy methods charge first, then regenerate, redraw and tell the
 * endless mode panel to update. The saved gun name serves as the has-loadout flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EndlessQuickStartCtrl : MonoBehaviour
{
    public ArcadeLevelRewardConf RewardConf;

    public Button BtnQuickStart;
    public Text TxtStartCost;

    public GameObject GOQuickInfo;
    public Button BtnRefresh;
    public Text TxtRefreshCost;

    public UIItem GunItem;
    public UIItem Skill0Item;
    public UIItem Skill1Item;

    /// <summary>
    /// GameSave keys for the type names of the rolled gun and two skills; an empty gun value means
    /// no loadout is held.
    /// </summary>
    private string _keyQuickItemGun = "ENDLESS_QI_GUN";
    private string _keyQuickItemSkill0 = "ENDLESS_QI_SKILL0";
    private string _keyQuickItemSkill1 = "ENDLESS_QI_SKILL1";



    /// <summary>
    /// Redraws on every showing, so a loadout saved or cleared since the last one is reflected.
    /// </summary>
    public void OnEnable()
    {
        RefreshItemDisp();
    }

    /// <summary>
    /// With ADUtil.IsUsingAD() true the price is 4000, otherwise 2000; the refresh price is half of
    /// it in both cases.
    /// </summary>
    public int GetQuickStartCost()
    {
        if (ADUtil.IsUsingAD())
        {
            return 4000;
        }
        else
        {
            return 2000;
        }
    }

    public int GetRefreshCost()
    {
        if (ADUtil.IsUsingAD())
        {
            return 2000;
        }
        else
        {
            return 1000;
        }
    }

    /// <summary>
    /// Overwrites all three keys with GetType().Name, the form GetQuickStartItem later hands to the
    /// DevCtrl lookups.
    /// </summary>
    public void GenNewItems()
    {
        Item gun = GenGunItem();

        Item[] skills = GenSkillItems();
        GameSave.SetString(_keyQuickItemGun, gun.GetType().Name);
        GameSave.SetString(_keyQuickItemSkill0, skills[0].GetType().Name);
        GameSave.SetString(_keyQuickItemSkill1, skills[1].GetType().Name);
    }

    /// <summary>
    /// Null when the gun key is empty, without looking at the skill keys; otherwise ordered gun,
    /// skill 0, skill 1, matching the UIItem slots below.
    /// </summary>
    public Item[] GetQuickStartItem()
    {
        string gunN = GameSave.GetString(_keyQuickItemGun, "");
        if (string.IsNullOrEmpty(gunN))
        {
            return null;

        }
        Item[] res = new Item[3];
        res[0] = DevCtrl.GetWeaponItemByNameString(gunN);
        string s0N = GameSave.GetString(_keyQuickItemSkill0, "");
        string s1N = GameSave.GetString(_keyQuickItemSkill1, "");
        res[1] = DevCtrl.GetSkillItemByNameString(s0N);
        res[2] = DevCtrl.GetSkillItemByNameString(s1N);
        return res;

    }

    /// <summary>
    /// Without a loadout only the purchase button shows. Affordability is then checked against
    /// StarAmount: with ads on and 3000 stars, quick start (4000) turns red and disabled while
    /// refresh (2000) stays white and usable.
    /// </summary>
    public void RefreshItemDisp()
    {
        Item[] itemAry = GetQuickStartItem();
        if (itemAry == null)
        {
            BtnQuickStart.gameObject.SetActive(true);
            GOQuickInfo.SetActive(false);
        }
        else
        {
            BtnQuickStart.gameObject.SetActive(false);
            GOQuickInfo.SetActive(true);

            GunItem.theItem = itemAry[0];
            Skill0Item.theItem = itemAry[1];
            Skill1Item.theItem = itemAry[2];

            GunItem.RefreshItem();
            Skill0Item.RefreshItem();
            Skill1Item.RefreshItem();
        }


        TxtStartCost.text = GetQuickStartCost().ToString();
        TxtRefreshCost.text = GetRefreshCost().ToString();

        int leftStar = GameGlobalData.StarAmount;
        if (GetQuickStartCost() > leftStar)
        {
            TxtStartCost.color = Color.red;
            BtnQuickStart.interactable = false;
        }
        else
        {
            TxtStartCost.color = Color.white;
            BtnQuickStart.interactable = true;
        }


        if (GetRefreshCost() > leftStar)
        {
            TxtRefreshCost.color = Color.red;
            BtnRefresh.interactable = false;
        }
        else
        {
            TxtRefreshCost.color = Color.white;
            BtnRefresh.interactable = true;
        }


    }

    /// <summary>
    /// Does nothing when stars fall short. Stars are spent before RefreshItemDisp, so the buttons
    /// are rechecked against the reduced balance.
    /// </summary>
    public void BuyUseQuickStart()
    {
        int leftStar = GameGlobalData.StarAmount;
        if (GetQuickStartCost() <= leftStar)
        {
            GameGlobalData.CostStars(GetQuickStartCost());
            GenNewItems();
            RefreshItemDisp();
            MonoSingleton<UICanvas>.Instance.PanelGuardSubMode.EndlessModeCtrl.OnCharactorFocusChanged();
        }
    }

    /// <summary>
    /// Same flow as BuyUseQuickStart at the refresh price; it replaces whatever loadout is stored.
    /// </summary>
    public void BuyRefreshItems()
    {

        int leftStar = GameGlobalData.StarAmount;
        if (GetRefreshCost() <= leftStar)
        {
            GameGlobalData.CostStars(GetRefreshCost());
            GenNewItems();
            RefreshItemDisp();
            MonoSingleton<UICanvas>.Instance.PanelGuardSubMode.EndlessModeCtrl.OnCharactorFocusChanged();
        }
    }

    /// <summary>
    /// Blanking the gun key is what makes GetQuickStartItem return null, bringing back the purchase
    /// button.
    /// </summary>
    public void ClearQuickItems()
    {
        GameSave.SetString(_keyQuickItemGun, "");
        GameSave.SetString(_keyQuickItemSkill0, "");
        GameSave.SetString(_keyQuickItemSkill1, "");
    }



    /// <summary>
    /// Pools the gun entries that have a class name, picks one with RandomUtil.RandomIdxUseWeight
    /// over their RandomWeight values and turns it into an Item through
    /// DevCtrl.GetWeaponItemByNameString; the loop allows useAmount picks, but only one is drawn.
    /// </summary>
    public Item GenGunItem()
    {
        ArcadeLevelRewardConf.ItemRewardConf[] gunConfs =
           new ArcadeLevelRewardConf.ItemRewardConf[RewardConf.Guns.Length];
        for (int i = 0; i < RewardConf.Guns.Length; i++)
        {
            gunConfs[i] = RewardConf.Guns[i].Clone();
        }

        List<ArcadeLevelRewardConf.ItemRewardConf> pool = new List<ArcadeLevelRewardConf.ItemRewardConf>();

        for (int i = 0; i < gunConfs.Length; i++)
        {
            if (string.IsNullOrEmpty(gunConfs[i].ItemClassName))
            {
                continue;
            }

            pool.Add(gunConfs[i]);
        }


        int useAmount = 1;
        string[] itemClassNames = new string[useAmount];
        for (int k = 0; k < useAmount; k++)
        {
            int[] weights = new int[pool.Count];
            for (int idx = 0; idx < pool.Count; idx++)
            {
                weights[idx] = pool[idx].RandomWeight;
            }

            int selIdx = RandomUtil.RandomIdxUseWeight(weights);
            itemClassNames[k] = pool[selIdx].ItemClassName;
            pool.RemoveAt(selIdx);
        }



        Item[] returnItems = new Item[useAmount];

        for (int tm = 0; tm < itemClassNames.Length; tm++)
        {
            returnItems[tm] = DevCtrl.GetWeaponItemByNameString(itemClassNames[tm]);
        }

        return returnItems[0];




    }

    public class ItemWeightConf
    {
        public string Name = "";
        public int Weight = 1000;
    }



    /// <summary>
    /// Leaves out skills not yet unlocked: for each SkillItem reporting HasUnlocked() false, the
    /// first entry with its type name has ItemClassName blanked, and blank entries stay out of the
    /// pool.
    /// </summary>
    public Item[] GenSkillItems()
    {
        ArcadeLevelRewardConf.ItemRewardConf[] skillConfs =
           new ArcadeLevelRewardConf.ItemRewardConf[RewardConf.Skills.Length];
        for (int i = 0; i < RewardConf.Skills.Length; i++)
        {
            // The blanking below is applied to these Clone() results, not written into
            // RewardConf.Skills directly.
            skillConfs[i] = RewardConf.Skills[i].Clone();
        }

        List<SkillItem> returnAll = SkillItemMgr.GetAllSkillItem(false);
        for (int i = 0; i < returnAll.Count; i++)
        {
            if (!returnAll[i].HasUnlocked())
            {
                string lockedName = returnAll[i].GetType().Name;
                for (int j = 0; j < skillConfs.Length; j++)
                {
                    if (skillConfs[j].ItemClassName == lockedName)
                    { //qu xiao
                        skillConfs[j].ItemClassName = "";
                        break;
                    }
                }
            }

        }




        List<ArcadeLevelRewardConf.ItemRewardConf> pool = new List<ArcadeLevelRewardConf.ItemRewardConf>();

        for (int i = 0; i < skillConfs.Length; i++)
        {
            if (string.IsNullOrEmpty(skillConfs[i].ItemClassName))
            {
                continue;
            }

            pool.Add(skillConfs[i]);
        }


        // Two draws without replacement, since each pick is removed from the pool; so skills[0]
        // and skills[1] come from different entries, and a pool of three leaves one behind.
        int useAmount = 2;
        string[] itemClassNames = new string[useAmount];
        for (int k = 0; k < useAmount; k++)
        {
            int[] weights = new int[pool.Count];
            for (int idx = 0; idx < pool.Count; idx++)
            {
                weights[idx] = pool[idx].RandomWeight;
            }

            int selIdx = RandomUtil.RandomIdxUseWeight(weights);
            itemClassNames[k] = pool[selIdx].ItemClassName;
            pool.RemoveAt(selIdx);
        }



        Item[] returnItems = new Item[useAmount];

        for (int tm = 0; tm < itemClassNames.Length; tm++)
        {
            returnItems[tm] = DevCtrl.GetSkillItemByNameString(itemClassNames[tm]);
        }

        return returnItems;
    }
}
