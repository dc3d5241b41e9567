/*
 * Marks each environment locked unless its EpisodeUnlockStatus entry is 1, and on a choice stores
 * the type and loads the gameplay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds one environment a GameConstants.EnvironmentType, each with its EpisodeInfo.
/// </summary>
public class EnvironmentLoader : MonoBehaviour {

	public GameObject[] Environments;

	void Start() {
		// Environments[i] pairs with status index i.
		for (int i = 0; i < Environments.Length; i++)
			Environments[i].GetComponent<EpisodeInfo>().IsLocked = GameConstants.PLAYER_DATA.EpisodeUnlockStatus[i] != 1;
	}

	public void SetEnvironment(GameConstants.EnvironmentType type) {
		GameConstants.SelectedEnvironmentType = type;
		SceneManager.LoadScene(GameConstants.SceneName.Gameplay);
	}
}
