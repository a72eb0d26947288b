using UnityEngine.UI;

/// <summary>
/// Item heads as tabs: the first tap on a head tells what its item is, a second tap takes it
/// (OnSelectedAgainDo).
/// </summary>
public class UIItemChooseTabCtrl : UITabCtrl
{
    public Text TxtDescTitle;
    public Text TxtDescribe;

    public override void OnHeadSelectedDo(UITabHead tabHead)
    {
        UIItem head = tabHead as UIItem;
        if (head == null || head.theItem == null)
        {
            return;
        }
        TxtDescTitle.text = head.theItem.GetLocalizedName();
        TxtDescribe.text = head.theItem.GetLocalizedDescribeWithExplanation();
    }

    public void CleanDesc()
    {
        TxtDescTitle.text = "";
        TxtDescribe.text = "";
    }
}
