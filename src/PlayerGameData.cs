using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// The saved player, kept as JSON in PlayerPrefs "PlayerData". A new player starts with these values.
/// </summary>
[System.Serializable]
public class PlayerGameData {

	public int PlayerGems = 100;
	// Indexed by GameConstants.EnvironmentType: day, night, snow, desert.
	public int[] CurrentLevels = { 1, 1, 1, 1 };
	public int[] EpisodeUnlockStatus = { 1, 0, 0, 0 };
	public bool Episode_Snow_Bought;
	public bool Episode_Desert_Bought;
	public bool NightUnlockedToast;
	public int SelectedGun = 1;
	// Unlock key (CommonMethods.ComputeUnlockKey) to unlock state and to upgrade level; a saved
	// dictionary replaces the new player's one as it is.
	[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
	public Dictionary<int, int> TroopUnlockStates = new Dictionary<int, int>(GunsUnlockData._GunsUnlockData);
	[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
	public Dictionary<int, int> TroopUpgradeLevels = new Dictionary<int, int>();

	public void SubtractGems(int gems) {
		PlayerGems -= gems;
	}
}
