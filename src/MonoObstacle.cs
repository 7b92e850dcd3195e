/*
 * Obstacle behaviour whose Start and Update hooks are both empty.
 */
using UnityEngine;

public class MonoObstacle : MonoBehaviour
{
	private void Start() {
	}

	private void Update() {
	}
}
