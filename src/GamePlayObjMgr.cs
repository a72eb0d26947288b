/*
 * Finds GamePlayObjPool components by path under this object and fetches or recycles bullets,
 * effects, guns and particles through them. A pool path is the directory, a slash, the object name
 * and "Pool". Found pools are cached by that path. A path that finds no pool is searched again on
 * every call. Fetch helpers log an error and return null when no pool is found. They also return
 * null when the fetched object lacks the requested component. Recycling derives the pool from the
 * object's name, which pool fetch sets to the template name. Enemies are destroyed at once, and
 * the light sector's light is rebuilt shortly after.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GamePlayObjMgr : MonoBehaviour
{
	/// <summary>
	/// These directory names are the first part of pool paths. The bullet and blood helpers build
	/// the same prefixes from literal strings.
	/// </summary>
	public const string BULLETS_POOLS_DIR = "BulletsPools";

	public const string FX_BLOOD_POOLS_DIR = "FXBloodPools";

	public const string FX_ENEMY_DEAD_POOLS_DIR = "FXEnemyDeadPools";

	protected Dictionary<string, GamePlayObjPool> _poolDict = new Dictionary<string, GamePlayObjPool>();

	/// <summary>
	/// Transform.Find accepts a nested path such as "BulletsPools/RedPool". Only non-null results
	/// go into _poolDict.
	/// </summary>
	public GamePlayObjPool GetPool(string poolName)
	{
		GamePlayObjPool result = null;
		if (_poolDict.ContainsKey(poolName))
		{
			result = _poolDict[poolName];
		}
		else
		{
			Transform poolTrans = base.transform.Find(poolName);
			if (poolTrans != null)
			{
				result = poolTrans.GetComponent<GamePlayObjPool>();
				if (result != null)
				{
					_poolDict.Add(poolName, result);
				}
			}
		}
		return result;
	}

	public Bullet GetBulletByName(string name, Transform parent)
	{
		GamePlayObjPool pool = GetPool("BulletsPools/" + name + "Pool");
		if (pool == null)
		{
			Debug.LogError("can not get pool:" + name + "Pool");
			return null;
		}
		Bullet bullet = pool.Fetch(parent).GetComponent<Bullet>();
		if (bullet == null)
		{
			return null;
		}
		// Every fetched bullet gets a fresh index from IdxMgr, whether it is new or reused.
		bullet.Idx = IdxMgr.GetNextBulletIdx();
		return bullet;
	}

	public void RecycleBullet(GameObject go)
	{
		// The name must still be the template name. A bullet named "Red" goes back to
		// "BulletsPools/RedPool".
		GamePlayObjPool pool = GetPool("BulletsPools/" + go.name + "Pool");
		if (pool == null)
		{
			Debug.LogError("can not get pool to recycle:" + go.name + "Pool");
			return;
		}
		pool.Recycle(go.transform);
	}

	public SimpleAnimFX GetBloodFXByName(string name, Transform parent)
	{
		GamePlayObjPool pool = GetPool("FXBloodPools/" + name + "Pool");
		if (pool == null)
		{
			Debug.LogError("can not get pool:" + name + "Pool");
			return null;
		}
		SimpleAnimFX bloodFX = pool.Fetch(parent).GetComponent<SimpleAnimFX>();
		if (bloodFX == null)
		{
			return null;
		}
		return bloodFX;
	}

	public void RecycleBloodFX(SimpleAnimFX go)
	{
		GamePlayObjPool pool = GetPool("FXBloodPools/" + go.name + "Pool");
		if (pool == null)
		{
			Debug.LogError("can not get pool to recycle:" + go.name + "Pool");
		}
		else
		{
			pool.Recycle(go.transform);
		}
	}

	public SimpleAnimFX GetFXByName(string dir, string name, Transform parent)
	{
		GamePlayObjPool pool = GetPool(dir + "/" + name + "Pool");
		if (pool == null)
		{
			Debug.LogError("can not get pool:" + name + "Pool");
			return null;
		}
		SimpleAnimFX fx = pool.Fetch(parent).GetComponent<SimpleAnimFX>();
		if (fx == null)
		{
			return null;
		}
		return fx;
	}

	public GameObject GetFXGOByName(string dir, string name, Transform parent)
	{
		GamePlayObjPool pool = GetPool(dir + "/" + name + "Pool");
		if (pool == null)
		{
			Debug.LogError("can not get pool:" + name + "Pool");
			return null;
		}
		return pool.Fetch(parent).gameObject;
	}

	public SimpleAnimFX GetFXByFullName(string fullname, Transform parent)
	{
		// "FXBloodPools.Hit" splits into directory "FXBloodPools" and name "Hit", giving path
		// "FXBloodPools/HitPool".
		string[] nameParts = fullname.Split('.');
		if (nameParts.Length != 2)
		{
			Debug.LogError("bad full name:" + fullname);
		}
		return GetFXByName(nameParts[0], nameParts[1], parent);
	}

	public Gun GetGunByName(string dir, string name, Transform parent)
	{
		GamePlayObjPool pool = GetPool(dir + "/" + name + "Pool");
		if (pool == null)
		{
			Debug.LogError("can not get pool:" + name + "Pool");
			return null;
		}
		Gun gun = pool.Fetch(parent).GetComponent<Gun>();
		if (gun == null)
		{
			return null;
		}
		return gun;
	}

	public Gun GetGunByFullName(string fullname, Transform parent)
	{
		string[] nameParts = fullname.Split('.');
		if (nameParts.Length != 2)
		{
			Debug.LogError("bad full name:" + fullname);
		}
		return GetGunByName(nameParts[0], nameParts[1], parent);
	}

	public SimpleParticleItem GetParticleItemByName(string dir, string name, Transform parent)
	{
		GamePlayObjPool pool = GetPool(dir + "/" + name + "Pool");
		if (pool == null)
		{
			Debug.LogError("can not get pool:" + name + "Pool");
			return null;
		}
		SimpleParticleItem particle = pool.Fetch(parent).GetComponent<SimpleParticleItem>();
		if (particle == null)
		{
			return null;
		}
		return particle;
	}

	public SimpleParticleItem GetParticleByFullName(string fullname, Transform parent)
	{
		string[] nameParts = fullname.Split('.');
		if (nameParts.Length != 2)
		{
			Debug.LogError("bad full name:" + fullname);
		}
		return GetParticleItemByName(nameParts[0], nameParts[1], parent);
	}

	/// <summary>
	/// This is the general form of the recycle helpers above: any directory, with the pool chosen
	/// from the object's name.
	/// </summary>
	public void RecycleCommon(GameObject go, string poolDirName)
	{
		GamePlayObjPool pool = GetPool(poolDirName + "/" + go.name + "Pool");
		if (pool == null)
		{
			Debug.LogError("can not get pool to recycle:" + go.name + "Pool");
		}
		else
		{
			pool.Recycle(go.transform);
		}
	}

	public void DestroyObj(Enemy enemy)
	{
		// The light is read when the call is made and passed into the coroutine.
		StartCoroutine(DestroyEnemyProc(enemy, MonoSingleton<GamePlayCtrl>.Instance.LightSector.TheLight));
	}

	private IEnumerator DestroyEnemyProc(Enemy enemy, DynamicLight2D.DynamicLight light)
	{
		// The enemy object is gone immediately. The light rebuild waits about 0.01 seconds of
		// scaled game time.
		Object.DestroyImmediate(enemy.gameObject);
		yield return new WaitForSeconds(0.01f);
		light.Rebuild();
	}
}
