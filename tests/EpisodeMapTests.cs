/*
 * Checks the episode map opened from the main menu. Each test builds a TestHost, may seed a
 * hand-written player JSON under PlayerData and restart with Host.Start, then drives the menus
 * with text commands (tap, wait, show). It compares the dumped screen text, EpisodeInfo lock
 * flags, button and lock states, and the saved JSON. Several tests change static GameConstants or
 * BillingStore state and put some of it back in finally blocks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EpisodeMapTests
{
	/// <summary>
	/// Prefix of every map path in the "show" dump; assertions append "EpisodeN/..." to it.
	/// </summary>
	const string Map = "MainMenu/EpisodeMenu/";

	// A host whose saved player is this hand-edited JSON.
	static TestHost Saved(string player)
	{
		// The save is written after the host exists and before Host.Start, so the restarted game
		// starts from this JSON.
		TestHost host = new TestHost();
		PlayerPrefs.SetString("PlayerData", player);
		Host.Start();
		return host;
	}

	static GameObject Obj(string name) => Engine.SceneObjects.First(g => g.name == name);
	/// <summary>
	/// Environments are 0-based (0 is DAY) while the episode objects are 1-based, so Locked(0)
	/// belongs to Episode1.
	/// </summary>
	static bool Locked(int env) => Obj("Env_" + (GameConstants.EnvironmentType)env).GetComponent<EpisodeInfo>().IsLocked;
	static Transform Ep(int n) => Obj("Episode" + n).transform;
	static string Saved() => PlayerPrefs.GetString("PlayerData");

	[Fact]
	public void OpeningTheMapShowsSavedLevelsUnlocksAndLocalPrices()
	{
		// Snow is bought in this save, so Episode3 keeps its 1.99$ text; only the unbought
		// Episode4 takes the local price for swob.epi2.
		GameConstants.InApp_LocalPriceList["swob.epi1"] = "1,49 EUR";
		GameConstants.InApp_LocalPriceList["swob.epi2"] = "2,49 EUR";
		try
		{
			using TestHost host = Saved("{\"CurrentLevels\":[4,2,3,1],\"EpisodeUnlockStatus\":[1,0,1,0],\"Episode_Snow_Bought\":true}");
			// CurrentLevels [4,2,3,1] map in order to the Day, Night, Snow and Desert level texts,
			// and EpisodeUnlockStatus [1,0,1,0] gives Select, Locked, Select, Locked.
			string map = host.Run("tap MainMenu OnPlayPressed", "wait 0.1", "show");
			foreach (string s in new[] { "Episode1/DayLevel: 4", "Episode2/NightLevel: 2", "Episode3/SnowLevel: 3", "Episode4/DesertLevel: 1",
				"Episode1/SelectButton/Text: Select", "Episode2/SelectButton/Text: Locked", "Episode3/SelectButton/Text: Select", "Episode4/SelectButton/Text: Locked",
				"Episode3/Price: 1.99$", "Episode4/Price: 2,49 EUR" })
				Assert.Contains(Map + s, map);
			Assert.Equal(new[] { false, true, false, true }, Enumerable.Range(0, 4).Select(Locked));
			Assert.Equal(new[] { true, false, true, false }, Enumerable.Range(1, 4).Select(n => Ep(n).Find("SelectButton").GetComponent<Button>().interactable));
			Assert.Equal(new[] { true, false, true, false }, Enumerable.Range(1, 4).Select(n => Ep(n).Find("EpisodeButton").GetComponent<Button>().interactable));
			Assert.Equal(new[] { false, true, false, true }, Enumerable.Range(1, 4).Select(n => Ep(n).Find("Lock").gameObject.activeSelf));
		}
		finally { GameConstants.InApp_LocalPriceList.Clear(); }
	}

	[Fact]
	public void ChoosingTheDayEpisodeLoadsGameplayAtItsLevelAndIgnoresLaterTaps()
	{
		using TestHost host = Saved("{\"CurrentLevels\":[3,1,1,1]}");
		// Set to SNOW first so the DAY check after the tap proves the tap changed it; CURRENT_LVL
		// is kept to be restored after the check.
		GameConstants.SelectedEnvironmentType = GameConstants.EnvironmentType.SNOW;
		int level = GameConstants.CURRENT_LVL;
		host.Run("tap MainMenu OnPlayPressed");
		// Deleting the save before the tap makes HasKey a proof that choosing Day saved again.
		PlayerPrefs.DeleteKey("PlayerData");
		host.Run("tap EpisodeMenu OnEnvironmentSelected 0");
		Assert.True(PlayerPrefs.HasKey("PlayerData"));
		Assert.Equal(3, GameConstants.CURRENT_LVL);
		GameConstants.CURRENT_LVL = level;
		Assert.Equal(GameConstants.EnvironmentType.DAY, GameConstants.SelectedEnvironmentType);
		// Night is locked in this save, yet the second tap gives no "Complete all" toast and no
		// save: once Day is chosen, further taps are ignored.
		PlayerPrefs.DeleteKey("PlayerData");
		Assert.DoesNotContain("Complete all", host.Run("tap EpisodeMenu OnEnvironmentSelected 1", "show"));
		Assert.False(PlayerPrefs.HasKey("PlayerData"));
		// The Gameplay scene only shows up after a wait, as the scene load takes effect on a later
		// step.
		Assert.Contains("scene Gameplay", host.Run("wait 0.1"));
	}

	[Fact]
	public void LockedEpisodesRefuseTheTapAndStayLockedWhenUnpaid()
	{
		using TestHost host = new TestHost();
		host.Run("tap MainMenu OnPlayPressed");
		// Goes from Desert (3) down to Night (1) on a fresh save with no payment; each tap saves
		// yet leaves the Menus scene and the lock in place.
		for (int env = 3; env > 0; env--)
		{
			PlayerPrefs.DeleteKey("PlayerData");
			string shown = host.Run("tap EpisodeMenu OnEnvironmentSelected " + env, "wait 0.1", "show");
			Assert.True(PlayerPrefs.HasKey("PlayerData"));
			Assert.Contains("scene Menus", shown);
			// Only Night gives the "Complete all previous levels" toast; the paid episodes refuse
			// silently when the store does not answer paid.
			Assert.Equal(env == 1, shown.Contains("Toast/ToastText: Complete all previous levels to unlock this episode"));
			Assert.Contains(Map + "Episode" + (env + 1) + "/SelectButton/Text: Locked", shown);
			Assert.True(Locked(env));
		}
		// A fresh save unlocks only Day.
		Assert.Equal(new[] { 1, 0, 0, 0 }, GameConstants.PLAYER_DATA.EpisodeUnlockStatus);
		Assert.False(GameConstants.PLAYER_DATA.Episode_Snow_Bought || GameConstants.PLAYER_DATA.Episode_Desert_Bought);
	}

	[Fact]
	public void APaidPurchaseUnlocksThatEpisodeOnlyAndKeepsItsPrice()
	{
		BillingStore.AnswerPaidForTests(true);
		try
		{
			using TestHost host = new TestHost();
			// Tapping Snow (env 2) with the store answering paid unlocks Episode3 alone and toasts
			// Environment 3.
			string shown = host.Run("tap MainMenu OnPlayPressed", "tap EpisodeMenu OnEnvironmentSelected 2", "wait 0.1", "show");
			Assert.Contains(Map + "Episode3/SelectButton/Text: Select", shown);
			Assert.Contains(Map + "Episode4/SelectButton/Text: Locked", shown);
			Assert.Contains("Toast/ToastText: Congratulations! You unlocked Environment 3 Episode.", shown);
			Assert.False(Locked(2));
			Assert.True(Locked(3));

			// New local prices and a restart rebuild the map: the bought Episode3 keeps 1.99$
			// while the unbought Episode4 shows the new "Y".
			GameConstants.InApp_LocalPriceList["swob.epi1"] = "X";
			GameConstants.InApp_LocalPriceList["swob.epi2"] = "Y";
			Host.Start();
			shown = host.Run("tap MainMenu OnPlayPressed", "wait 0.1", "show");
			Assert.Contains(Map + "Episode3/Price: 1.99$", shown);
			Assert.Contains(Map + "Episode4/Price: Y", shown);
			shown = host.Run("tap EpisodeMenu OnEnvironmentSelected 3", "show");
			Assert.Contains("Toast/ToastText: Congratulations! You unlocked Environment 4 Episode.", shown);
			Assert.Contains(Map + "Episode4/SelectButton/Text: Select", shown);
			Assert.False(Locked(3));
			Assert.Contains("\"EpisodeUnlockStatus\":[1,0,1,1],\"Episode_Snow_Bought\":true,\"Episode_Desert_Bought\":true", Saved());
			// A purchase success for environment 1 does not unlock Night.
			host.Run("tap EpisodeMenu OnInAppSuccess 1");
			Assert.True(Locked(1));
		}
		finally
		{
			BillingStore.AnswerPaidForTests(false);
			GameConstants.InApp_LocalPriceList.Clear();
		}
	}

	[Fact]
	public void NightUnlocksTwoSecondsAfterTheMapOpensOnceDayIsFinishedToastingOnce()
	{
		GameConstants.SelectedEnvironmentType = GameConstants.EnvironmentType.DAY;
		using TestHost host = Saved("{\"CurrentLevels\":[4,1,1,1]}");
		// With Day at level 4, Night stays locked even 2.1 s after the map opens.
		Assert.Contains(Map + "Episode2/SelectButton/Text: Locked", host.Run("tap MainMenu OnPlayPressed", "wait 2.1", "show"));

		PlayerPrefs.SetString("PlayerData", "{\"CurrentLevels\":[5,1,1,1]}");
		Host.Start();
		// At Day level 5 Night is still locked at 1.9 s and unlocked by 2.1 s, so the unlock waits
		// about two seconds.
		Assert.Contains(Map + "Episode2/SelectButton/Text: Locked", host.Run("tap MainMenu OnPlayPressed", "wait 1.9", "show"));
		string shown = host.Run("wait 0.2", "show");
		Assert.Contains(Map + "Episode2/SelectButton/Text: Select", shown);
		Assert.Contains("Toast/ToastText: Congratulations! You unlocked Environment 2 Episode.", shown);
		Assert.False(Locked(1));
		// Leaving the map saves; the save then carries NightUnlockedToast true.
		host.Run("tap EpisodeMenu OnBackPressed");
		Assert.Contains("\"EpisodeUnlockStatus\":[1,1,0,0],\"Episode_Snow_Bought\":false,\"Episode_Desert_Bought\":false,\"NightUnlockedToast\":true", Saved());

		// After a restart Night opens unlocked and no toast repeats.
		Host.Start();
		shown = host.Run("tap MainMenu OnPlayPressed", "wait 2.1", "show");
		Assert.Contains(Map + "Episode2/SelectButton/Text: Select", shown);
		Assert.DoesNotContain("Toast/ToastText", shown);
	}

	[Fact]
	public void EpisodePanelTitlesItselfAndSwapsPanelsOnUnlock()
	{
		using TestHost host = new TestHost();
		// "show" with a path dumps that object's tag and active state; initialize 3 sets both the
		// title and EpiNum.
		string shown = host.Run("tap MainMenu OnPlayPressed", "tap Episode2 initialize 3", "tap Episode2 UnlockEpisode",
			"show " + Map + "Episode2/ActivePanel", "show " + Map + "Episode2/InActivePanel", "show Episode2");
		Assert.Contains(Map + "Episode2/Title: EPISODE 3", shown);
		Assert.Contains(Map + "Episode2/ActivePanel [Untagged] active", shown);
		Assert.Contains(Map + "Episode2/InActivePanel [Untagged] inactive", shown);
		Assert.Equal(3, Obj("Episode2").GetComponent<EpisodePanelData>().EpiNum);
	}

	[Fact]
	public void BackReturnsToTheMainMenuAndAsksForAnAd()
	{
		using TestHost host = new TestHost();
		host.Run("tap MainMenu OnPlayPressed");
		int ads = AdService.ShownCount;
		// Back shows one ad with the MainMenu placement, and after the wait the map no longer
		// appears in the dump.
		string shown = host.Run("tap EpisodeMenu OnBackPressed", "wait 0.1", "show");
		Assert.Equal(ads + 1, AdService.ShownCount);
		Assert.Equal("MainMenu", AdService.LastPlacement);
		Assert.Contains("MainMenu/MainMenuPanel/PlayButton/Text: PLAY", shown);
		Assert.DoesNotContain(Map, shown);
	}
}
