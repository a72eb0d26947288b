using UnityEngine;

/// <summary>
/// Marks a group of buttons whose keyboard keys work while IsHotKeyUsable is set.
/// </summary>
public class UIHotKeyDealer : MonoBehaviour
{
    public bool IsHotKeyUsable;
}
