using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start script of SplashScene: loads the troop catalogue and the saved player (a new player on a
/// first run) into GameConstants, then opens the menus.
/// </summary>
public class SplashController : MonoBehaviour {

	void Start () {
		GameConstants.TroopsData = JsonController.GetValueFromJSON<TroopsData>(Resources.Load<TextAsset>("TroopsData").text);
		if (PlayerPrefs.HasKey("PlayerData"))
			GameConstants.PLAYER_DATA = JsonController.GetValueFromJSON<PlayerGameData>(PlayerPrefs.GetString("PlayerData"));
		else
			GameConstants.PLAYER_DATA = new PlayerGameData();
		SceneManager.LoadScene(GameConstants.SceneName.Menus);
	}
}
