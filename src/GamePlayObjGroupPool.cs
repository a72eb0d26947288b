/*
 * Pools objects made from several templates, each with its own recycle parent whose inactive
 * children are that template's spare copies. Awake hides the templates. If no recycle parents were
 * given, it creates one per template under this object. Fetch picks a template index at random or
 * in round-robin order, then takes a spare child or instantiates a new copy. It tags the new copy
 * with its recycle parent, resets the object and activates it.
 */
using UnityEngine;

public class GamePlayObjGroupPool : MonoBehaviour
{
	public enum EFetchStyle
	{
		Random,
		Sequence
	}

	public EFetchStyle FetchStyle;

	public GameObject[] Templates;

	public Transform[] RecycleParents;

	protected int _seqIdx;

	protected virtual void Awake()
	{
		if (Templates != null)
		{
			for (int i = 0; i < Templates.Length; i++)
			{
				if (Templates[i] != null)
				{
					Templates[i].SetActive(false);
				}
			}
		}
		if (RecycleParents == null || RecycleParents.Length == 0)
		{
			// Parents line up with Templates by index, so the spares of template j sit under
			// RecycleParents[j].
			RecycleParents = new Transform[Templates.Length];
			for (int j = 0; j < Templates.Length; j++)
			{
				GameObject newParent = new GameObject("RecycleParent" + j);
				newParent.transform.SetParent(base.transform);
				RecycleParents[j] = newParent.transform;
			}
		}
	}

	public Transform Fetch(Transform newParentTrans)
	{
		int templateIdx = 0;
		if (FetchStyle == EFetchStyle.Random)
		{
			templateIdx = RandomUtil.RandomIdx(Templates.Length);
		}
		else if (FetchStyle == EFetchStyle.Sequence)
		{
			// With three templates, successive fetches use indices 0, 1, 2, 0, 1 and so on.
			templateIdx = _seqIdx;
			_seqIdx++;
			if (_seqIdx >= Templates.Length)
			{
				_seqIdx = 0;
			}
		}
		Transform recycleParent = RecycleParents[templateIdx];
		Transform fetched;
		if (recycleParent.childCount > 0)
		{
			// The first spare child is reused. Reparenting it moves it out of the spare list.
			fetched = recycleParent.GetChild(0);
			fetched.SetParent(newParentTrans);
		}
		else
		{
			GameObject created = Object.Instantiate(Templates[templateIdx], newParentTrans);
			created.name = Templates[templateIdx].name;
			(created.AddComponent(typeof(PoolItemTag)) as PoolItemTag).ToRecycleParent = recycleParent;
			fetched = created.transform;
		}
		IPoolItem poolItem = fetched.GetComponent<IPoolItem>();
		if (poolItem != null)
		{
			poolItem.ReuseReset();
		}
		// Activation comes after ReuseReset, so the object's state is reset before it becomes
		// active.
		fetched.gameObject.SetActive(true);
		return fetched;
	}
}
