using UnityEngine;

/// <summary>
/// Marks an object made by a pool and remembers where the pool parks it.
/// </summary>
public class PoolItemTag : MonoBehaviour
{
    public Transform ToRecycleParent;

    /// <summary>
    /// Parks the object back under its pool, inactive, for the next fetch.
    /// </summary>
    public void RecycleMe()
    {
        transform.SetParent(ToRecycleParent);
        gameObject.SetActive(false);
    }
}
