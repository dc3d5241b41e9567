/*
 * Holds one troop's settings: identity, category, costs, housing and grid placement, upgrade level
 * and combat stats. The copy constructor copies every field from another instance. SetUpgradeInfo
 * then overlays the stats and costs of an upgrade level and refills health. BearAIController reads
 * attack_rate as both its swing interval and its burst length.
 */
using UnityEngine;

[System.Serializable]
public class TroopInfo {
    
    public bool is_player;

    public int troop_type = 1;
    public GameConstants.TroopCategoryType category_type = GameConstants.TroopCategoryType.Category1;
    public string name = "Soldier";	
    public string description = "This is melee";
    public int unlocking_level = 1;
    public int deploy_cost = 0;
    public int housing_space = 1;

    public int grid_position_index = 1;
    
    public int current_upgrade_level = 1;
    public float upgrade_cost = 0;
    public float purchase_cost = 0;
	public float max_health;
    public float current_health;
    public float attack_damage;
    public float attack_rate;
	public float attack_accuracy;
    
    public TroopInfo() {}
    
    /// <summary>
    /// A null source leaves the field defaults, such as troop_type 1 and name "Soldier".
    /// </summary>
    public TroopInfo(TroopInfo obj) {
        
        if(obj != null) {
            
            this.troop_type = obj.troop_type;
            this.category_type = obj.category_type;
            this.name = obj.name;
            this.description = obj.description;
            this.deploy_cost = obj.deploy_cost;
            this.housing_space = obj.housing_space;
            
            this.max_health = obj.max_health;
            this.purchase_cost = obj.purchase_cost;
            this.current_health = obj.current_health;
            this.attack_damage = obj.attack_damage;
            this.attack_rate = obj.attack_rate;
            this.attack_accuracy = obj.attack_accuracy;
            this.grid_position_index = obj.grid_position_index;      
            this.deploy_cost = obj.deploy_cost;
            this.unlocking_level = obj.unlocking_level;
            this.is_player = obj.is_player;   
            this.current_upgrade_level = obj.current_upgrade_level;
            this.upgrade_cost = obj.upgrade_cost;      
        }
    }
    
    /// <summary>
    /// Only level, combat stats and upgrade and deploy costs change. Identity, placement, housing,
    /// purchase_cost and is_player keep their values, and a null argument changes nothing.
    /// </summary>
    public void SetUpgradeInfo(TroopInfo uinf) {
        
        if(uinf != null) {
            
            this.current_upgrade_level = uinf.current_upgrade_level;
            
            this.max_health = uinf.max_health;
            this.attack_damage = uinf.attack_damage;
            this.attack_rate = uinf.attack_rate;
            this.attack_accuracy = uinf.attack_accuracy;
            this.upgrade_cost = uinf.upgrade_cost;
            this.deploy_cost = uinf.deploy_cost;
            
            // Refills health to the new maximum, so an upgrade with max_health 250 sets
            // current_health to 250 and drops any earlier damage.
            this.current_health = this.max_health;
        }
    }    
}
