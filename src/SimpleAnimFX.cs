/*
 * Pooled effect that replays its Simple2DAnimator's first animation on reuse. When told the
 * animation has finished, it returns itself to a pool, either through its own PoolItemTag or
 * through the game's shared recycler under the given pool directory.
 */
using UnityEngine;

/// <summary>
/// Simple anim FX.  需要预制体挂 Simple2DAnimator
/// </summary>
public class SimpleAnimFX : MonoBehaviour, IPoolItem
{
    public Simple2DAnimator SAnimator;

    public virtual void ReuseReset()
    {
        if ( SAnimator == null ){
            SAnimator = GetComponent<Simple2DAnimator>();
        }
        if ( SAnimator == null ){
            Debug.LogError( "lost animator error" );
           return;
        }
        if ( SAnimator.AnimDefList[0] == null ){
            Debug.LogError( "lost animation in animator error" );
            return;
        }
        SAnimator.PlayAnim( SAnimator.AnimDefList[0] );
    }

    public void OnAnimFinish( string poolDirName )
    {
        // A null or empty directory name falls back to the tag, and an object without a tag is not
        // recycled at all.
        if (string.IsNullOrEmpty( poolDirName ))
        {
            PoolItemTag poolTag = GetComponent<PoolItemTag>();
            if ( poolTag != null )
            {
                poolTag.RecycleMe();
            }
        }
        else
        {
            MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.RecycleCommon( gameObject, poolDirName );
        }
    }
}
