/*
 * Singleton holding the scene's caches; since it also runs in edit mode, Awake initializes them
 * only while playing.
 */
using UnityEngine;


[ExecuteInEditMode]
public class ObjectManager : SingletonBehaviour<ObjectManager> {

	public bool EDITOR_ResetSpawnPoints;
	public bool EDITOR_SetSpawnPoints;
	
	public ObjectCache[] Caches;
	private GameObject [] testObjects;
	private Transform  [] testTransforms;
	
	private void Awake()
	{
		if (Application.isPlaying) {
			foreach (ObjectCache cache in Caches) {
				cache.Initialize();
			}
		}
	}

	// Use this for initialization
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Returns the last cache whose NameId matches, or null if none does.
	/// </summary>
	public ObjectCache FindCashe(string objectName) {
	
		ObjectCache result = null;
		foreach (ObjectCache cache in Caches)
		{
			if (cache.NameId == objectName) {
				result = cache;
			}
		}
		return result;
	}

}
