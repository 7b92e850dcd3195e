using UnityEngine;

/// <summary>
/// Gives the live behaviour of type T as Instance. It declares no Awake, so the subclass's own runs.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T Instance { get; private set; }

	protected SingletonBehaviour() {
		Instance = this as T;
	}
}
