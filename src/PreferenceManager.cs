/*
 * Reads the two tutorial flags from PlayerPrefs; an unset flag reads as 0.
 */
using UnityEngine;

public class PreferenceManager {

	public static int GetCompletedTutorialGameplay() {
		return PlayerPrefs.GetInt("CompletedTutorialGameplay");
	}

	public static int GetCompletedTutorial2() {
		return PlayerPrefs.GetInt("CompletedTutorial2");
	}
}
