/*
 * Builds the menu scene in code: a camera, the MainMenu canvas and the environment loader, toast
 * and sound manager roots. The canvas holds the main panel, gun shop, out-of-gems panel and
 * episode map. Build wires these panels into MainMenuManager, and the helpers return each panel so
 * the manager and the shop can share objects such as the single out-of-gems panel. All roots are
 * gathered in one list and activated at the end, once their fields are set; the shop and episode
 * panels start hidden.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static SceneBuilder;

// The Menus scene, as its scene file would hold it: the main menu, the gun shop, the out-of-gems
// panel, the episode map, the environment loader, the toast, the sound manager and the previews.
// Art and sound are blank placeholders. Tap targets: MainMenu, GunsMenu, EpisodeMenu.
public static class MenusScene
{
	/// <summary>
	/// Indexed by gun number minus one; these names are used only for the placeholder render
	/// textures.
	/// </summary>
	static readonly string[] GunNames = { "MachineGun", "RocketLauncher", "TeslaGun" };

	public static void Build()
	{
		List<GameObject> roots = new List<GameObject>();

		GameObject cam = Root("Main Camera", roots);
		cam.tag = GameConstants.TAGS.MAIN_CAMERA;
		cam.transform.position = new Vector3(0, 1, -10);
		cam.AddComponent<Camera>();

		// The menu canvas: MainMenuManager stays active while its panels open and close.
		GameObject menu = Root("MainMenu", roots);
		MainMenuManager manager = menu.AddComponent<MainMenuManager>();
		manager.MainMenuPanel = Obj("MainMenuPanel", menu.transform);
		Label("Title", manager.MainMenuPanel.transform, "BATTLE 3D");
		Btn("PlayButton", manager.MainMenuPanel.transform, "PLAY");
		Btn("GunsButton", manager.MainMenuPanel.transform, "GUNS");
		Previews(manager.MainMenuPanel.transform);

		// GunShop also hands back its controller, so the out-of-gems panel built next can be
		// shared with it.
		manager.GunsMenu = GunShop(menu.transform, out GunsScreenController shop);
		manager.OutOfGemsPanel = Obj("OutOfGemsPanel", menu.transform, false);
		Label("Message", manager.OutOfGemsPanel.transform, "Not enough gems!");
		GameObject pack = Obj("GemsPack", manager.OutOfGemsPanel.transform);
		// A single gem pack whose price label reads 0.99$.
		pack.AddComponent<InAppGemsConversion>().price1 = Label("Price", pack.transform, "0.99$");
		shop.OutofGemsPanel = manager.OutOfGemsPanel;

		// Created before the map because the map keeps a reference to the loader.
		EnvironmentLoader loader = Loader(roots);
		manager.EpisodeMenu = EpisodeMap(menu.transform, loader);

		GameObject toast = Root("Toast", roots);
		Text toastText = Label("ToastText", toast.transform, "");
		// The toast text starts hidden; ToastController reaches it through Message.
		toastText.gameObject.SetActive(false);
		toast.AddComponent<ToastController>().Message = toastText;

		AddSoundManager(Root("SoundManager", roots));

		foreach (GameObject root in roots)
			root.SetActive(true);
	}

	static GameObject GunShop(Transform parent, out GunsScreenController shop)
	{
		// The shop panel starts inactive.
		GameObject panel = Obj("GunsMenu", parent, false);
		shop = panel.AddComponent<GunsScreenController>();
		AnimateTweenUsingPositionArray tween = panel.AddComponent<AnimateTweenUsingPositionArray>();
		// Three tween positions: 1280 to the right, then 40 to the left, then the origin.
		tween.Positions = new[] { new Vector3(1280, 0, 0), new Vector3(-40, 0, 0), Vector3.zero };
		Btn("BackButton", panel.transform, "BACK");
		Btn("NextButton", panel.transform, ">");
		Btn("PreviousButton", panel.transform, "<");
		shop.GemsInHand = Label("GemsInHand", panel.transform, "0");
		shop.INAPPICON = Obj("INAPPICON", panel.transform).AddComponent<RawImage>();
		shop.Models = new GameObject[3];
		shop.GunItems = new GunItem[3];
		shop.Icons = new Image[3];
		shop.Renders = new Texture[3];
		for (int i = 0; i < 3; i++)
		{
			shop.Icons[i] = Obj("Icon" + (i + 1), panel.transform).AddComponent<Image>();
			shop.Renders[i] = new Texture2D(1, 1) { name = GunNames[i] + "Render" };
			// Guns are numbered 1 to 3 while the arrays use 0 to 2. Every gun shares the
			// GemsInHand label as its CurrentGems.
			shop.GunItems[i] = Gun(panel.transform, i + 1, shop.GemsInHand);
			// Models[i] is the same GameObject as GunItems[i].
			shop.Models[i] = shop.GunItems[i].gameObject;
		}
		return panel;
	}

	// One gun of the shop: the spinning model with its five level models, its GunItem and its
	// stats, buy, upgrade, select and in-app controls. Only gun 1 is shown at start.
	static GunItem Gun(Transform parent, int type, Text gems)
	{
		// Gun 1 alone starts active, and within each gun only level 1 does.
		GameObject model = Obj("Gun" + type, parent, type == 1);
		model.AddComponent<GunRotater>();
		model.AddComponent<AudioSource>();
		GunItem gun = model.AddComponent<GunItem>();
		// Category7, with troop_type set to the gun number 1, 2 or 3.
		gun.info = new TroopInfo { category_type = GameConstants.TroopCategoryType.Category7, troop_type = type };
		gun.UpgradedLevel = new GameObject[5];
		for (int l = 0; l < 5; l++)
			gun.UpgradedLevel[l] = Obj("Gun" + type + "Level" + (l + 1), model.transform, l == 0);
		Transform t = model.transform;
		gun.name = Label("Name", t, "");
		gun.description = Label("Description", t, "");
		gun.housingspace = Label("HousingSpace", t, "");
		gun.housingspace_next_level = Label("HousingSpaceNext", t, "");
		gun.health_current_level = Label("Health", t, "");
		gun.health_next_level = Label("HealthNext", t, "");
		gun.attack_current_level = Label("Attack", t, "");
		gun.attack_next_level = Label("AttackNext", t, "");
		gun.accuracy_current_level = Label("Accuracy", t, "");
		gun.accuracy_next_level = Label("AccuracyNext", t, "");
		gun.attackrate_current_level = Label("AttackRate", t, "");
		gun.attackrate_next_level = Label("AttackRateNext", t, "");
		gun.CurrentGems = gems;
		gun.icon = Obj("GunIcon", t).AddComponent<Image>();
		// An empty icon array, not null.
		gun.troop_icons = new Sprite[0];
		gun.BuyButton = Btn("BuyButton", t, "BUY");
		// Cost labels sit under their buttons, next to the Text child that Btn adds.
		gun.Unlock_cost = Label("UnlockCost", gun.BuyButton.transform, "");
		gun.UpgradeBtn = Btn("UpgradeButton", t, "UPGRADE");
		gun.upgrade_cost = Label("UpgradeCost", gun.UpgradeBtn.transform, "");
		gun.UpgradedTxt = Label("Upgraded", t, "MAX LEVEL");
		// MAX LEVEL starts hidden.
		gun.UpgradedTxt.gameObject.SetActive(false);
		gun.SelectBtn = Btn("SelectButton", t, "SELECT").gameObject;
		gun.SelectBtn.AddComponent<Image>();
		gun.SelectedBtnSprite = new[] { new Sprite { name = "SelectSprite" }, new Sprite { name = "SelectedSprite" } };
		gun.INAPPINFO = Obj("InAppInfo", t);
		Label("Text", gun.INAPPINFO.transform, "OR UNLOCK NOW");
		gun.InAppPurchase = Btn("InAppButton", gun.INAPPINFO.transform, "BUY NOW");
		// The BUY NOW scale animation starts disabled.
		gun.InAppPurchase.gameObject.AddComponent<ScaleAnimation>().enabled = false;
		// The price is one cent under the gun number: gun 1 costs 0.99, gun 2 costs 1.99 and gun 3
		// costs 2.99. The label shows it with a $ suffix.
		gun.inAppCoast = type - 0.01f;
		gun.inAppPurchase = Label("Price", gun.InAppPurchase.transform, gun.inAppCoast + "$");
		return gun;
	}

	static GameObject EpisodeMap(Transform parent, EnvironmentLoader loader)
	{
		// The episode map starts inactive.
		GameObject panel = Obj("EpisodeMenu", parent, false);
		EnvironmentSelectionController map = panel.AddComponent<EnvironmentSelectionController>();
		Btn("BackButton", panel.transform, "BACK");
		map.EnvLoader = loader;
		map.EnvButtons = new Button[4];
		map.EnvButtons2 = new Button[4];
		map.EnvButtonsTexts = new Text[4];
		map.Locked_list = new GameObject[4];
		// Only two price slots, for episodes 3 and 4; indices 2 and 3 map to slots 0 and 1 below.
		map.inapp_price_list = new Text[2];
		Text[] levels = new Text[4];
		string[] envs = { "Day", "Night", "Snow", "Desert" };
		for (int i = 0; i < 4; i++)
		{
			GameObject ep = Obj("Episode" + (i + 1), panel.transform);
			EpisodePanelData data = ep.AddComponent<EpisodePanelData>();
			data.EpiNum = i + 1;
			data.Title = Label("Title", ep.transform, "EPISODE " + (i + 1));
			// Episode 1 shows its active panel, and every other episode shows its inactive one.
			data.ActivePanel = Obj("ActivePanel", ep.transform, i == 0);
			data.InActivePanel = Obj("InActivePanel", ep.transform, i != 0);
			Label("Name", ep.transform, envs[i].ToUpper());
			// Level labels are named DayLevel, NightLevel and so on, and start at 1.
			levels[i] = Label(envs[i] + "Level", ep.transform, "1");
			map.EnvButtons[i] = Btn("EpisodeButton", ep.transform, "");
			map.EnvButtons2[i] = Btn("SelectButton", ep.transform, "Locked");
			// Both buttons of every episode start non-interactable.
			map.EnvButtons[i].interactable = map.EnvButtons2[i].interactable = false;
			// Finds the Text child that Btn created; passing true also searches inactive children.
			map.EnvButtonsTexts[i] = map.EnvButtons2[i].GetComponentInChildren<Text>(true);
			map.Locked_list[i] = Obj("Lock", ep.transform);
			// The prices 1.99$ and 2.99$ match the loader's UnlockPrice for environment indices 2
			// and 3.
			if (i >= 2)
				map.inapp_price_list[i - 2] = Label("Price", ep.transform, i == 2 ? "1.99$" : "2.99$");
		}
		map.DAY_CurrentLevel = levels[0];
		map.NIGHT_CurrentLevel = levels[1];
		map.SNOW_CurrentLevel = levels[2];
		map.DESERT_CurrentLevel = levels[3];
		return panel;
	}

	static EnvironmentLoader Loader(List<GameObject> roots)
	{
		GameObject go = Root("EnvironmentLoader", roots);
		EnvironmentLoader loader = go.AddComponent<EnvironmentLoader>();
		// Unlock rule by environment index: 0 is open, 1 is time-out, and 2 and 3 are in-app. The
		// matching prices below are 0, 0, 1.99 and 2.99.
		GameConstants.EpisodeUnlockType[] unlock = { GameConstants.EpisodeUnlockType.Open, GameConstants.EpisodeUnlockType.TimeOut, GameConstants.EpisodeUnlockType.InappBased, GameConstants.EpisodeUnlockType.InappBased };
		float[] price = { 0, 0, 1.99f, 2.99f };
		loader.Environments = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameConstants.EnvironmentType type = (GameConstants.EnvironmentType)i;
			loader.Environments[i] = Obj("Env_" + type, go.transform);
			EpisodeInfo info = loader.Environments[i].AddComponent<EpisodeInfo>();
			info.EnvType = type;
			info.UnlockType = unlock[i];
			info.UnlockPrice = price[i];
			// Only the first environment starts unlocked.
			info.IsLocked = i != 0;
		}
		return loader;
	}

	// The preview and icon scripts that the main menu holds.
	static void Previews(Transform parent)
	{
		GameObject preview = Obj("TroopPreview", parent);
		// The Animator is added on the same object and assigned to the preview in one statement.
		preview.AddComponent<RenderTextureController>().animator = preview.AddComponent<Animator>();
		GameObject heavy = Obj("HeavyPreview", parent);
		RenderTextureHeavyController h = heavy.AddComponent<RenderTextureHeavyController>();
		h.animator = heavy.AddComponent<Animator>();
		h.Type = 1;
		GameObject toy = Obj("ToyIcon", parent);
		toy.AddComponent<Animator>();
		toy.AddComponent<ToyAnimatedIcon>().Type = 1;
		GameObject cavalry = Obj("CavalryIcon", parent);
		cavalry.AddComponent<Animator>();
		cavalry.AddComponent<ToyCavalryIcons>().Type = 1;
		GameObject greek = Obj("GreekIcon", parent);
		greek.AddComponent<Animator>();
		greek.AddComponent<GreekTroopIconsController>().Type = 1;
		GameObject sparkle = Obj("Sparkle", parent);
		sparkle.AddComponent<Image>();
		sparkle.AddComponent<Sparkle>();
		Obj("FlyDemo", parent).AddComponent<FlyDemo>();
		GameObject pointer = Obj("Pointer", parent);
		SceneToUIPosition p = pointer.AddComponent<SceneToUIPosition>();
		// isPointer is non-public, so it is set by reflection. If the field is renamed, GetField
		// returns null and SetValue throws, which stops the build.
		typeof(SceneToUIPosition).GetField("isPointer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(p, true);
	}

	static Text Label(string name, Transform parent, string text)
	{
		Text label = Obj(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Button Btn(string name, Transform parent, string text)
	{
		Button button = Obj(name, parent).AddComponent<Button>();
		// Every button gets a child label named Text, which EpisodeMap later finds by type.
		Label("Text", button.transform, text);
		return button;
	}
}
