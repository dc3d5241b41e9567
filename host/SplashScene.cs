using UnityEngine;

// The first scene: one object with the start script, which loads the data and opens the menus.
public static class SplashScene
{
	public static void Build()
	{
		new GameObject("Splash").AddComponent<SplashController>();
	}
}
