// Plays the engine's part: builds a scene, wakes its behaviours and runs frames.
using System;
using UnityEngine;

GameObject managerObject = new GameObject("Manager");
managerObject.AddComponent<ObjectManager>().Caches = new ObjectCache[] {
	new ObjectCache { NameId = "Bullet", Prefab = new GameObject("Bullet"), InitialSize = 2, Parent = managerObject.transform }
};
GameObject plane = new GameObject("Plane");
Proper propeller = plane.AddComponent<Proper>();
propeller.rotationSpeed = 10;
plane.AddComponent<MonoCamera>();
plane.AddComponent<MonoObstacle>();
GameObject[] scene = { managerObject, plane };
// Every object gets Awake before any gets Start, as the engine orders them; the stub's
// AddComponent runs neither, so the manager builds its caches only here.
foreach (GameObject go in scene) go.SendMessage("Awake");
foreach (GameObject go in scene) go.SendMessage("Start");

// Looked up after Awake, and the same cache is read by every Frame below.
ObjectCache cache = ObjectManager.Instance.FindCashe("Bullet");
void Frame(string step, GameObject copy) {
	// With deltaTime 0.5 and rotationSpeed 10, ProperTurnsAboutYEachUpdate expects y near 0.271
	// and w near 0.963 after two frames.
	Time.deltaTime = 0.5f;
	foreach (GameObject go in scene) go.SendMessage("Update");
	Quaternion r = propeller.transform.localRotation;
	Console.WriteLine($"{step} {copy.name}: InUse {cache.InUse}, Available {cache.Available}; propeller y {r.y:F3} w {r.w:F3}");
}

Frame("GetElement", cache.GetElement());
Frame("GetElement", cache.GetElement());
// A third request against InitialSize 2 makes the cache grow.
Frame("GetElement, grown:", cache.GetElement());
GameObject oldest = cache.GetFirstElement();
Frame("GetFirstElement recycles", oldest);
cache.ReleaseElement(oldest, true);
Frame("ReleaseElement", oldest);
cache.ReleaseAll();
Frame("ReleaseAll", oldest);
if (ObjectManager.Instance.FindCashe("Missile") == null) Console.WriteLine("no cache named Missile");
