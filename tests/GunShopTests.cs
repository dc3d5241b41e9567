/*
 * Checks the gun shop opened from the main menu. Shop seeds an optional save, restarts, opens the
 * shop and waits 0.4 s for the panel to settle. Tests drive the shop with text commands, then read
 * GunsScreenController's Models, Renders and INAPPICON, the live PlayerGameData, troop unlock
 * states (61, 62 and 63 pair with Gun1 to Gun3 in the asserts) and the saved JSON. Static
 * BillingStore answers are reset in finally blocks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GunShopTests
{
	const string G = "MainMenu/GunsMenu/";

	// A host on a hand-edited save with this player JSON, its gun shop opened and settled.
	static TestHost Shop(string player = null)
	{
		TestHost host = new TestHost();
		if (player != null)
		{
			PlayerPrefs.SetString("PlayerData", player);
			Host.Start();
		}
		host.Run("tap MainMenu OnGunsPressed", "wait 0.4");
		return host;
	}

	/// <summary>
	/// PathOf gives "/MainMenu/GunsMenu/..." with a leading slash, so adding "/" makes the suffix
	/// match whole names only; "g &amp;&amp;" skips objects that test false.
	/// </summary>
	static GameObject Obj(string path) => Engine.SceneObjects.First(g => g && PathOf(g).EndsWith("/" + path));
	static string PathOf(GameObject g) => (g.transform.parent ? PathOf(g.transform.parent.gameObject) : "") + "/" + g.name;
	static GunsScreenController Screen() => Object.FindObjectOfType<GunsScreenController>();
	static string Saved() => PlayerPrefs.GetString("PlayerData");
	static PlayerGameData P => GameConstants.PLAYER_DATA;
	/// <summary>
	/// Single throws unless exactly one of the three models is active, so each call also checks
	/// that only one is shown.
	/// </summary>
	static int Shown() => Enumerable.Range(0, 3).Single(i => Screen().Models[i].activeSelf);

	[Fact]
	public void BrowseShowsOneSpinningModelAtATimeWrapsAndPutsItsRenderOnTheIcon()
	{
		using TestHost host = Shop();
		GunsScreenController shop = Screen();
		Assert.Equal(0, Shown());
		Assert.Equal("MachineGunRender", shop.INAPPICON.texture.name);
		// Starting on model 0, previous wraps to 2, then next goes 0, 1, 2 and wraps back to 0.
		int[] expect = { 2, 0, 1, 2, 0 };
		string[] taps = { "previousPressed", "nextPressed", "nextPressed", "nextPressed", "nextPressed" };
		for (int i = 0; i < taps.Length; i++)
		{
			host.Run("tap GunsMenu " + taps[i]);
			Assert.Equal(expect[i], Shown());
			Assert.Same(shop.Renders[expect[i]], shop.INAPPICON.texture);
		}
		Assert.Contains("texture MachineGunRender", host.Run("show INAPPICON"));
		float y = shop.Models[0].transform.eulerAngles.y;
		host.Run("wait 0.1");
		// Adding 360 before the modulo handles a pass through zero: from 355 to 7 degrees gives (7
		// - 355 + 360) % 360 = 12, a spin of 10 to 20 degrees in 0.1 s.
		Assert.InRange((shop.Models[0].transform.eulerAngles.y - y + 360) % 360, 10, 20);
	}

	[Fact]
	public void GemTextIsSetWhenThePanelHasMovedIn()
	{
		using TestHost host = new TestHost();
		host.Run("tap MainMenu OnGunsPressed", "wait 0.2");
		P.PlayerGems = 777;
		// At 0.2 s the panel is still moving, so the new 777 gems are not shown yet; the text
		// shows them once the panel reaches zero.
		Assert.NotEqual(Vector3.zero, Screen().transform.localPosition);
		Assert.Contains(G + "GemsInHand: 100", host.Run("show"));
		host.Run("wait 0.2");
		Assert.Equal(Vector3.zero, Screen().transform.localPosition);
		Assert.Contains(G + "GemsInHand: 777", host.Run("show"));
	}

	[Fact]
	public void BuyWithEnoughGemsTakesCostCountsDownUnlocksSelectsToastsAndSaves()
	{
		using TestHost host = Shop("{\"PlayerGems\":20000}");
		// Next selects Gun2 (troop 62), which costs 1000 gems: 20000 becomes 19000 at once.
		host.Run("tap GunsMenu nextPressed", "wait 0.2", "tap GunsMenu BuyPressed", "wait 0.5");
		Assert.Equal(19000, P.PlayerGems);
		int counting = int.Parse(Obj("GunsMenu/GemsInHand").GetComponent<Text>().text);
		// After 0.5 s the shown gem count is still counting down between the old and new totals;
		// after 1.7 s more it reads 19000 and the toast is gone.
		Assert.InRange(counting, 19001, 19999);
		Assert.Equal(1, CommonMethods.GetTroopUnlockState(62));
		Assert.Equal(2, P.SelectedGun);
		string screen = host.Run("show");
		Assert.Contains("Toast/ToastText: Congratulation You Unlocked Rocket Launcher!", screen);
		Assert.Contains(G + "Gun2/SelectButton/Text: SELECTED", screen);
		Assert.DoesNotContain("Gun2/BuyButton", screen);
		Assert.Contains("\"PlayerGems\":19000", Saved());
		Assert.Contains("\"SelectedGun\":2", Saved());
		Assert.Contains("\"62\":1", Saved());
		screen = host.Run("wait 1.7", "show");
		Assert.Contains(G + "GemsInHand: 19000", screen);
		Assert.DoesNotContain("ToastText", screen);
	}

	[Fact]
	public void BuyWithTooFewGemsTakesNothingOpensOutOfGemsAndPulsesInApp()
	{
		using TestHost host = Shop();
		string before = Saved();
		host.Run("tap GunsMenu BuyPressed", "wait 0.1");
		Assert.Equal(100, P.PlayerGems);
		Assert.Equal(0, CommonMethods.GetTroopUnlockState(61));
		Assert.Equal(before, Saved());
		Assert.True(Obj("MainMenu/OutOfGemsPanel").activeSelf);
		GameObject inApp = Obj("Gun1/InAppInfo/InAppButton");
		Assert.True(inApp.GetComponent<ScaleAnimation>().enabled);
		Assert.True(inApp.transform.localScale.x > 1.05f);
		Assert.Contains("Not enough gems!", host.Run("show"));
		host.Run("tap GunsMenu OnCancelPressed", "wait 0.1");
		Assert.False(Obj("MainMenu/OutOfGemsPanel").activeSelf);
		// The cost itself is enough: 499 is not, 500 is.
		P.PlayerGems = 499;
		host.Run("tap GunsMenu BuyPressed");
		Assert.Equal(0, CommonMethods.GetTroopUnlockState(61));
		P.PlayerGems = 500;
		host.Run("tap GunsMenu BuyPressed");
		Assert.Equal(1, CommonMethods.GetTroopUnlockState(61));
		Assert.Equal(0, P.PlayerGems);
	}

	[Fact]
	public void UpgradeTakesCostRaisesLevelShowsModelAndStatsUpToTheCap()
	{
		using TestHost host = Shop("{\"PlayerGems\":100,\"TroopUnlockStates\":{\"61\":1}}");
		host.Run("tap GunsMenu UpgradePressed");
		Assert.True(Obj("MainMenu/OutOfGemsPanel").activeSelf);
		Assert.Equal(100, P.PlayerGems);
		// A failed upgrade writes no level entry; the first upgrade shows LVL 2, so a missing
		// entry stands for level 1.
		Assert.False(P.TroopUpgradeLevels.ContainsKey(61));
		P.PlayerGems = 10000;
		string screen = host.Run("tap GunsMenu OnCancelPressed", "tap GunsMenu UpgradePressed", "show");
		// The first upgrade costs 1500 (10000 to 8500); the next three cost 1590, 1690 and 1880,
		// ending at level 5 with 3340 gems.
		Assert.Equal(8500, P.PlayerGems);
		foreach (string s in new[] { "GemsInHand: 8500", "Gun1/Name: Machine Gun: LVL 2", "Gun1/Health: 4400", "Gun1/HealthNext: +100",
			"Gun1/Attack: 250", "Gun1/AttackNext: +150", "Gun1/AccuracyNext: +5", "Gun1/AttackRateNext: -0.2", "Gun1/UpgradeButton/UpgradeCost: 1590" })
			Assert.Contains(G + s, screen);
		Assert.Equal(new[] { false, true, false, false, false }, Enumerable.Range(1, 5).Select(l => Obj("Gun1/Gun1Level" + l).activeSelf));
		// Only the JSON after "TroopUpgradeLevels" is searched, so the "61":1 in the unlock states
		// cannot match.
		Assert.Contains("\"61\":2", Saved().Split("TroopUpgradeLevels")[1]);
		screen = host.Run("tap GunsMenu UpgradePressed", "tap GunsMenu UpgradePressed", "tap GunsMenu UpgradePressed", "show");
		Assert.Equal(8500 - 1590 - 1690 - 1880, P.PlayerGems);
		Assert.Contains(G + "Gun1/Upgraded: MAX LEVEL", screen);
		Assert.Contains(G + "Gun1/Name: Machine Gun: LVL 5", screen);
		Assert.DoesNotContain("UpgradeButton", screen);
		Assert.DoesNotContain("HealthNext", screen);
		Assert.True(Obj("Gun1/Gun1Level5").activeSelf);
		Assert.False(Obj("Gun1/Gun1Level4").activeSelf);
		Assert.Contains("\"61\":5", Saved().Split("TroopUpgradeLevels")[1]);
	}

	[Fact]
	public void SelectMarksTheGunSavesItAndTheBattleTurretUsesIt()
	{
		using TestHost host = Shop("{\"TroopUnlockStates\":{\"61\":1,\"63\":1},\"TroopUpgradeLevels\":{\"63\":3}}");
		Assert.Contains(G + "Gun1/SelectButton/Text: SELECTED", host.Run("show"));
		// Previous wraps to Gun3 (troop 63); selecting it disables its button and saves
		// SelectedGun 3.
		string screen = host.Run("tap GunsMenu previousPressed", "wait 0.2", "tap GunsMenu SelectPressed", "show");
		Assert.Contains(G + "Gun3/SelectButton/Text: SELECTED", screen);
		Assert.False(Obj("Gun3/SelectButton").GetComponent<Button>().enabled);
		Assert.Equal(3, P.SelectedGun);
		Assert.Contains("\"SelectedGun\":3", Saved());
		// The trailing newline makes this match "SELECT" but not "SELECTED".
		Assert.Contains(G + "Gun1/SelectButton/Text: SELECT\n", host.Run("tap GunsMenu nextPressed", "wait 0.2", "show"));
		host.Run("tap GunsMenu OnBackPressed", "tap MainMenu OnPlayPressed", "tap EpisodeMenu OnEnvironmentSelected 0", "wait 0.2");
		BaseCannonFire turret = Object.FindObjectOfType<BaseCannonFire>();
		// Starting the Day episode gives the battle turret the selected gun's type and its saved
		// upgrade level 3.
		Assert.Equal(3, turret.info.troop_type);
		Assert.Equal(3, turret.info.current_upgrade_level);
		Assert.Contains("HUD/AmmoTxt: 10/10", host.Run("show"));
	}

	[Fact]
	public void InAppPurchaseUnlocksOnlyWhenTheStoreAnswersPaid()
	{
		using TestHost host = Shop();
		string before = Saved();
		host.Run("tap GunsMenu nextPressed", "wait 0.2", "tap GunsMenu InAPPressed");
		// Without a paid answer the tap only logs the analytics event: no unlock and an unchanged
		// save.
		Assert.Contains("EpicScreen:RocketLauncher:InappPressed", AnalyticsService.Events);
		Assert.Equal(0, CommonMethods.GetTroopUnlockState(62));
		Assert.Equal(before, Saved());
		BillingStore.AnswerPaidForTests(true);
		try
		{
			string screen = host.Run("tap GunsMenu InAPPressed", "show");
			Assert.Equal(1, CommonMethods.GetTroopUnlockState(62));
			Assert.Contains("\"62\":1", Saved());
			// A paid in-app unlock spends no gems and, unlike a gem purchase, leaves the gun
			// unselected (SELECT, not SELECTED).
			Assert.Equal(100, P.PlayerGems);
			Assert.Contains("Toast/ToastText: Congratulation You Unlocked Rocket Launcher!", screen);
			Assert.Contains(G + "Gun2/SelectButton/Text: SELECT\n", screen);
			Assert.DoesNotContain("Gun2/BuyButton", screen);
		}
		finally { BillingStore.AnswerPaidForTests(false); }
	}

	[Fact]
	public void BackReturnsToTheMainMenuAndAsksForAnAd()
	{
		using TestHost host = Shop();
		int ads = AdService.ShownCount;
		// Back hides the shop at once, with no wait, and shows one ad with the MainMenu placement.
		string screen = host.Run("tap GunsMenu OnBackPressed", "show");
		Assert.Contains("MainMenu/MainMenuPanel/PlayButton/Text: PLAY", screen);
		Assert.DoesNotContain(G, screen);
		Assert.False(Obj("MainMenu/GunsMenu").activeSelf);
		Assert.Equal(ads + 1, AdService.ShownCount);
		Assert.Equal("MainMenu", AdService.LastPlacement);
	}
}
