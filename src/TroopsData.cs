using System.Collections.Generic;

/// <summary>
/// The troop catalogue (Resources/TroopsData.json): the base record of each category and type.
/// </summary>
[System.Serializable]
public class TroopsData {

	public List<TroopInfo> Troops = new List<TroopInfo>();
}
