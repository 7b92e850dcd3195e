/*
 * Pools copies of one prefab in two lists, one of free objects and one of objects handed out.
 * Initialize pre-creates InitialSize copies parked far away; GetElement moves one from free to in
 * use, creating a new one when none is free, and ReleaseElement or ReleaseAll move them back.
 * GetFirstElement reuses the oldest in-use object instead of growing.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Object = UnityEngine.Object;


[Serializable]
public class ObjectCache
{
	public string NameId = string.Empty;
	public GameObject Prefab;
	private List<GameObject> availableList = new List<GameObject>();
	private List<GameObject> inUseList = new List<GameObject>();
	public int InitialSize;
	public bool AlwaysActive = false;
	public Transform Parent;
	private int ExceededElements = 0;
	
	public ObjectCache ()
	{
	
	}
	
	/// <summary>
	/// Initialize runs at once, so prefab must not be null; the default initialSize of -1 creates
	/// nothing.
	/// </summary>
	public ObjectCache(GameObject prefab, int initialSize = -1, Transform parent = null, bool alwaysActive = false) {
		Prefab = prefab;
		NameId = Prefab.name;
		InitialSize = initialSize;
		Parent = parent;
		AlwaysActive = alwaysActive;
		Initialize();
	}
	
	private static Vector3 outOfTheWay = new Vector3(20000, 20000, -20000);
	
	public void Initialize() {
		GameObject go = null;
		for (int i = 0; i < InitialSize; i++)
		{
			go = Object.Instantiate(Prefab, outOfTheWay, Quaternion.identity) as GameObject;
			go.transform.parent = Parent;
			go.name = Prefab.name;
			go.SetActive(AlwaysActive);
			availableList.Add(go);
		}
	}
	
	public void CleanUp() {
		inUseList.TrimExcess();
		availableList.TrimExcess();
	}
	
	public int InUse { get { return inUseList.Count; } }
	public int Available { get { return availableList.Count; } }
		
	/// <summary>
	/// The released object goes to the end of availableList, so older free objects are handed out
	/// first.
	/// </summary>
	public void ReleaseElement(GameObject element, bool SetOutOfTheWay = false) {
		if (SetOutOfTheWay) {
			element.transform.position = outOfTheWay;
		}
		if (!AlwaysActive) {
			element.SetActive(false);
		}
		inUseList.Remove(element);
		availableList.Add(element);
	}
	
	public GameObject GetFirstElement() {
		if (Available == 0 && InUse > 0) {
			GameObject oldest = inUseList[0];
			inUseList.Remove(oldest);
			availableList.Add(oldest);
		}
		return GetElement();
	}
	
	public GameObject GetElement() {
		GameObject go = null;
		if(availableList.Count == 0) {
			go = Object.Instantiate(Prefab, outOfTheWay, Quaternion.identity) as GameObject;
			go.SetActive(AlwaysActive);
			go.name = Prefab.name;
			go.transform.parent = Parent;
			inUseList.Add(go);
			ExceededElements++;
		} else {
			go = availableList[0];
			availableList.RemoveAt(0);
			inUseList.Add(go);
		}
		return go;
	}
	
	/// <summary>
	/// Cycles the front item to the back without changing ownership, using inUseList only when
	/// nothing is free; both empty throws.
	/// </summary>
	public GameObject GetNextElementInCache() {
		GameObject go = null;
		if(availableList.Count == 0) {
			go = inUseList[0];
			inUseList.RemoveAt(0);
			inUseList.Add(go);
		} else {
			go = availableList[0];
			availableList.RemoveAt(0);
			availableList.Add(go);
		}

		return go;
	}
	
	public void ReleaseAll()
	{
		foreach (GameObject go in inUseList) {
			if (!AlwaysActive) {
				go.SetActive(false);
			} 
			availableList.Add(go);
		}
		inUseList.Clear();
	}
}
