/*
 * Pools copies of one template, keeping the spares as inactive children of RecycleParent. Awake
 * fills in Name, hides the template and creates a recycle parent if none was set. Fetch reuses the
 * first spare or instantiates a tagged copy, then calls ReuseReset through IPoolItem and activates
 * the object. Recycle reparents the object under RecycleParent and deactivates it, so a later
 * Fetch can hand it out again.
 */
using UnityEngine;

public class GamePlayObjPool : MonoBehaviour
{
	public int PreMakeAmount;

	public string Name;

	public GameObject Template;

	public Transform RecycleParent;

	protected virtual void Awake()
	{
		// An empty Name is derived from the template, so a template "Red" gives "RedPool".
		if (Name == "" && Template != null)
		{
			Name = Template.name + "Pool";
		}
		if (Template != null)
		{
			Template.gameObject.SetActive(false);
		}
		if (RecycleParent == null)
		{
			GameObject newParent = new GameObject("RecycleParent");
			newParent.transform.SetParent(base.transform);
			RecycleParent = newParent.transform;
		}
	}

	public Transform Fetch(Transform newParentTrans)
	{
		Transform fetched;
		if (RecycleParent.childCount > 0)
		{
			fetched = RecycleParent.GetChild(0);
			fetched.SetParent(newParentTrans);
		}
		else
		{
			GameObject created = Object.Instantiate(Template, newParentTrans);
			// Setting the name drops the "(Clone)" suffix, so the copy keeps the template's name,
			// which GamePlayObjMgr uses to find its pool.
			created.name = Template.name;
			PoolItemTag poolItemTag = created.GetComponent<PoolItemTag>();
			// A tag already on the template is reused rather than added twice.
			if (poolItemTag == null)
			{
				created.AddComponent(typeof(PoolItemTag));
				poolItemTag = created.GetComponent<PoolItemTag>();
			}
			poolItemTag.ToRecycleParent = RecycleParent;
			fetched = created.transform;
		}
		IPoolItem poolItem = fetched.GetComponent<IPoolItem>();
		if (poolItem != null)
		{
			poolItem.ReuseReset();
		}
		fetched.gameObject.SetActive(true);
		return fetched;
	}

	public void Recycle(Transform toback)
	{
		toback.SetParent(RecycleParent);
		toback.gameObject.SetActive(false);
	}
}
