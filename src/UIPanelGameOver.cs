using UnityEngine.UI;

/// <summary>
/// The game-over panel's award: the stars got in the run (arcade or endless), which a video
/// multiplies by AwardMulti.
/// </summary>
public class UIPanelGameOver : UIPanel
{
    public int SavedGot;
    public int EndlessSavedGot;
    public int AwardMulti;

    public Text TxtGot;

    /// <summary>amt is the extra the video granted, so the total shown is SavedGot + amt.</summary>
    public void RefreshAfterMultiAward(int amt)
    {
        TxtGot.text = (SavedGot + amt).ToString();
    }

    public void RefreshEndlessAfterMultiAward(int amt)
    {
        TxtGot.text = (EndlessSavedGot + amt).ToString();
    }
}
