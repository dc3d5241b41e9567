/*
 * Checks how saved player data is read, persisted and turned into troop stats. Each test starts a
 * TestHost, from a prefs file built by Save when one is given, then reads the result through the
 * menus or through GameConstants.PLAYER_DATA and CommonMethods. Stats are compared against the
 * per-troop arrays in GameConstants.UpgradeData, looked up by reflection, so the expectations
 * follow those tables.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayerDataTests
{
	/// <summary>
	/// Wraps a player JSON object as the PlayerData string of an otherwise empty prefs file,
	/// escaping its quotes so it nests as a JSON string value.
	/// </summary>
	static string Save(string player) => "{\"ints\":{},\"floats\":{},\"strings\":{\"PlayerData\":\"" + player.Replace("\"", "\\\"") + "\"}}";

	[Fact]
	public void ShopChangesOutliveQuitAndNewStartWithGunStatsFromTheTables()
	{
		using TestHost host = new TestHost(Save("{\"PlayerGems\":5000}"));
		Assert.Contains("GunsMenu/GemsInHand: 5000", host.Run("tap MainMenu OnGunsPressed", "wait 0.5", "show"));
		// One buy and two upgrades take the Machine Gun to level 3 and spend 5000 − 1410 = 3590
		// gems. The quit comes before Restart, which reads the file afresh, so the lines checked
		// below show what was kept on disk.
		host.Run("tap GunsMenu BuyPressed", "tap GunsMenu UpgradePressed", "tap GunsMenu UpgradePressed", "wait 0.1", "quit");
		host.Restart();
		string shop = host.Run("tap MainMenu OnGunsPressed", "wait 0.5", "show Gun1", "show GemsInHand");
		foreach (string line in new[] { "Gun1/Name: Machine Gun: LVL 3", "Gun1/Health: 4500", "Gun1/Attack: 400", "Gun1/Accuracy: 67.5", "Gun1/AttackRate: 3.1",
			"Gun1/UpgradeButton/UpgradeCost: 1690", "Gun1/SelectButton/Text: SELECTED", "Gun1/BuyButton/Text: BUY (hidden)", "GunsMenu/GemsInHand: 1410" })
			Assert.Contains(line + "\n", shop.Replace("\r", ""));
	}

	[Fact]
	public void HandEditedSaveIsReadAsItIsAndEachTroopHasItsLevelStats()
	{
		using TestHost host = new TestHost(Save("{\"PlayerGems\":7,\"SelectedGun\":2,\"TroopUnlockStates\":{\"62\":1},\"TroopUpgradeLevels\":{\"62\":4}}"));
		PlayerGameData p = GameConstants.PLAYER_DATA;
		// Fields named in the hand-edited save are taken as they are: 7 gems, gun 2 selected and
		// key 62 unlocked. Key 1, absent from the save, reads 0, and EpisodeUnlockStatus gets the
		// start value.
		Assert.Equal((7, 2, 1, 0), (p.PlayerGems, p.SelectedGun, CommonMethods.GetTroopUnlockState(62), CommonMethods.GetTroopUnlockState(1)));
		Assert.Equal(new[] { 1, 0, 0, 0 }, p.EpisodeUnlockStatus);
		// Key 62 holds gun type 2 of category 7, so its saved level 4 shows there, while gun type
		// 1, absent from the save, stays at level 1.
		Assert.Equal((4, 1), (CommonMethods.GetDefaultTroopInfo(7, 2).current_upgrade_level, CommonMethods.GetDefaultTroopInfo(7, 1).current_upgrade_level));
		// Guns (Category7) are walked up to MaxGunUpgradeLevel and every other troop up to
		// MaxTroopUpgradeLevel, each level checked in turn.
		foreach (TroopInfo t in GameConstants.TroopsData.Troops)
			for (int level = 1; level <= (t.category_type == GameConstants.TroopCategoryType.Category7 ? GameConstants.MaxGunUpgradeLevel : GameConstants.MaxTroopUpgradeLevel); level++)
			{
				int c = (int)t.category_type;
				// Table fields are named C{category}T{type}_{stat}, so level L reads index L − 1.
				// A missing field makes GetField return null, and the test then fails on GetValue.
				float[] Table(string n) => (float[])typeof(GameConstants.UpgradeData).GetField("C" + c + "T" + t.troop_type + "_" + n).GetValue(null);
				TroopInfo i = CommonMethods.GetTroopInfo(c, t.troop_type, level);
				// Name, purchase cost and housing space do not change with level; only the
				// table-driven stats do.
				Assert.Equal((t.name, t.purchase_cost, t.housing_space, level), (i.name, i.purchase_cost, i.housing_space, i.current_upgrade_level));
				Assert.Equal(new[] { "level_upgrade_cost", "health_upgrade_values", "attack_upgrade_values", "attackrate_upgrade_values", "accuracy_upgrade_values" }.Select(n => Table(n)[level - 1]),
					new[] { i.upgrade_cost, i.max_health, i.attack_damage, i.attack_rate, i.attack_accuracy });
				// The table value is truncated to int before comparing.
				Assert.Equal((int)Table("deploy_cost")[level - 1], i.deploy_cost);
				// A freshly built level's info starts at full health.
				Assert.Equal(i.max_health, i.current_health);
			}
		// UpdateTroopUpgradeInfo changes the stored default info, so the next GetDefaultTroopInfo
		// read sees the new upgrade cost.
		CommonMethods.UpdateTroopUpgradeInfo(7, 1, 2);
		Assert.Equal(1590, CommonMethods.GetDefaultTroopInfo(7, 1).upgrade_cost);
	}

	[Fact]
	public void EachCatalogueTroopHasItsOwnUnlockKeyAndNewPlayersKeepTheStartStates()
	{
		using TestHost host = new TestHost();
		// The prefix before the first underscore of each UpgradeData field names one troop's
		// tables. The next assert requires these prefixes to match the catalogue one to one.
		string[] tables = typeof(GameConstants.UpgradeData).GetFields(BindingFlags.Public | BindingFlags.Static)
			.Select(f => f.Name.Split('_')[0]).Distinct().ToArray();
		var troops = GameConstants.TroopsData.Troops;
		Assert.Equal(tables.OrderBy(x => x), troops.Select(t => "C" + (int)t.category_type + "T" + t.troop_type).OrderBy(x => x));
		// No two catalogue troops may share an unlock key: the count of distinct keys must equal
		// the troop count.
		Assert.Equal(troops.Count, troops.Select(t => CommonMethods.ComputeUnlockKey((int)t.category_type, t.troop_type)).Distinct().Count());
		Assert.Equal((1, 11, 61, 63), (CommonMethods.ComputeUnlockKey(1, 1), CommonMethods.ComputeUnlockKey(2, 1), CommonMethods.ComputeUnlockKey(7, 1), CommonMethods.ComputeUnlockKey(7, 3)));
		// A new player's unlock states equal the GunsUnlockData start table entry by entry.
		Assert.All(GunsUnlockData._GunsUnlockData, kv => Assert.Equal(kv.Value, CommonMethods.GetTroopUnlockState(kv.Key)));
		Assert.Equal(0, CommonMethods.GetTroopUnlockState(61));
		CommonMethods.UpdateTroopUnlockState(61, 1);
		Assert.Equal(1, CommonMethods.GetTroopUnlockState(61));
		// Unlocking 61 at run time writes only into the current player. The shared start table and
		// a freshly built PlayerGameData stay without it, so later new players still start locked.
		Assert.False(GunsUnlockData._GunsUnlockData.ContainsKey(61));
		Assert.False(new PlayerGameData().TroopUnlockStates.ContainsKey(61));
	}

	[Fact]
	public void TutorialCountersReleaseTheHeldFireButtonUntilDone()
	{
		using TestHost host = new TestHost();
		// Enters the first environment's battle and lets 5 s pass before the turret is looked up.
		host.Run("tap MainMenu OnPlayPressed", "tap EpisodeMenu OnEnvironmentSelected 0", "wait 5");
		BaseCannonFire gun = Object.FindObjectOfType<BaseCannonFire>();
		// Holds fire, waits 0.4 s and reports whether the press survived. While the tutorial is
		// running the gun releases it.
		bool HeldAfterShot() { gun.ispressed = true; host.Run("wait 0.4"); return gun.ispressed; }
		Assert.False(HeldAfterShot());
		// With CompletedTutorialGameplay at 3, level 1 keeps the press. On level 2 the separate
		// CompletedTutorial2 flag decides instead.
		PlayerPrefs.SetInt("CompletedTutorialGameplay", 3);
		Assert.True(HeldAfterShot());
		GameConstants.CURRENT_LVL = 2;
		Assert.False(HeldAfterShot());
		PlayerPrefs.SetInt("CompletedTutorial2", 1);
		Assert.True(HeldAfterShot());
		// CURRENT_LVL is static and outlives this test, so it is set back for the tests that
		// follow, which run one at a time.
		GameConstants.CURRENT_LVL = 1;
	}
}
