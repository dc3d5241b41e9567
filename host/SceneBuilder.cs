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

	// The sound manager with blank placeholder clips: the six menu sounds and, per category, four
	// troops' walk/attack/hit/death clips (both scenes have one).
	public static void AddSoundManager(GameObject go)
	{
		go.tag = GameConstants.TAGS.TAG_SOUNDMANAGER;
		go.AddComponent<AudioSource>();
		SoundManagerScript sound = go.AddComponent<SoundManagerScript>();
		sound.MiscellaneousClips = Clips("Misc", 6);
		sound.CategoryClips = new SoundManagerScript.TroopClips[7];
		for (int c = 0; c < 7; c++)
			sound.CategoryClips[c] = new SoundManagerScript.TroopClips { Walk = Clips("Walk", 4), Attack = Clips("Attack", 4), HitImpact = Clips("Hit", 4), Death = Clips("Death", 4) };
	}

	static AudioClip[] Clips(string name, int count)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++)
			clips[i] = new AudioClip(name + i);
		return clips;
	}
}
