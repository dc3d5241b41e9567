using UnityEngine;

/// <summary>
/// Opens and closes the menu panels.
/// </summary>
public class MainMenuManager : UGUI_SingeltonBase<MainMenuManager> {

	public GameObject MainMenuPanel;
	public GameObject GunsMenu;
	public GameObject EpisodeMenu;
	public GameObject OutOfGemsPanel;

	// Main menu button: the gun shop.
	public void OnGunsPressed() {
		CommonMethods.getSoundManager().playSound(SoundManagerScript.MiscellaneousSound.ButtonOpen);
		MainMenuPanel.SetActive(false);
		GunsMenu.SetActive(true);
	}

	// Main menu button: the episode map, showing the player's levels.
	public void OnPlayPressed() {
		CommonMethods.getSoundManager().playSound(SoundManagerScript.MiscellaneousSound.ButtonOpen);
		MainMenuPanel.SetActive(false);
		EpisodeMenu.SetActive(true);
		EpisodeMenu.GetComponent<EnvironmentSelectionController>().UpdateEpisodeDataUI();
	}

	// Back to the main menu panel; keeps what the map changed (night unlock toast).
	public void OnBackButtonPressed() {
		CommonMethods.getSoundManager().playSound(SoundManagerScript.MiscellaneousSound.ButtonBack);
		EpisodeMenu.SetActive(false);
		MainMenuPanel.SetActive(true);
		CommonMethods.SavePlayerData(GameConstants.PLAYER_DATA);
	}

	public void showTapdaq() {
		AdService.ShowAd("MainMenu");
	}

	public void OnGemsFinished(bool fromGameplay) {
		OutOfGemsPanel.SetActive(true);
	}
}
