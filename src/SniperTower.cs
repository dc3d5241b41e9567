using UnityEngine;

/// <summary>A sniper tower under an infantry unit; told when the unit's AI starts.</summary>
public class SniperTower : MonoBehaviour {

	public void onAIEnable() {
	}
}
