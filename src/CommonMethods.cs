/*
 * Shared static helpers: conditional logging, saving the player to PlayerPrefs, finding the
 * scene's sound manager and toast, and the per-troop unlock states and upgrade levels kept in
 * GameConstants.PLAYER_DATA. A troop record is the catalogue entry overlaid with one level's
 * stats, which are read by reflection from GameConstants.UpgradeData.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CommonMethods {

	public static void Log(string message) {
		if (GameConstants.IsLogsEnabled)
			Debug.Log(message);
	}

	public static void SavePlayerData(PlayerGameData data) {
		// PlayerPrefs.Save writes to disk now instead of at quit.
		PlayerPrefs.SetString("PlayerData", JsonController.GetJSONFromObject(data));
		PlayerPrefs.Save();
	}

	public static SoundManagerScript getSoundManager() {
		return Object.FindObjectOfType<SoundManagerScript>();
	}

	public static ToastController GetToast() {
		return Object.FindObjectOfType<ToastController>();
	}

	public static ToastController GetGameLevelUIController() {
		return GetToast();
	}

	public static int ComputeUnlockKey(int category, int type) {
		// Category 2, type 3 gives maxKeys + 3; keys stay distinct while type is in 1..maxKeys.
		return (category - 1) * GunsUnlockData.maxKeys + type;
	}

	public static int GetTroopUnlockState(int key) {
		int state;
		// A missing key counts as state 0.
		return GameConstants.PLAYER_DATA.TroopUnlockStates.TryGetValue(key, out state) ? state : 0;
	}

	public static void UpdateTroopUnlockState(int key, int state) {
		GameConstants.PLAYER_DATA.TroopUnlockStates[key] = state;
	}

	/// <summary>
	/// A copy of the catalogue record with the stats of that level from the GameConstants.UpgradeData
	/// tables C&lt;category&gt;T&lt;type&gt;_... (index level - 1).
	/// </summary>
	public static TroopInfo GetTroopInfo(int category, int type, int level) {
		TroopInfo info = new TroopInfo(GameConstants.TroopsData.Troops.Find(t => (int)t.category_type == category && t.troop_type == type));
		TroopInfo upgrade = new TroopInfo();
		upgrade.current_upgrade_level = level;
		upgrade.upgrade_cost = UpgradeValue(category, type, "level_upgrade_cost", level);
		upgrade.max_health = UpgradeValue(category, type, "health_upgrade_values", level);
		upgrade.attack_damage = UpgradeValue(category, type, "attack_upgrade_values", level);
		upgrade.attack_rate = UpgradeValue(category, type, "attackrate_upgrade_values", level);
		upgrade.attack_accuracy = UpgradeValue(category, type, "accuracy_upgrade_values", level);
		// The float cost is truncated, so 12.9 becomes 12.
		upgrade.deploy_cost = (int)UpgradeValue(category, type, "deploy_cost", level);
		info.SetUpgradeInfo(upgrade);
		return info;
	}

	static float UpgradeValue(int category, int type, string table, int level) {
		// Category 2, type 3, table deploy_cost reads field C2T3_deploy_cost; level 1 is index 0,
		// and a level past the array throws.
		float[] values = (float[])typeof(GameConstants.UpgradeData).GetField("C" + category + "T" + type + "_" + table).GetValue(null);
		return values[level - 1];
	}

	public static TroopInfo GetDefaultTroopInfo(int category, int type) {
		int level;
		// A troop that was never upgraded has no entry and plays at level 1.
		if (!GameConstants.PLAYER_DATA.TroopUpgradeLevels.TryGetValue(ComputeUnlockKey(category, type), out level))
			level = 1;
		return GetTroopInfo(category, type, level);
	}

	public static void UpdateTroopUpgradeInfo(int category, int type, int level) {
		GameConstants.PLAYER_DATA.TroopUpgradeLevels[ComputeUnlockKey(category, type)] = level;
	}

	/// <summary>
	/// Counts the text from one number to the other over time, with a tick on each change.
	/// </summary>
	public static void AnimateTextWithSound(MonoBehaviour owner, Text text, float from, float to, float time) {
		owner.StartCoroutine(CountText(text, from, to, time));
	}

	static IEnumerator CountText(Text text, float from, float to, float time) {
		for (float t = 0; t < time; t += Time.deltaTime) {
			string value = ((int)Mathf.Lerp(from, to, t / time)).ToString();
			// Writing and ticking only on a changed whole number keeps the tick from sounding
			// every frame.
			if (text.text != value) {
				text.text = value;
				getSoundManager().playSound(SoundManagerScript.MiscellaneousSound.Next);
			}
			yield return null;
		}
		// The loop stops before t reaches time, so the end value is set here, also when time is
		// zero.
		text.text = ((int)to).ToString();
	}
}
