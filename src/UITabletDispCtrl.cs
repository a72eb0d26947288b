using UnityEngine;

/// <summary>
/// Tablets have squarer screens than phones: 4:3 to 16:10, where phones are 16:9 or wider.
/// </summary>
public static class UITabletDispCtrl
{
    public static bool IsTablet()
    {
        return Screen.width * 1f / Screen.height < 1.7f;
    }
}
