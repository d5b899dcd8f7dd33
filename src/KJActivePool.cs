using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools of reusable objects by name. An object is back in its pool once it is inactive.
/// </summary>
public static class KJActivePool
{
	private static Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

	/// <summary>
	/// Hands out an inactive object of the pool, or makes one as its prefab would be: the component
	/// of that name, with a sprite and an animator unless it draws none. Its OnActivate is sent.
	/// </summary>
	public static GameObject GetNew(string poolName)
	{
		List<GameObject> pool;
		if (!pools.TryGetValue(poolName, out pool))
		{
			pool = new List<GameObject>();
			pools[poolName] = pool;
		}
		// Destroyed objects compare equal to null and leave the pool.
		pool.RemoveAll(pooled => pooled == null);
		GameObject pooledObject = pool.Find(pooled => !pooled.activeSelf);
		if (pooledObject == null)
		{
			pooledObject = new GameObject(poolName);
			System.Type type = typeof(KJActivePool).Assembly.GetType(poolName);
			if (type != typeof(KJEmitter) && type != typeof(Squad))
			{
				pooledObject.AddComponent<tk2dSprite>();
				pooledObject.AddComponent<tk2dSpriteAnimator>();
			}
			pooledObject.AddComponent(type);
			pool.Add(pooledObject);
		}
		pooledObject.SetActive(true);
		pooledObject.SendMessage("OnActivate");
		return pooledObject;
	}

	public static T GetNewOf<T>(string poolName)
	{
		return GetNew(poolName).GetComponent<T>();
	}
}
