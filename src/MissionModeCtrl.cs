using UnityEngine;

public static class MissionModeCtrl
{
    /// <summary>
    /// The highest mission completed, as saved; 0 before any.
    /// </summary>
    public static int GetMaxCompletedLevel()
    {
        return GameSave.GetInt("MissionMaxCompletedLevel", 0);
    }
}
