using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The plain pieces that the scene builders put their objects together with.
/// </summary>
public static class SceneBuilder
{
	// A scene root, kept inactive until the whole scene is wired (as a scene file loads).
	public static GameObject Root(string name, List<GameObject> roots)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		roots.Add(go);
		return go;
	}

	public static GameObject Obj(string name, Transform parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		go.transform.SetParent(parent, false);
		return go;
	}
}
