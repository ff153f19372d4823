/*
 * Pools GameObjects in caller-owned lists. Instances are created inactive under a parent, and an
 * inactive entry counts as free. GetObject returns the first free entry without activating it, so
 * the caller must activate it to claim it. When no entry is free, it creates one and grows the
 * list. The other helpers set or test the active state of all entries.
 */
using UnityEngine;
using System.Collections.Generic;

public static class RingleObjectPooler
{
	public static void CreateObjects (GameObject prefabGameObject, Transform parent, int numberOfObjects, List<GameObject> list)
	{
		for (int i = 0; i < numberOfObjects; i++) {
			CreateObject (prefabGameObject, parent, list);
		}
	}

	static GameObject CreateObject (GameObject prefabGameObject, Transform parent, List<GameObject> list)
	{
		GameObject pooledObject = GameObject.Instantiate (prefabGameObject);
		pooledObject.name = prefabGameObject.name;
		pooledObject.transform.parent = parent;
		pooledObject.SetActive (false);
		list.Add (pooledObject);
		return pooledObject;
	}

	public static GameObject GetObject (GameObject prefabGameObject, Transform parent, List<GameObject> list)
	{
		// Uses activeInHierarchy, so an object under an inactive parent also counts as free.
		for (int i = 0; i < list.Count; i++) {
			if (list [i].activeInHierarchy == false) {
				return list [i];
			}
		}
		return CreateObject (prefabGameObject, parent, list);
	}

	public static void DeactivateAllObjects (List<GameObject> list)
	{
		for (int i = 0; i < list.Count; i++) {
			if (list [i].activeInHierarchy) {
				list [i].SetActive (false);
			}
		}
	}

	public static void ActivateAllObjects (List<GameObject> list)
	{
		for (int i = 0; i < list.Count; i++) {
			if (list [i].activeInHierarchy == false) {
				list [i].SetActive (true);
			}
		}
	}

	public static bool CheckIfAnyObjectActivated (List<GameObject> list)
	{
		for (int i = 0; i < list.Count; i++) {
			if (list [i].activeInHierarchy) {
				return true;
			}
		}
		return false;
	}
}
