using UnityEngine;

/// <summary>
/// The star balance, kept in the save so that it lasts between runs.
/// </summary>
public static class GameGlobalData
{
    private const string STAR_AMOUNT_KEY = "StarAmount";

    public static int StarAmount
    {
        get { return GameSave.GetInt(STAR_AMOUNT_KEY, 0); }
    }

    public static void AddStars(int amount)
    {
        GameSave.SetInt(STAR_AMOUNT_KEY, StarAmount + amount);
    }

    public static void CostStars(int amount)
    {
        GameSave.SetInt(STAR_AMOUNT_KEY, StarAmount - amount);
    }
}
