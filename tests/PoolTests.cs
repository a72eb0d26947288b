/*
 * Checks the object pools behind GamePlayObjMgr and GamePlayObjGroupPool, with two smaller cases:
 * SelfDestruct and weighted random picks. Objects are fetched by short or dotted full name,
 * recycled, and fetched again. The tests check that recycled instances come back reused,
 * reparented and reset.
 */
using UnityEngine;
using Xunit;

public class PoolTests : Play
{
    private static GamePlayObjMgr Mgr
    {
        get { return GamePlayCtrl.Instance.PlayObjMgr; }
    }

    [Fact]
    public void BulletsAreFetchedWithNewIndexesAndReusedAfterRecycling()
    {
        Transform parent = GamePlayCtrl.Instance.transform;
        Bullet first = Mgr.GetBulletByName("Bullet", parent);
        Bullet second = Mgr.GetBulletByName("Bullet", parent);
        Assert.NotSame(first, second);
        // Each fetch takes the next index, even for a reused instance: the recycled first bullet
        // comes back with second.Idx + 1.
        Assert.Equal(first.Idx + 1, second.Idx);
        Assert.True(first.gameObject.activeInHierarchy);
        Assert.Equal("Bullet", first.name);

        Mgr.RecycleBullet(first.gameObject);
        Assert.False(first.gameObject.activeSelf);
        Bullet reused = Mgr.GetBulletByName("Bullet", parent);
        Assert.Same(first, reused);
        Assert.Equal(second.Idx + 1, reused.Idx);
        Assert.Same(parent, reused.transform.parent);
        // An unknown name gives null rather than an error.
        Assert.Null(Mgr.GetBulletByName("NoSuchBullet", parent));
    }

    [Fact]
    public void FullNamesFetchFromTheirFolders()
    {
        Transform parent = GamePlayCtrl.Instance.transform;
        // Full names take the form "Folder.Item", and the fetched object is named after the item.
        Assert.Equal("BloodStyle01", Mgr.GetFXByFullName("FXBloodPools.BloodStyle01", parent).name);
        Assert.Equal("MachineGun", Mgr.GetGunByFullName("GunsPools.MachineGun", parent).name);
        Assert.Equal("StoneSmoke", Mgr.GetParticleByFullName("ParticleEnemyThingPools.StoneSmoke", parent).name);
    }

    [Fact]
    public void AnAnimatedFXGoesBackToItsPoolWhenItsAnimationEnds()
    {
        SimpleAnimFX fx = Mgr.GetBloodFXByName("BloodHX", GamePlayCtrl.Instance.transform);
        SpriteRenderer sr = fx.SAnimator.SR;
        Engine.Run(0.1f);
        Assert.Equal("Sprites/FX/BloodHX2", sr.sprite.name);
        Assert.True(fx.gameObject.activeSelf);

        Engine.Run(0.3f);
        // The blood animation is expected to finish between 0.1 and 0.4 s, after which the effect
        // deactivates itself and is back in its pool.
        Assert.False(fx.gameObject.activeSelf);
        Assert.Same(fx, Mgr.GetBloodFXByName("BloodHX", GamePlayCtrl.Instance.transform));
        // Fetching it again returns the same instance, reset to its first frame.
        Assert.Equal("Sprites/FX/BloodHX0", sr.sprite.name);
    }

    [Fact]
    public void TheGroupPoolFetchesInSequenceOrAtRandom()
    {
        GameObject go = new GameObject("GroupPool");
        // The pool is set up while its object is inactive, so Templates and FetchStyle are in
        // place before the pool wakes.
        go.SetActive(false);
        GamePlayObjGroupPool pool = go.AddComponent<GamePlayObjGroupPool>();
        pool.Templates = new[] { new GameObject("A"), new GameObject("B"), new GameObject("C") };
        pool.FetchStyle = GamePlayObjGroupPool.EFetchStyle.Sequence;
        go.SetActive(true);
        string names = "";
        for (int i = 0; i < 4; i++)
        {
            names += pool.Fetch(null).name;
        }
        // Sequence order cycles through the templates and wraps around: A, B, C, then A again.
        Assert.Equal("ABCA", names);

        pool.FetchStyle = GamePlayObjGroupPool.EFetchStyle.Random;
        Transform fetched = pool.Fetch(null);
        Assert.Contains(fetched.name, new[] { "A", "B", "C" });
        fetched.GetComponent<PoolItemTag>().RecycleMe();
        // A recycled item goes back under a child of the pool, one level below the pool's own
        // transform.
        Assert.Same(pool.transform, fetched.parent.parent);
    }

    [Fact]
    public void SelfDestructRemovesItsObjectAfterItsDelay()
    {
        GameObject go = new GameObject("Shell");
        go.AddComponent<SelfDestruct>().selfdestruct_in = 1f;
        Engine.Run(0.9f);
        Assert.True(go != null);
        Engine.Run(0.2f);
        // Unity's == compares a destroyed object equal to null, which is how removal is seen
        // between 0.9 and 1.1 s.
        Assert.True(go == null);
    }

    [Fact]
    public void AZeroWeightIsNeverDrawn()
    {
        for (int i = 0; i < 200; i++)
        {
            // A zero weight is never drawn. With weights [0, 5, 0], index 1 is expected on every
            // one of 200 draws.
            Assert.Equal(1, RandomUtil.RandomIdxUseWeight(new[] { 0, 5, 0 }));
        }
        // When all weights are zero there is nothing to draw, and -1 is returned.
        Assert.Equal(-1, RandomUtil.RandomIdxUseWeight(new[] { 0, 0 }));
    }
}
