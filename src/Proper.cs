/*
 * Spins the object about local Y by π·rotationSpeed degrees per second.
 */
using UnityEngine;

public class Proper : MonoBehaviour 
{
	public float rotationSpeed = 2.0f;

	void Update()
	{
		transform.localRotation *= Quaternion.Euler(0, Time.deltaTime*Mathf.PI*rotationSpeed, 0);
	}
}
