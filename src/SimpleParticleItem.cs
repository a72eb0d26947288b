using UnityEngine;

/// <summary>
/// A pooled particle effect: it plays the particle systems on it and under it, and goes back to
/// its pool when Duration has passed.
/// </summary>
public class SimpleParticleItem : MonoBehaviour
{
    public float Duration = 1f;

    public void PlayParticle()
    {
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
        {
            ps.Stop();
            ps.Play();
        }
        CancelInvoke();
        Invoke("RecycleMe", Duration);
    }

    protected void RecycleMe()
    {
        PoolItemTag poolTag = GetComponent<PoolItemTag>();
        if (poolTag != null)
        {
            poolTag.RecycleMe();
        }
    }
}
