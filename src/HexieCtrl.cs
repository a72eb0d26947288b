/// <summary>
/// The harmonized (hexie) look shows no blood: it is used when the game is played in Chinese.
/// </summary>
public static class HexieCtrl
{
    public static bool IsHexie()
    {
        return JsonLocalization.GetUseLan() == "Chinese";
    }
}
