using System.Collections;
using UnityEngine;

/// <summary>
/// Starts the battle: one frame after the scene's Start (so every unit's and the turret's Start
/// has run), gives each AI unit its stats (its side from its tag) and enables its AI, and sets
/// the player's turret to the selected gun.
/// </summary>
public class TroopSpawner : MonoBehaviour {

	void Start() {
		StartCoroutine(StartBattle());
	}

	IEnumerator StartBattle() {
		yield return null;
		foreach (TroopAIController ai in FindObjectsOfType<TroopAIController>()) {
			TroopController troop = ai.GetComponent<TroopController>();
			bool isPlayer = troop.CompareTag(GameConstants.TAGS.PLAYER);
			int category = (int)troop.info.category_type;
			TroopInfo info = isPlayer ? CommonMethods.GetDefaultTroopInfo(category, troop.info.troop_type)
				: CommonMethods.GetTroopInfo(category, troop.info.troop_type, 1);
			info.is_player = isPlayer;
			troop.SetTroopInfo(info);
			ai.EnableAI();
		}
		BaseCannonFire turret = FindObjectOfType<BaseCannonFire>();
		turret.SetTroopInfo(CommonMethods.GetDefaultTroopInfo((int)GameConstants.TroopCategoryType.Category7, GameConstants.PLAYER_DATA.SelectedGun));
		turret.setgunModels();
	}
}
