using UnityEngine;

/// <summary>
/// The in-play score wheel. The level-complete panel closes it while it is open.
/// </summary>
public class ScoreWheelArea : MonoBehaviour
{
    public void CloseMe()
    {
        gameObject.SetActive(false);
    }
}
