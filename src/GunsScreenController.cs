/*
 * Drives a gun carousel screen: one index picks the visible model, the render shown in the in-app
 * icon, and the GunItem that gets select, buy, upgrade and purchase requests. Next and previous
 * hide every model, step the index with wraparound, then show the new model and render. While
 * enabled, it refreshes the gems label whenever the in-animation event fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunsScreenController : MonoBehaviour
{
	/// <summary>
	/// Starts with an empty handler so BuyPressed can raise it when no other listener is attached.
	/// </summary>
	public static event System.Action OnBuyEpic=()=>{return;};


	public GameObject[] Models;
	public GunItem[] GunItems;
	public Image[] Icons;
	public Texture[] Renders;
	public Text GemsInHand;
	public RawImage INAPPICON;
	public GameObject OutofGemsPanel;
	/// <summary>
	/// Stays within 0 to Models.Length - 1, so GunItems and Renders need at least as many entries
	/// as Models.
	/// </summary>
	int index =0;
	public void OnBackPressed()
	{
	
		MainMenuManager.Instance.OnBackButtonPressed ();
		MainMenuManager.Instance.showTapdaq ();

		MainMenuManager.Instance.GunsMenu.SetActive (false);
	}
	public void setGemsText()
	{
		// Skips the update until player data is loaded and the label is assigned.
		if(GameConstants.PLAYER_DATA!=null && GemsInHand)
			GemsInHand.text=""+GameConstants.PLAYER_DATA.PlayerGems;
		
	}

	void OnEnable ()
	{
		InAppHandler.OnEpicPurchase += UnlockEpic;
		AnimateTweenUsingPositionArray.OnInAnimation += setGemsText;
	}

	void OnDisable ()
	{
		InAppHandler.OnEpicPurchase -= UnlockEpic;
		AnimateTweenUsingPositionArray.OnInAnimation -= setGemsText;
	}


	void Update()
	{
	}
	void UnlockEpic(int i)
	{
	}
	void playNextSound()
	{
		CommonMethods.getSoundManager ().playSound (SoundManagerScript.MiscellaneousSound.Next);
		CommonMethods.getSoundManager ().setLoop (false);
	}
	void playBackSound()
	{
		CommonMethods.getSoundManager ().playSound (SoundManagerScript.MiscellaneousSound.Back);
		CommonMethods.getSoundManager ().setLoop (false);
	}
	void playButtonOpenSound()
	{
		CommonMethods.getSoundManager ().playSound (SoundManagerScript.MiscellaneousSound.ButtonOpen);
		CommonMethods.getSoundManager ().setLoop (false);
	}
	void Start()
	{
		INAPPICON.texture = Renders [index];
	}

	public void SelectPressed()
	{
		GunItems [index].SelectGun ();
	}

	public void InAPPressed()
	{
		// Only indexes 0 to 2 map to a product; any other index starts no purchase.
		switch (index) {
		case 0:
			InAppHandler.PurchaseEpic (GunItems [index].OnEpicPurchased, "swobgun1");
			GAManager.Instance.LogDesignEvent ("EpicScreen:MachineGun:InappPressed");
			break;
		case 1:
			InAppHandler.PurchaseEpic (GunItems [index].OnEpicPurchased, "swobgun2");
			playButtonOpenSound ();
			GAManager.Instance.LogDesignEvent ("EpicScreen:RocketLauncher:InappPressed");
			break;
		case 2:
			InAppHandler.PurchaseEpic (GunItems [index].OnEpicPurchased, "swobgun3");
			playButtonOpenSound ();
			GAManager.Instance.LogDesignEvent ("EpicScreen:TeslaGun:InappPressed");
			break;
		default:
			break;
		}
	}

	public void setGemsCountEpic ()
	{
	}
		

	public void nextPressed()
	{
		playNextSound ();
		HideAll ();
		index++;
		// With three models, index 2 becomes 3 and wraps to 0.
		if (index >= Models.Length)
			index = 0;
		Models [index].SetActive (true);

		INAPPICON.texture = Renders [index];
	}

	public void previousPressed()
	{
		playBackSound ();
		HideAll ();
		index--;
		// With three models, index 0 becomes -1 and wraps to 2.
		if (index < 0)
			index = Models.Length - 1;
		Models [index].SetActive (true);
		INAPPICON.texture = Renders [index];
	}
	public void BuyPressed()
	{
		
		GunItems [index].OnBuyPressed ();
		OnBuyEpic();
	}
	public void UpgradePressed()
	{
		GunItems [index].OnUpgradeTroopPressed ();
	}

	void HideAll()
	{
		if (Models != null && Models.Length > 0) {
			foreach (GameObject t in Models) {
				// Null entries in Models are skipped.
				if(t)
				t.SetActive (false);
			}
		}
	}
	public void OnCancelPressed()
	{
		OutofGemsPanel.SetActive (false);
	}

}
