/*
 * Static helpers pool inactive instances in lists the caller owns: PreloadObjects fills a list
 * ahead of time, and GetObject returns the first inactive entry or instantiates a new one. One
 * overload set stores GameObjects, the other a component type T. Nothing is ever removed, so the
 * list only grows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool
{
	public static void PreloadObjects(int totalPreloadObjects, GameObject prefab, Transform parent, List<GameObject> list)
	{
		for (int i = 0; i < totalPreloadObjects; i++)
		{
			ObjectPool.Create(prefab, parent, list);
		}
	}

	public static void PreloadObjects<T>(int totalPreloadObjects, GameObject prefab, Transform parent, List<T> list)
	{
		for (int i = 0; i < totalPreloadObjects; i++)
		{
			ObjectPool.Create<T>(prefab, parent, list);
		}
	}

	private static T Create<T>(GameObject prefab, Transform parent, List<T> list)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(prefab, parent);
		gameObject.name = prefab.name;
		gameObject.SetActive(false);
		T component = gameObject.GetComponent<T>();
		list.Add(component);
		return component;
	}

	public static T GetObject<T>(GameObject prefab, Transform parent, List<T> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			Component component = list[i] as Component;
			// T may be a Component or GameObject; an entry that is neither gives null and is
			// skipped.
			GameObject gameObject = (component != null) ? component.gameObject : (list[i] as GameObject);
			if (gameObject != null && !gameObject.activeSelf)
			{
				return list[i];
			}
		}
		// Returned objects, new or reused, are still inactive; the caller must activate one, or
		// the next call hands out the same entry.
		return ObjectPool.Create<T>(prefab, parent, list);
	}

	private static GameObject Create(GameObject prefab, Transform parent, List<GameObject> list)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(prefab);
		gameObject.name = prefab.name;
		gameObject.transform.SetParent(parent);
		gameObject.SetActive(false);
		list.Add(gameObject);
		return gameObject;
	}

	public static GameObject GetObject(GameObject prefab, Transform parent, List<GameObject> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			// Matching by name lets one list hold several prefabs; Create copies the prefab name
			// so the "(Clone)" suffix from Instantiate doesn't break this match.
			if (!list[i].activeSelf && prefab.name == list[i].name)
			{
				return list[i];
			}
		}
		return ObjectPool.Create(prefab, parent, list);
	}
}
