/*
 * Drives one gun's panel: on enable it clears the text fields, then after a short delay reloads
 * the gun's data and fills in stats, costs and button states. Buying with gems, the in-app
 * purchase callback, upgrading and selecting each change the player data through CommonMethods,
 * save it and refresh the panel. Gems, the selected gun and unlock states are read from
 * GameConstants.PLAYER_DATA and CommonMethods, so every GunItem sees the same values. The static
 * counters and events are shared by all instances.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class GunItem : MonoBehaviour {

	/// <summary>
	/// Stats shown on the panel; the no-argument SetTroopData replaces it with a new TroopInfo
	/// built from the default info for its category and troop type.
	/// </summary>
	public TroopInfo info;
	public Text name;
	public Text upgrade_cost;
	public Text Unlock_cost;

	public bool IsGameplay;

	public Text UpgradedTxt;
	public Text CurrentGems;

	public Text health_current_level;
	public Text health_next_level;

	public Text attack_current_level;
	public Text attack_next_level;

	public Text accuracy_current_level;
	public Text accuracy_next_level;

	public Text attackrate_current_level;
	public Text attackrate_next_level;

	public Text description;
	public Text housingspace;
	public Text housingspace_next_level;

	public Button UpgradeBtn;
	public Button BuyButton;
	public Button InAppPurchase;



	public Image icon;
	public GameObject INAPPINFO;
	/// <summary>
	/// Read by SetTroopIcon with a per-category offset and by setUpgradeIcon with level - 1.
	/// </summary>
	public Sprite[] troop_icons;

	// test cunter
	public static int counter = 0;

	/// <summary>
	/// Both events start with an empty handler, so raising them with no subscribers needs no null
	/// check.
	/// </summary>
	public static event System.Action<TroopInfo> OnTroopUpgradedEvent = (TroopInfo a) => {};

	public static event System.Action OnBuyUpgradePressed = () => {};


	public Text inAppPurchase;
	/// <summary>
	/// Fallback price, shown with a trailing "$" until LocalizePrice finds a store price.
	/// </summary>
	public float inAppCoast=0;
	public int hasbought = 0;

	/// <summary>
	/// Static, so every GunItem adds to the same count each time a buy or upgrade fails for lack of
	/// gems.
	/// </summary>
	public static int EpicInAppCheck=0;
	private MainMenuManager Obj_MainMenuManager;
	void Start(){
		Obj_MainMenuManager = FindObjectOfType<MainMenuManager> ();

	}

	/// <summary>
	/// Any exception is swallowed, so a failed lookup leaves the fallback text from
	/// setInitialValues in place.
	/// </summary>
	void LocalizePrice(){
		try{
			string upgradeType = string.Empty;
			// Only Category7 troop types 1 to 3 get a store key; for every other troop the key
			// stays string.Empty.
			if (info.category_type == GameConstants.TroopCategoryType.Category7 && info.troop_type == 1) 
			{
				upgradeType = "swobgun1";
			} 
			else if (info.category_type == GameConstants.TroopCategoryType.Category7 && info.troop_type == 2) 
			{
				upgradeType = "swobgun2";
			} 
			else if (info.category_type == GameConstants.TroopCategoryType.Category7 && info.troop_type == 3) 
			{
				upgradeType = "swobgun3";
			}
			
			// The text is replaced only when the price list exists, is non-empty and contains the
			// chosen key.
			if (GameConstants.InApp_LocalPriceList != null && GameConstants.InApp_LocalPriceList.Count > 0 && inAppPurchase != null && GameConstants.InApp_LocalPriceList.ContainsKey (upgradeType)) {
				inAppPurchase.text = GameConstants.InApp_LocalPriceList [upgradeType];
			}
		}catch(Exception){

		}
	}
	/// <summary>
	/// HideAllLevelGuns runs at once, while both data calls are delayed by 0.1 seconds;
	/// SetTroopData later turns the current level's object back on.
	/// </summary>
	void OnEnable(){
		if (gameObject.activeSelf) {
			Invoke ("setInitialValues", 0.1f);
			Invoke ("SetTroopData", 0.1f);
			HideAllLevelGuns ();
		}
	}

	void setInitialValues(){
		health_current_level.text = "";
		attack_current_level.text = "";
		accuracy_current_level.text = "";
		attackrate_current_level.text = "";
		upgrade_cost.text = "";
		if (GameConstants.PLAYER_DATA != null) {
			CurrentGems.text = GameConstants.PLAYER_DATA.PlayerGems + "";
		}
		description.text = "";
		housingspace.text = "";
		// Reset here and turned back on in OnBuyPressed when the player cannot afford the gun.
		InAppPurchase.gameObject.GetComponent<ScaleAnimation> ().enabled = false;
		inAppPurchase.text = inAppCoast + "$";
		LocalizePrice ();
	}
			
	/// <summary>
	/// Compares the gun's purchase_cost with the player's gems, then either unlocks and selects the
	/// gun or starts the not-enough-gems path.
	/// </summary>
	public void OnBuyPressed(){
		GAManager.Instance.LogDesignEvent ("EpicScreen:" + info.name + ":BuyPressed");
		float price = info.purchase_cost;
		if (price <= GameConstants.PLAYER_DATA.PlayerGems) 
		{
			GAManager.Instance.LogDesignEvent ("EpicScreen:" + info.name + ":BuySuccess");
			float previousGems = GameConstants.PLAYER_DATA.PlayerGems;
			// The cast truncates, so a cost of 99.9 removes 99 gems.
			GameConstants.PLAYER_DATA.SubtractGems((int)price);
			// Counts the gem text down from the old balance to the new one.
			StartCoroutine(animaterCoins(CurrentGems, GameConstants.PLAYER_DATA.PlayerGems, previousGems));
			// Unlock state 1 marks the gun as owned; SetTroopData and SetTroopUpgradeUI treat any
			// state of at least 1 as unlocked.
			CommonMethods.UpdateTroopUnlockState( CommonMethods.ComputeUnlockKey((int)info.category_type, info.troop_type), 1 );

			SetTroopData();
            CommonMethods.GetGameLevelUIController().ShowToast("Congratulation You Unlocked " + info.name + "!", ToastController.TIME.ShortDuration);
            CommonMethods.SavePlayerData(GameConstants.PLAYER_DATA);

			// After the purchase the buy controls are hidden, and the select button is shown as
			// already selected because SelectGun makes the new gun the current one.
			if (BuyButton && INAPPINFO && SelectBtn) {
				BuyButton.gameObject.SetActive (false);
				INAPPINFO.gameObject.SetActive (false);
				SelectBtn.gameObject.SetActive (true);
				SelectBtn.GetComponentInChildren<Text> ().text = "SELECTED";
				SelectBtn.GetComponent<Image> ().sprite = SelectedBtnSprite [1];
				SelectBtn.GetComponent<Button> ().enabled = false;
				SelectGun ();
			}
		} 
		else 
		{
			// Not enough gems: the menu manager is told, and the ScaleAnimation on the in-app
			// button is turned on.
			if(Obj_MainMenuManager)
			{
				Obj_MainMenuManager.OnGemsFinished (false);
			}
			if(InAppPurchase){
				InAppPurchase.gameObject.GetComponent<ScaleAnimation> ().enabled = true;
			}
			EpicInAppCheck++;
			GAManager.Instance.LogDesignEvent ("EpicScreen:" + info.name + ":NotEnoughGemsToBuy");
		}
		// Raised after both the success and the failure branch.
		OnBuyUpgradePressed ();
	}
	/// <summary>
	/// Only troop_type is stored as SelectedGun, so guns with the same troop type in different
	/// categories count as the same selection.
	/// </summary>
	public void SelectGun ()
	{
			SelectBtn.GetComponentInChildren<Text> ().text = "SELECTED";
			SelectBtn.GetComponent<Image> ().sprite = SelectedBtnSprite [1];
			SelectBtn.GetComponent<Button> ().enabled = false;
			GameConstants.PLAYER_DATA.SelectedGun = info.troop_type;
			CommonMethods.SavePlayerData (GameConstants.PLAYER_DATA);
	}

	/// <summary>
	/// The animation itself runs inside AnimateTextWithSound; the coroutine only starts it and ends
	/// after one frame.
	/// </summary>
	public IEnumerator animaterCoins(Text text,float current , float prev){
		CommonMethods.AnimateTextWithSound (this, text, prev, current, 2);
		yield return null;
	}

	#region UPDATE UI
	/// <summary>
	/// Fills every label from info and decides which buttons are shown: upgrade and select when
	/// unlocked, buy and in-app info when locked, and the upgraded text at the maximum level.
	/// </summary>
	public void SetTroopUpgradeUI(){

		if (IsGameplay) {
			SetTroopIcon ();
		}
		name.text = info.name;
		name.text+=": LVL "+info.current_upgrade_level;
		upgrade_cost.text = info.upgrade_cost+"";
		housingspace.text = info.housing_space+"";

		// Without an unlock cost label, the buy button is hidden.
		if (Unlock_cost==null) {
			BuyButton.gameObject.SetActive(false);

		} else {
			Unlock_cost.text = info.purchase_cost+"";
			if (info.purchase_cost>GameConstants.PLAYER_DATA.PlayerGems)
				Unlock_cost.color = Color.red;
			else
				Unlock_cost.color = Color.white;

		}

		if (info.upgrade_cost>GameConstants.PLAYER_DATA.PlayerGems)
			upgrade_cost.color = Color.red;
		else
			upgrade_cost.color = Color.white;

		// Shown attack is scaled: Category1 troop types 3 and 4 use 3 and Category3 troop type 2
		// uses 2, so a damage of 10 is shown as 30 or 20; other guns use 1.
		float attack=1;
		if (info.category_type == GameConstants.TroopCategoryType.Category1)
		{
			if(info.troop_type == 3 || info.troop_type == 4)
			{
				attack=3;
			}
		}

		if (info.category_type == GameConstants.TroopCategoryType.Category3)
		{
			if(info.troop_type == 2)
			{
				attack=2;
			}
		}


		health_current_level.text = info.max_health+"";
		attack_current_level.text = (attack * info.attack_damage)+"";
		accuracy_current_level.text = info.attack_accuracy+"";
		attackrate_current_level.text = info.attack_rate+"";


		// Below the maximum level, the next-level data is fetched so the gain for each stat can be
		// shown.
		if (info.current_upgrade_level < GameConstants.MaxGunUpgradeLevel) {
				UpgradedTxt.gameObject.SetActive (false);

				TroopInfo next = CommonMethods.GetTroopInfo ((int)info.category_type, info.troop_type, (info.current_upgrade_level + 1));
				
				// For this gun the icon follows its level, with level 1 using troop_icons[0].
				if (info.category_type == GameConstants.TroopCategoryType.Category5 && info.troop_type == 1) {
						setUpgradeIcon (info.current_upgrade_level );
				}
				
				health_next_level.text = "+" + (next.max_health - info.max_health);
				// The damage gain uses the same multiplier as the current value.
				attack_next_level.text = "+" + ((next.attack_damage - info.attack_damage)*attack);
				accuracy_next_level.text = "+" + (next.attack_accuracy - info.attack_accuracy);
				// Rounded to two decimals, so a rate going from 1.1 to 1.25 is shown as 0.15.
				attackrate_next_level.text = "" + System.Math.Round(next.attack_rate - info.attack_rate, 2);

				if (CommonMethods.GetTroopUnlockState (CommonMethods.ComputeUnlockKey ((int)info.category_type, info.troop_type)) >= 1) {
						BuyButton.gameObject.SetActive (false);
					INAPPINFO.SetActive (false);
					UpgradeBtn.gameObject.SetActive (true);
						SelectBtn.gameObject.SetActive (true);
						if (GameConstants.PLAYER_DATA.SelectedGun == info.troop_type) {
								SelectBtn.GetComponentInChildren<Text> ().text = "SELECTED";
								SelectBtn.GetComponent<Image> ().sprite = SelectedBtnSprite [1];
								SelectBtn.GetComponent<Button> ().enabled = false;
						} else {
								SelectBtn.GetComponentInChildren<Text> ().text = "SELECT";
								SelectBtn.GetComponent<Image> ().sprite = SelectedBtnSprite [0];
								SelectBtn.GetComponent<Button> ().enabled = true;
							
						}
				} else {
						// Locked guns show no gains and offer buying instead of upgrading or
						// selecting.
						health_next_level.text = "+0";
						attack_next_level.text = "+0";
						accuracy_next_level.text = "+0";
						attackrate_next_level.text = "+0";

						UpgradeBtn.gameObject.SetActive (false);
						BuyButton.gameObject.SetActive (true);
						INAPPINFO.SetActive (true);
						SelectBtn.gameObject.SetActive (false);
				}
		} else {

						// At the maximum level the gain labels are blanked and only the upgraded
						// text is shown.
						health_next_level.text = "";
						attack_next_level.text = "";
						accuracy_next_level.text = "";
						attackrate_next_level.text = "";

						UpgradeBtn.gameObject.SetActive (false);
						UpgradedTxt.gameObject.SetActive (true);
						BuyButton.gameObject.SetActive (false);
			    INAPPINFO.gameObject.SetActive (false);
				}

		
	}

	/// <summary>
	/// lvl must be at least 1 and no larger than troop_icons.Length.
	/// </summary>
	public void setUpgradeIcon(int lvl){
		if (troop_icons != null && troop_icons.Length > 0 && icon) {
			icon.sprite = troop_icons [lvl-1];
		}
	}


	/// <summary>
	/// Raises the epic purchased event. from iap script
	/// </summary>
	public void OnEpicPurchased()
	{
		Debug.LogError ("InAPP_Epic1: OnEpicPurchase");

		CommonMethods.getSoundManager().playSound (SoundManagerScript.MiscellaneousSound.buy,this.GetComponent<AudioSource>());



		// Unlocks the gun without charging gems; SetTroopData then shows the select button for it.
		CommonMethods.UpdateTroopUnlockState( CommonMethods.ComputeUnlockKey((int)info.category_type, info.troop_type), 1 );

		SetTroopData();
		CommonMethods.SavePlayerData(GameConstants.PLAYER_DATA);
		CommonMethods.GetGameLevelUIController().ShowToast("Congratulation You Unlocked " + info.name + "!", ToastController.TIME.ShortDuration);
	}

	#endregion

	#region Troop Data functions
	/// <summary>
	/// Charges upgrade_cost, raises the stored level by one and refreshes the panel, or takes the
	/// not-enough-gems path.
	/// </summary>
	public void OnUpgradeTroopPressed()
	{
		Debug.Log ("cuurent_upgrade_level " + info.current_upgrade_level);
		// Counted on every press at level 1 or above, whether or not the player can afford the
		// upgrade.
		if (info.current_upgrade_level >= 1) {
			counter++;
		}
		GAManager.Instance.LogDesignEvent ("EpicScreen:" + info.name + ":UpgradePressed");
		float price = info.upgrade_cost;
		if (price <= GameConstants.PLAYER_DATA.PlayerGems) 
		{
			playButtonOpenSound ();
			GAManager.Instance.LogDesignEvent ("EpicScreen:" + info.name + ":UpgradeSuccess");
			GameConstants.PLAYER_DATA.SubtractGems ((int)price);
			// The new level is stored through CommonMethods; SetTroopData then rebuilds info, so
			// info is read again afterwards.
			CommonMethods.UpdateTroopUpgradeInfo ((int)info.category_type, info.troop_type, (info.current_upgrade_level + 1));
			
			
			SetTroopData ();
			// SetTroopData has already turned one level object on, so all are hidden and only the
			// current level's object is shown again.
			HideAllLevelGuns();
			UpgradedLevel[info.current_upgrade_level - 1].SetActive(true);//changing the upgraded look.
			CommonMethods.getSoundManager().playSound (SoundManagerScript.MiscellaneousSound.Hammer,this.GetComponent<AudioSource>());

			CommonMethods.SavePlayerData (GameConstants.PLAYER_DATA);
			// Listeners get the refreshed info after the save.
			OnTroopUpgradedEvent (info);
		
			// Set directly, with no count-down animation as in OnBuyPressed.
			CurrentGems.text = GameConstants.PLAYER_DATA.PlayerGems + "";
		} 
		else 
		{
			if(Obj_MainMenuManager)
			{
				Obj_MainMenuManager.OnGemsFinished (false);
			}
			EpicInAppCheck++;
			GAManager.Instance.LogDesignEvent ("EpicScreen:" + info.name + ":NotEnoughGemsToUpgrade");
		}
	}
	private void playButtonOpenSound()
	{
		CommonMethods.getSoundManager().playSound (SoundManagerScript.MiscellaneousSound.Hammer);
		CommonMethods.getSoundManager ().setLoop (false);
	}
	private void playButtonBackSound()
	{
		CommonMethods.getSoundManager().playSound (SoundManagerScript.MiscellaneousSound.ButtonBack);
		CommonMethods.getSoundManager ().setLoop (false);
	}

	/// <summary>
	/// Reloads info and sets the select button before SetTroopUpgradeUI fills the labels.
	/// </summary>
	public void SetTroopData()
	{
		TroopInfo default_info = CommonMethods.GetDefaultTroopInfo((int)info.category_type, info.troop_type);
		info = new TroopInfo(default_info);
		

		if (CommonMethods.GetTroopUnlockState (CommonMethods.ComputeUnlockKey ((int)info.category_type, info.troop_type)) < 1) {
				BuyButton.gameObject.SetActive (true);
			INAPPINFO.SetActive (true);
				SelectBtn.gameObject.SetActive (false);
		} else {
				SelectBtn.SetActive (true);
				if (GameConstants.PLAYER_DATA.SelectedGun == info.troop_type) {
						SelectBtn.GetComponentInChildren<Text> ().text = "SELECTED";
						SelectBtn.GetComponent<Image> ().sprite = SelectedBtnSprite [1];
						SelectBtn.GetComponent<Button> ().enabled = false;
				} else {
						SelectBtn.GetComponentInChildren<Text> ().text = "SELECT";
						SelectBtn.GetComponent<Image> ().sprite = SelectedBtnSprite [0];
						SelectBtn.GetComponent<Button> ().enabled = true;
				}
		}
		// Level 1 maps to UpgradedLevel[0], so current_upgrade_level must be between 1 and
		// UpgradedLevel.Length.
		UpgradedLevel[info.current_upgrade_level - 1].SetActive(true);//changing the upgraded look.
		SetTroopUpgradeUI();
	}

	/// <summary>
	/// Uses the given info as it is, with no reload and no change to the select button or level
	/// objects.
	/// </summary>
	public void SetTroopData(TroopInfo inf)
	{
		info = inf;
		SetTroopUpgradeUI();
	}

	/// <summary>
	/// Each category starts at its own offset in troop_icons; Category7 and other categories leave
	/// the icon unchanged.
	/// </summary>
	private void SetTroopIcon()
	{
		if (icon != null && troop_icons != null) 
		{
			if (info.category_type == GameConstants.TroopCategoryType.Category1) 
			{
				icon.sprite = troop_icons[info.troop_type - 1 ];
			}
			else if (info.category_type == GameConstants.TroopCategoryType.Category2) 
			{
				// Category2 starts at index 4, so troop type 2 uses troop_icons[5].
				icon.sprite = troop_icons[4 + info.troop_type - 1 ];
			} 
			else if (info.category_type == GameConstants.TroopCategoryType.Category3)
			{
				icon.sprite = troop_icons[6 + info.troop_type - 1];
			}
			else if (info.category_type == GameConstants.TroopCategoryType.Category4) 
			{
				icon.sprite = troop_icons[8 + info.troop_type - 1];
			}
			else if (info.category_type == GameConstants.TroopCategoryType.Category5) 
			{
				icon.sprite = troop_icons[12 + info.troop_type - 1];
			}
			else if (info.category_type == GameConstants.TroopCategoryType.Category6)
			{
				icon.sprite = troop_icons[14 + info.troop_type - 1];
			}
		}
	}

	#endregion
	/// <summary>
	/// One object per upgrade level, at index level - 1.
	/// </summary>
	public GameObject [] UpgradedLevel;
	public GameObject SelectBtn;
	/// <summary>
	/// Index 0 is the "SELECT" look and index 1 is the "SELECTED" look.
	/// </summary>
	public Sprite[] SelectedBtnSprite;

	/// <summary>
	/// Deactivates every entry in UpgradedLevel.
	/// </summary>
	void HideAllLevelGuns(){

		foreach (GameObject obj in UpgradedLevel) {

			obj.SetActive (false);
		}
	}

}
