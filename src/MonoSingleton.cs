using UnityEngine;

/// <summary>
/// Base of the scene's singletons: Instance is the one T in the scene, found on first use and
/// found again once that object is destroyed.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = Object.FindObjectOfType<T>();
            }
            return _instance;
        }
    }
}
