using UnityEngine;

public class GamePlayObjPool : MonoBehaviour
{
	public int PreMakeAmount;

	public string Name;

	public GameObject Template;

	public Transform RecycleParent;

	protected virtual void Awake()
	{
		// Name defaults to the template name plus "Pool" only when it is empty, e.g. "Bullet"
		// gives "BulletPool".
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
			GameObject gameObject = new GameObject("RecycleParent");
			gameObject.transform.SetParent(base.transform);
			RecycleParent = gameObject.transform;
		}
	}

	public Transform Fetch(Transform newParentTrans)
	{
		Transform transform;
		// Parked children are reused first; otherwise a new instance is made, so the pool grows on
		// demand.
		if (RecycleParent.childCount > 0)
		{
			transform = RecycleParent.GetChild(0);
			transform.SetParent(newParentTrans);
		}
		else
		{
			GameObject gameObject = Object.Instantiate(Template, newParentTrans);
			gameObject.name = Template.name;
			// A tag already on the template is reused, but it is always pointed at this pool's
			// parent.
			PoolItemTag poolItemTag = gameObject.GetComponent<PoolItemTag>();
			if (poolItemTag == null)
			{
				gameObject.AddComponent(typeof(PoolItemTag));
				poolItemTag = gameObject.GetComponent<PoolItemTag>();
			}
			poolItemTag.ToRecycleParent = RecycleParent;
			transform = gameObject.transform;
		}
		IPoolItem component = transform.GetComponent<IPoolItem>();
		if (component != null)
		{
			component.ReuseReset();
		}
		transform.gameObject.SetActive(true);
		return transform;
	}

	public void Recycle(Transform toback)
	{
		// Parking under RecycleParent is what makes the object available to Fetch again.
		toback.SetParent(RecycleParent);
		toback.gameObject.SetActive(false);
	}
}
