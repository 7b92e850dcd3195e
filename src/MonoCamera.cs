using UnityEngine;

/// <summary>
/// Placeholder camera behaviour; it does nothing each frame.
/// </summary>
public class MonoCamera : MonoBehaviour
{
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
