/*
 * Spawns an enemy's children into wraps of their own, either on death, after BornDelay seconds, or
 * whenever SpawnChildrenAndWrap is called. The children start hidden. At spawn time each child is
 * shown or cloned and placed in a new wrap under the shared enemy parent. That wrap copies the
 * mother wrap's position and rotation. The child then sits at the mother's position plus a
 * spawn-point offset, picked in sequence or at random. The wrap is either built empty or cloned
 * from SourceWrap with its children stripped, and the child's sideways offset is then turned into
 * a wrap rotation.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Framework;
using MarchingBytes;

public class EnemyMotherAndChildren : Enemy {
    public Enemy[] Children;
    public Transform[] ChildrenBornDeltaPoints;
    public EnemyWrapBase TheWrap;
    public EnemyWrapBase SourceWrap;

    /// <summary>
    /// The next index into ChildrenBornDeltaPoints for Seq mode; it carries over between spawns.
    /// </summary>
    protected int _seqIdx;

    public enum ESpawnPointStyle { Random, Seq }
    public ESpawnPointStyle SpawnPointStyle = ESpawnPointStyle.Seq;
    public enum EBornStyle { OnDead, Continuous, Delay, OnStart };
    public EBornStyle BornStyle;
    public float BornDelay = 2f;

    public bool UseRandomChildren = false;
    public int MinRandomChildrenCnt = 0;
    public bool UseCloneChildren = false;

    protected override void Awake() {
        base.Awake();
        if (Children != null) {
            for (int i = 0; i < Children.Length; i++) {
                Children[i].gameObject.SetActive(false);
            }
        }
        if (TheWrap == null) {
            TheWrap = GetComponentInParent<EnemyWrapBase>();
        }
        // A minimum of 0 is replaced by the array length. That leaves randomMax at 0, so every
        // child spawns even with UseRandomChildren.
        if (Children != null && MinRandomChildrenCnt == 0) {
            MinRandomChildrenCnt = Children.Length;
        }
        // The delayed spawn is scheduled when Awake runs, so BornDelay counts from then; OnDead
        // cancels it if the mother dies first.
        if (BornStyle == EBornStyle.Delay) {
            Invoke("SpawnChildrenAndWrapAfterDelay", BornDelay);
        }
    }

    public Vector3 GetNextSpawnLocalPosition() {
        if(ChildrenBornDeltaPoints == null || 
            ChildrenBornDeltaPoints.Length == 0) {
            // Without spawn points, a child sits exactly on the mother.
            return transform.localPosition;
        }

        if (SpawnPointStyle == ESpawnPointStyle.Random) {
            int chosenIdx = RandomUtil.RandomIdx(ChildrenBornDeltaPoints.Length);
            return transform.localPosition + ChildrenBornDeltaPoints[chosenIdx].localPosition;
        } else if (SpawnPointStyle == ESpawnPointStyle.Seq) {
            // With three points, successive calls use offsets 0, 1 and 2, then wrap back to 0.
            Vector3 result = transform.localPosition + ChildrenBornDeltaPoints[_seqIdx].localPosition;
            _seqIdx = _seqIdx + 1;
            if (_seqIdx == ChildrenBornDeltaPoints.Length)
                _seqIdx = 0;
            return result;
        } else {
            return Vector3.zero;
        }
    }

    public void FixEnemyLocalXPosition(EnemyWrapBase finalWrap) {
        // Moves any sideways offset into the wrap. The wrap is rotated by the FindDegree result
        // minus 90, and the child's x is zeroed, leaving it on the wrap's local y axis.
        if (finalWrap.TheEnemy.transform.localPosition.x != 0f) {
            float degree = MiscUtils.FindDegree(finalWrap.TheEnemy.transform.localPosition.y, -finalWrap.TheEnemy.transform.localPosition.x);
            finalWrap.transform.Rotate(new Vector3(0, 0, degree - 90));
            finalWrap.TheEnemy.transform.localPosition = new Vector3(0,finalWrap.TheEnemy.transform.localPosition.y, finalWrap.TheEnemy.transform.localPosition.z);
        }
    }

    //取代source wrap造成的movement變空，所以要重新設定一個
    //例如原boss用STypeMovement，子怪用LinarMoment，所以STypeMovement.LRotater會是null
    public void FixRotaterRel(EnemyWrapBase finalWrap) {
        if (typeof(LinarMovement).IsInstanceOfType(finalWrap.TheEnemy.BodyMovement)) {
            LinarMovement lm = (LinarMovement)finalWrap.TheEnemy.BodyMovement;
            Rotater rotater = finalWrap.GetComponent<Rotater>();
            if (rotater != null) {
                lm.LRotater = rotater;
            }
        }
    }

    public virtual void SpawnChildrenAndWrapAfterDelay() {
        // Stops a delayed call from spawning children for a mother that has already died.
        if (HasDead())
            return;
        SpawnChildrenAndWrap();
    }

    public void SpawnChildrenAndWrap() {
        if (TheWrap == null) {
            TheWrap = GetComponentInParent<EnemyWrapBase>();
        }
        if ( TheWrap == null) {
            return;
        }
        
        if (Children != null) {
            int childrenNum = Children.Length;
            if (UseRandomChildren) {
                // Example: five children with a minimum of 3 give randomMax 2, and the count is 3
                // plus the RandomIdx result. Children are always taken from the start of the
                // array.
                int randomMax = Children.Length - MinRandomChildrenCnt;
                if (randomMax > 0) {
                    int randomChildrenIdx = RandomUtil.RandomIdx(randomMax, allowRandomAll: true);
                    childrenNum = MinRandomChildrenCnt + randomChildrenIdx;
                }
            }
            for (int i = 0; i < childrenNum; i++) {
                Enemy curEnemy = Children[i];
                // Cloning leaves the originals hidden in place; without it, the same child objects
                // are moved out of the mother.
                if (UseCloneChildren) {
                    curEnemy = GameObject.Instantiate(Children[i].gameObject, transform.parent).GetComponent<Enemy>();
                }
                curEnemy.gameObject.SetActive(true);
                curEnemy.transform.localPosition = transform.localPosition;
                curEnemy.AddBulletIdx(GetLatestBulletIdx());
                if (TheWrap != null) {
                    if (SourceWrap == null) {
                        // Without SourceWrap, a bare wrap object is built that copies the mother
                        // wrap's position, rotation and layer.
                        GameObject newWrap = new GameObject("SpawnWrapBy_" + TheWrap.gameObject.name);
                        newWrap.transform.SetParent(MonoSingleton<GamePlayCtrl>.Instance.EnemyParent.transform);
                        newWrap.transform.localPosition = TheWrap.transform.localPosition;
                        newWrap.transform.localRotation = TheWrap.transform.localRotation;
                        newWrap.layer = TheWrap.gameObject.layer;
                        curEnemy.transform.SetParent(newWrap.transform);
                        // The position is set after reparenting, so the mother-relative offset is
                        // applied in the new wrap's local space.
                        curEnemy.transform.localPosition = GetNextSpawnLocalPosition();
                        curEnemy.Idx = IdxMgr.GetNextMonsterIdx();
                        // Each child gets a fresh monster index that also serves as its sorting
                        // order.
                        curEnemy.SR.sortingOrder = curEnemy.Idx;
                        newWrap.AddComponent(typeof(EnemyWrapBase));
                        EnemyWrapBase bornWrap = newWrap.GetComponent<EnemyWrapBase>();
                        bornWrap.TheEnemy = curEnemy;
                        FixEnemyLocalXPosition(bornWrap);
                        TempMoveCtrl tempMc = curEnemy.GetComponent<TempMoveCtrl>();
                        if(tempMc != null) {
                            tempMc.StartTempMove();
                        }
                    } else {
                        GameObject newWrap = GameObject.Instantiate(SourceWrap.gameObject,
                            MonoSingleton<GamePlayCtrl>.Instance.EnemyParent.transform);
                        // The count is read once. Destroy takes effect at the end of the frame, so
                        // GetChild(j) still finds every copied child during the loop.
                        int copiedChildCount = newWrap.transform.childCount;
                        for (int j = 0; j < copiedChildCount; j++) {
                            GameObject.Destroy(newWrap.transform.GetChild(j).gameObject);
                        }
                        newWrap.transform.localPosition = TheWrap.transform.localPosition;
                        newWrap.transform.localRotation = TheWrap.transform.localRotation;
                        newWrap.SetActive(true);
                        curEnemy.transform.SetParent(newWrap.transform);
                        curEnemy.transform.localPosition = GetNextSpawnLocalPosition();
                        curEnemy.Idx = IdxMgr.GetNextMonsterIdx();
                        curEnemy.SR.sortingOrder = curEnemy.Idx;
                        EnemyWrapBase bornWrap = newWrap.GetComponent<EnemyWrapBase>();
                        bornWrap.TheEnemy = curEnemy;
                        bornWrap.TheEnemy.gameObject.SetActive(true);
                        FixEnemyLocalXPosition(bornWrap);
                        // Only this branch relinks the rotater, because the clone carries
                        // SourceWrap's components while the built wrap has only EnemyWrapBase.
                        FixRotaterRel(bornWrap);
                        TempMoveCtrl tempMc = curEnemy.GetComponent<TempMoveCtrl>();
                        if(tempMc != null) {
                            tempMc.StartTempMove();
                        }
                    }

                }
            }
        }
    }

    public override void OnDead(Bullet bullet) {
        base.OnDead(bullet);
        // OnDead spawning uses the same path as other spawns; with Delay, dying first cancels the
        // pending spawn.
        if(BornStyle == EBornStyle.OnDead) {
            SpawnChildrenAndWrap();
        }
        if(BornStyle == EBornStyle.Delay) {
            CancelInvoke();
        }
    }
}
