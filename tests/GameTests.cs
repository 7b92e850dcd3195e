/*
 * Checks the pool class against the stub engine. Copies made up front are inactive and parked at
 * one far point under the given parent. Requests grow the pool when no copy is free, and releases
 * return copies. SceneTests send Awake and Update by hand and set the static Application.isPlaying
 * and Time.deltaTime first.
 */
using System;
using UnityEngine;
using Xunit;

public class ObjectCacheTests
{
	private GameObject prefab = new GameObject("Bullet");
	private Vector3 outOfTheWay = new Vector3(20000, 20000, -20000);

	[Fact]
	public void PoolMakesParkedInactiveCopiesUnderParent() {
		Transform parent = new Transform();
		ObjectCache cache = new ObjectCache(prefab, 2, parent);
		Assert.Equal(2, cache.Available);
		GameObject go = cache.GetElement();
		// The copy keeps the prefab's plain name, without the "(Clone)" that the stub's
		// Instantiate appends.
		Assert.Equal("Bullet", go.name);
		Assert.Same(parent, go.transform.parent);
		Assert.Equal(outOfTheWay, go.transform.position);
		Assert.False(go.activeSelf);
		// A cache built from a prefab alone starts with no copies.
		Assert.Equal(0, new ObjectCache(prefab).Available);
	}

	[Fact]
	public void GetElementGrowsAndReleaseGivesBack() {
		ObjectCache cache = new ObjectCache(prefab, 1);
		GameObject first = cache.GetElement();
		// Only one copy was made up front, so this second request grows the pool.
		GameObject grown = cache.GetElement();
		Assert.Equal(2, cache.InUse);
		first.SetActive(true);
		first.transform.position = new Vector3();
		// Passing true sends the copy back to the far point inactive, undoing both changes above.
		cache.ReleaseElement(first, true);
		Assert.False(first.activeSelf);
		Assert.Equal(outOfTheWay, first.transform.position);
		Assert.Equal(1, cache.Available);
		grown.SetActive(true);
		cache.ReleaseAll();
		Assert.False(grown.activeSelf);
		Assert.Equal(0, cache.InUse);
		Assert.Equal(2, cache.Available);
	}

	[Fact]
	public void ReleaseKeepsAlwaysActiveInPlaceAndListsADoubleReleaseTwice() {
		ObjectCache cache = new ObjectCache(prefab, 1, null, true);
		GameObject go = cache.GetElement();
		go.transform.position = new Vector3();
		cache.ReleaseElement(go);
		// Released without true, the copy stays active and in place, and a second release counts
		// it again, so one copy gives Available 2.
		cache.ReleaseElement(go);
		Assert.True(go.activeSelf);
		Assert.Equal(new Vector3(), go.transform.position);
		Assert.Equal(2, cache.Available);
	}

	[Fact]
	public void GetFirstElementRecyclesTheOldestInUse() {
		ObjectCache cache = new ObjectCache(prefab, 2);
		GameObject oldest = cache.GetFirstElement();
		cache.GetFirstElement();
		// The third request finds no copy free and returns the oldest one in use instead of
		// growing, so InUse stays 2.
		Assert.Same(oldest, cache.GetFirstElement());
		Assert.Equal(2, cache.InUse);
	}

	[Fact]
	public void GetNextElementInCacheRotatesAndThrowsWhenEmpty() {
		ObjectCache cache = new ObjectCache(prefab, 2);
		GameObject a = cache.GetNextElementInCache();
		Assert.NotSame(a, cache.GetNextElementInCache());
		Assert.Same(a, cache.GetNextElementInCache());
		// Cycling hands copies out without taking them.
		Assert.Equal(2, cache.Available);
		cache.GetElement();
		cache.GetElement();
		// With both copies in use it still alternates between them.
		Assert.NotSame(cache.GetNextElementInCache(), cache.GetNextElementInCache());
		Assert.Equal(2, cache.InUse);
		Assert.Throws<ArgumentOutOfRangeException>(() => new ObjectCache(prefab).GetNextElementInCache());
	}
}

// These tests set the engine's static values, so they keep to one class.
public class SceneTests
{
	/// <summary>
	/// Two caches share one name to test which one FindCashe picks.
	/// </summary>
	private ObjectManager AddManager() {
		ObjectManager manager = new GameObject("Manager").AddComponent<ObjectManager>();
		GameObject prefab = new GameObject("Bullet");
		manager.Caches = new ObjectCache[] {
			new ObjectCache { NameId = "Bullet", Prefab = prefab, InitialSize = 2 },
			new ObjectCache { NameId = "Bullet", Prefab = prefab, InitialSize = 1 }
		};
		manager.gameObject.SendMessage("Awake");
		return manager;
	}

	[Fact]
	public void ManagerBuildsCachesOnAwakeAndFindsTheLastByName() {
		Application.isPlaying = true;
		ObjectManager manager = AddManager();
		// The base constructor sets Instance, so the manager created last is the one reported.
		Assert.Same(manager, ObjectManager.Instance);
		Assert.Equal(2, manager.Caches[0].Available);
		Assert.Same(manager.Caches[1], ObjectManager.Instance.FindCashe("Bullet"));
		Assert.Null(ObjectManager.Instance.FindCashe("Missile"));
	}

	[Fact]
	public void ManagerBuildsNothingInEditMode() {
		// Set here because the value is static and shared with the other tests.
		Application.isPlaying = false;
		Assert.Equal(0, AddManager().Caches[0].Available);
	}

	[Fact]
	public void ProperTurnsAboutYEachUpdate() {
		GameObject propeller = new GameObject("Propeller");
		propeller.AddComponent<Proper>().rotationSpeed = 10;
		Time.deltaTime = 0.5f;
		propeller.SendMessage("Update");
		propeller.SendMessage("Update");
		// Two frames of 0.5 x pi x 10 degrees: half of 10 pi degrees, in radians.
		double half = 10 * Math.PI * Math.PI / 360;
		Quaternion rotation = propeller.transform.localRotation;
		// Each frame turns 5 pi, about 15.708 degrees, for 31.416 in total; half of that is 0.2742
		// radians, giving y 0.2708 and w 0.9626.
		Assert.Equal(Math.Sin(half), rotation.y, 5);
		Assert.Equal(Math.Cos(half), rotation.w, 5);
		Assert.Equal(0, rotation.x);
	}
}
