using UnityEngine;

/// <summary>
/// Each template index owns the recycle parent at the same index in RecycleParents.
/// </summary>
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
					// Instances cloned from inactive templates also start inactive until Fetch
					// activates them.
					Templates[i].SetActive(false);
				}
			}
		}
		// Parents are created only when none are assigned; an assigned array must match Templates
		// index for index.
		if (RecycleParents == null || RecycleParents.Length == 0)
		{
			RecycleParents = new Transform[Templates.Length];
			for (int j = 0; j < Templates.Length; j++)
			{
				GameObject gameObject = new GameObject("RecycleParent" + j);
				gameObject.transform.SetParent(base.transform);
				RecycleParents[j] = gameObject.transform;
			}
		}
	}

	public Transform Fetch(Transform newParentTrans)
	{
		int num = 0;
		if (FetchStyle == EFetchStyle.Random)
		{
			num = RandomUtil.RandomIdx(Templates.Length);
		}
		else if (FetchStyle == EFetchStyle.Sequence)
		{
			num = _seqIdx;
			_seqIdx++;
			// Sequence cycles through the templates, e.g. with 3 templates it gives 0, 1, 2, 0.
			if (_seqIdx >= Templates.Length)
			{
				_seqIdx = 0;
			}
		}
		Transform transform = RecycleParents[num];
		Transform transform2;
		if (transform.childCount > 0)
		{
			transform2 = transform.GetChild(0);
			transform2.SetParent(newParentTrans);
		}
		else
		{
			GameObject gameObject = Object.Instantiate(Templates[num], newParentTrans);
			gameObject.name = Templates[num].name;
			(gameObject.AddComponent(typeof(PoolItemTag)) as PoolItemTag).ToRecycleParent = transform;
			transform2 = gameObject.transform;
		}
		// The item is reset before it becomes active again.
		IPoolItem component = transform2.GetComponent<IPoolItem>();
		if (component != null)
		{
			component.ReuseReset();
		}
		transform2.gameObject.SetActive(true);
		return transform2;
	}
}
