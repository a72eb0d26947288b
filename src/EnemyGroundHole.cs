/*
 * Acts as a hole enemy that enables one randomly chosen spawner of several, hands it the start
 * delay, and then removes itself. GoDead runs a few seconds after the spawner begins, and OnDead
 * then turns the sprite fully transparent.
 */
using System;
using UnityEngine;

public class EnemyGroundHole : Enemy
{
    // Inner Ref

    public EnemySpawnerStyle04[] SpawnerTypes;

    // Editor Ref

    public float SpawnStartDelay = 3f;

    public float SpawnDurationMin = 2f;

    public float SpawnDurationMax = 3.5f;

    // Reference

    // Temp

    // Local

    protected override void Start()
    {
        base.Start();
        // Only the spawner at idxSpawn is enabled and given the delay. If the returned index
        // matches no element, every spawner ends up disabled.
        int idxSpawn = RandomUtil.RandomIdx(SpawnerTypes.Length, false);

        for (int i = 0; i < SpawnerTypes.Length; i++)
        {
            if (i == idxSpawn)
            {
                SpawnerTypes[i].SpawnStartDelay = SpawnStartDelay;
                SpawnerTypes[i].gameObject.SetActive(true);
            }
            else
            {
                SpawnerTypes[i].gameObject.SetActive(false);
            }
        }

        // Lifetime covers the start delay plus a random span; with the defaults it is 5 to 6.5 s.
        float spawnDuration = UnityEngine.Random.Range(SpawnStartDelay + SpawnDurationMin, SpawnStartDelay + SpawnDurationMax);
        Invoke("GoDead", spawnDuration);
    }

    public void GoDead()
    {
        // Stops a second death if the enemy was already killed before the timer fired.
        if (HasDead())
        {
            return;
        }
        OnDead(null);
    }

    public override void OnDead(Bullet bullet)
    {
        base.OnDead(bullet);
        SR.color = new Color(0, 0, 0, 0f);

    }
}
