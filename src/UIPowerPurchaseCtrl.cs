using UnityEngine;

/// <summary>
/// The power panel, where a video buys more plays.
/// </summary>
public class UIPowerPurchaseCtrl : MonoBehaviour
{
    public void Close()
    {
        gameObject.SetActive(false);
    }
}
