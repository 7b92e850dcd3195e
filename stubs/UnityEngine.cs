// A plain stand-in for the Unity engine, with only the members that this project calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Copies only the name, plus "(Clone)", and the active flag; Unity also copies
			// components and children.
			GameObject prefab = (GameObject)original;
			GameObject go = new GameObject(prefab.name + "(Clone)");
			go.SetActive(prefab.activeSelf);
			go.transform.position = position;
			go.transform.localRotation = rotation;
			return go;
		}
	}

	public class GameObject : Object
	{
		public Transform transform = new Transform();
		public bool activeSelf { get; private set; } = true;
		private List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		public GameObject(string name) {
			this.name = name;
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		/// <summary>
		/// Runs no Awake, unlike Unity; callers send it themselves.
		/// </summary>
		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T behaviour = new T();
			behaviour.gameObject = this;
			behaviours.Add(behaviour);
			return behaviour;
		}

		public void SendMessage(string methodName) {
			foreach (MonoBehaviour behaviour in behaviours) {
				BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				// Skips a missing method silently; Unity by default logs an error.
				behaviour.GetType().GetMethod(methodName, flags)?.Invoke(behaviour, null);
			}
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform
	{
		public Vector3 position;
		public Transform parent;
		public Quaternion localRotation = Quaternion.identity;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		// Angles in degrees, applied around z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) {
			float half = Mathf.PI / 360;
			return new Quaternion(0, MathF.Sin(y * half), 0, MathF.Cos(y * half))
				* new Quaternion(MathF.Sin(x * half), 0, 0, MathF.Cos(x * half))
				* new Quaternion(0, 0, MathF.Sin(z * half), MathF.Cos(z * half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;
	}

	public static class Time
	{
		/// <summary>
		/// Settable here; read-only in Unity.
		/// </summary>
		public static float deltaTime;
	}

	public static class Application
	{
		public static bool isPlaying = true;
	}

	public class ExecuteInEditMode : Attribute {}
}
