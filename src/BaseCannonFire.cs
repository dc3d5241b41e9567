/*
 * Drives a player-aimed gun turret. Every third frame it raycasts from the screen centre to pick a
 * target point, tints the crosshair, and fires while Space is held or ispressed is set.
 * FireOperations spends one round, triggers every active launcher, shakes the gun, and holds
 * isFiring through a per-weapon cooldown. When the magazine is empty, a press starts Reload
 * instead, which refills over info.attack_rate seconds. setgunModels picks the models, icons,
 * muzzle effect and magazine size, and it relies on the AimImg that Start assigns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BaseCannonFire : TroopController
{
	public BaseCannonController[] Projectile;

	public LightningBoltController[] ProjectileArrow;

	public LaserController1[] Bullets;

	public GameObject[] GunModels;

	public GameObject[] Gun1ModelLvls;

	public GameObject[] Gun2ModelLvls;

	public GameObject[] Gun3ModelLvls;

	public GameObject[] MachineGun;

	public GameObject aim;

	public Animator anim;

	public Image AmmoImg;

	public Slider AmmoBar;

	public Text AmmoTxt;

	/// <summary>
	/// Kept as a float because Reload raises it in fractional steps; the UI shows it truncated to
	/// an int.
	/// </summary>
	public float Ammo = 10f;

	private Vector3 intialRotation;

	public Camera Camera;

	private GameObject MuzzelEffect;

	public GameObject MuzzleEffectGun;

	public GameObject MuzzleEffectRocket;

	public GameObject MuzzleEffectBoltGun;

	public Vector3 target;

	public Transform targetObj;

	public Image FireImg;

	public Image ReloadingProgressBar;

	public Sprite[] FireIcons;

	public Sprite[] AmmoIcons;

	public Sprite[] AimIcons;

	public static event Action OnFirePressedEvent = delegate
	{
	};

	public GameObject Reloading;

	private Image AimImg;

	private bool isShooting;

	public bool ispressed;

	/// <summary>
	/// Magazine size. setgunModels sets it to 25, 15 or 10 depending on troop type.
	/// </summary>
	private float IntialAmmoAmmount = 10f;

	private bool isReloading;

	private bool isFiring;

	/// <summary>
	/// Tag that shots aim for and that turns the crosshair red. SetTroopInfo can switch it in
	/// multiplayer.
	/// </summary>
	private string opponent = GameConstants.TAGS.ENEMY;

	private void Start()
	{
		if (!anim)
		{
			anim = GetComponent<Animator>();
		}
		intialRotation = transform.eulerAngles;
		AimImg = aim.GetComponent<Image>();
		AmmoTxt.text = Ammo + "/" + IntialAmmoAmmount;
	}

	private void Update()
	{
		// Input, aiming and held-fire work run only on every third frame, which also sets the pace
		// of the crosshair Lerp below.
		if (Time.frameCount % 3 != 0)
		{
			return;
		}
		if (Input.GetKey(KeyCode.Space) && !isShooting)
		{
			Fire();
		}
		if (Camera)
		{
			Ray ray = Camera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
			if (Physics.Raycast(ray, out var hitInfo))
			{
				target = hitInfo.point;
				targetObj = hitInfo.transform;
				if (aim)
				{
					aim.transform.position = Camera.WorldToScreenPoint(target);
					// Over an opponent the crosshair turns red and grows toward 1.5x. Otherwise it
					// turns green and eases back to 1x.
					if (targetObj.tag.Equals(opponent))
					{
						AimImg.transform.localScale = Vector3.Lerp(AimImg.transform.localScale, new Vector3(1.5f, 1.5f, 1.5f), Time.deltaTime * 6f);
						AimImg.color = Color.red;
					}
					else
					{
						AimImg.color = Color.green;
						AimImg.transform.localScale = Vector3.Lerp(AimImg.transform.localScale, new Vector3(1f, 1f, 1f), Time.deltaTime * 6f);
					}
				}
			}
		}
		// A held button keeps calling Fire. The isFiring guard in FireOperations drops any call
		// that lands inside a cooldown.
		if (ispressed)
		{
			Fire();
		}
	}

	private IEnumerator Reload()
	{
		if (!isReloading)
		{
			isReloading = true;
			Reloading.SetActive(true);
			CommonMethods.getSoundManager().playSound(info.category_type, info.troop_type - 1, GameConstants.TroopSoundType.Walk, t_sound);
			float elapsed = 0f;
			Ammo = 0f;
			AmmoTxt.text = (int)Ammo + "/" + IntialAmmoAmmount;
			ReloadingProgressBar.fillAmount = 0f;
			Color c = Color.white;
			c.a = 0.35f;
			AmmoImg.color = c;
			// Ticks every 0.05 s, about 20 times per second, and each tick adds a twentieth of the
			// per-second refill rate. For example, 25 rounds with attack_rate 2 gives 12.5 rounds
			// per second, or 0.625 per tick, reaching 25 after 40 ticks.
			while (elapsed < info.attack_rate)
			{
				float avg = IntialAmmoAmmount / info.attack_rate;
				Ammo += avg / 20f;
				ReloadingProgressBar.fillAmount = Ammo / IntialAmmoAmmount;
				AmmoBar.value = Ammo;
				AmmoTxt.text = (int)Ammo + "/" + IntialAmmoAmmount;
				yield return new WaitForSeconds(0.05f);
				elapsed += 0.05f;
			}
			// Snaps to a full magazine. This absorbs float drift, and it also fills the magazine
			// when attack_rate is zero or less and the loop never runs.
			Ammo = IntialAmmoAmmount;
			AmmoBar.value = Ammo;
			AmmoTxt.text = (int)Ammo + "/" + IntialAmmoAmmount;
			AmmoImg.color = Color.white;
			Reloading.SetActive(false);
			isReloading = false;
			iTween.ScaleTo(FireImg.transform.parent.gameObject, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1.2f), "time", 0.1f, "easetype", "linear"));
			yield return new WaitForSeconds(0.1f);
			iTween.ScaleTo(FireImg.transform.parent.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.1f, "easetype", "linear"));
		}
	}

	public override void SetTroopInfo(TroopInfo info)
	{
		base.SetTroopInfo(info);
		if (GameConstants.GameType == GameConstants.GAME_TYPE.Multiplayer && FindObjectOfType<MultiplayerController>())
		{
			// The master client aims at ENEMY-tagged objects, and the other client aims at
			// PLAYER-tagged ones.
			opponent = FindObjectOfType<MultiplayerController>().IsMasterClient() ? GameConstants.TAGS.ENEMY : GameConstants.TAGS.PLAYER;
		}
	}

	public void HideAllGuns(GameObject[] models)
	{
		foreach (GameObject model in models)
		{
			if (model)
			{
				model.SetActive(false);
			}
		}
	}

	/// <summary>
	/// troop_type and current_upgrade_level are 1-based here, so each must be at least 1 and within
	/// its array's bounds. For example, troop_type 2 at level 3 shows GunModels[1] and
	/// Gun2ModelLvls[2] with a 15-round magazine.
	/// </summary>
	public void setgunModels()
	{
		HideAllGuns(GunModels);
		GunModels[info.troop_type - 1].SetActive(true);
		FireImg.sprite = FireIcons[info.troop_type - 1];
		AimImg.sprite = AimIcons[info.troop_type - 1];
		AmmoImg.sprite = AmmoIcons[info.troop_type - 1];
		if (info.troop_type == 1)
		{
			HideAllGuns(Gun1ModelLvls);
			Gun1ModelLvls[info.current_upgrade_level - 1].SetActive(true);
			MuzzelEffect = MuzzleEffectGun;
			IntialAmmoAmmount = 25f;
		}
		else if (info.troop_type == 2)
		{
			HideAllGuns(Gun2ModelLvls);
			Gun2ModelLvls[info.current_upgrade_level - 1].SetActive(true);
			MuzzelEffect = MuzzleEffectRocket;
			IntialAmmoAmmount = 15f;
		}
		else
		{
			HideAllGuns(Gun3ModelLvls);
			Gun3ModelLvls[info.current_upgrade_level - 1].SetActive(true);
			MuzzelEffect = MuzzleEffectBoltGun;
			IntialAmmoAmmount = 10f;
		}
		Ammo = IntialAmmoAmmount;
		AmmoBar.maxValue = IntialAmmoAmmount;
		AmmoBar.value = IntialAmmoAmmount;
		AmmoTxt.text = (int)Ammo + "/" + IntialAmmoAmmount;
	}

	public void Fire()
	{
		StartCoroutine(FireOperations());
	}

	private IEnumerator AnimateFireBtn()
	{
		iTween.ScaleTo(FireImg.transform.parent.gameObject, iTween.Hash("scale", new Vector3(1.13f, 1.13f, 1.13f), "time", 0.05f, "easetype", "linear"));
		yield return new WaitForSeconds(0.05f);
		iTween.ScaleTo(FireImg.transform.parent.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.05f, "easetype", "linear"));
	}

	public IEnumerator FireOperations()
	{
		// A press during a running shot or its cooldown is ignored.
		if (isFiring)
		{
			yield break;
		}
		isFiring = true;
		OnFirePressedEvent();
		// With under one round, or while a reload runs, this press reloads instead of firing and
		// releases a held button. The fire event is still raised first.
		if (Ammo < 1f || isReloading)
		{
			StartCoroutine(Reload());
			isFiring = false;
			ispressed = false;
			yield break;
		}
		if (MuzzelEffect)
		{
			MuzzelEffect.SetActive(true);
			Invoke("MuzzleDelay", 0.2f);
		}
		// Each shot costs one round, however many launchers fire below.
		Ammo -= 1f;
		AmmoBar.value = Ammo;
		AmmoTxt.text = (int)Ammo + "/" + IntialAmmoAmmount;
		StartCoroutine(AnimateFireBtn());
		// Only launchers active in the hierarchy fire, so the visible model level decides how many
		// shots leave at once.
		foreach (BaseCannonController baseCannonController in Projectile)
		{
			if (baseCannonController.gameObject.activeInHierarchy)
			{
				baseCannonController.FireRocket(target, opponent, info.attack_damage, 100f);
			}
		}
		foreach (LightningBoltController lightningBoltController in ProjectileArrow)
		{
			if (lightningBoltController.gameObject.activeInHierarchy)
			{
				lightningBoltController.ShootArrow(target, opponent, info.attack_damage);
			}
		}
		foreach (LaserController1 laserController in Bullets)
		{
			if (laserController.gameObject.activeInHierarchy)
			{
				laserController.FireBullet(target, info.attack_damage, 100f, opponent);
			}
		}
		if (GameConstants.PLAYER_DATA.SelectedGun == 1)
		{
			// Below the top upgrade level, the machine gun matching that level turns 10 degrees on
			// z with each shot. At the top level only the shake plays.
			if (info.current_upgrade_level < GameConstants.MaxGunUpgradeLevel)
			{
				iTween.RotateBy(MachineGun[info.current_upgrade_level - 1], iTween.Hash("z", 10f, "looptype", iTween.LoopType.none));
				iTween.ShakePosition(gameObject, new Vector3(0f, 0f, 0.5f), 0.2f);
			}
			else if (info.current_upgrade_level == GameConstants.MaxGunUpgradeLevel)
			{
				iTween.ShakePosition(gameObject, new Vector3(0f, 0f, 0.5f), 0.2f);
			}
		}
		else if (GameConstants.PLAYER_DATA.SelectedGun == 2)
		{
			iTween.ShakePosition(gameObject, new Vector3(0f, 0f, 1f), 0.2f);
		}
		else
		{
			iTween.ShakePosition(gameObject, new Vector3(0f, 0f, 1f), 0.2f);
		}
		CommonMethods.getSoundManager().playSound(info.category_type, info.troop_type - 1, GameConstants.TroopSoundType.Attack, t_sound);
		// Cooldown before the next shot: 0.2 s for type 1, 0.5 s for type 2 and 0.7 s for any
		// other type.
		if (info.troop_type == 1)
		{
			yield return new WaitForSeconds(0.2f);
		}
		else if (info.troop_type == 2)
		{
			yield return new WaitForSeconds(0.5f);
		}
		else
		{
			yield return new WaitForSeconds(0.7f);
		}
		isFiring = false;
		// During the level 1 tutorial before step 3, or the level 2 tutorial before step 1, a held
		// button is released after each shot, so every shot needs its own press. Here && binds
		// before ||.
		if (GameConstants.CURRENT_LVL == 1 && PreferenceManager.GetCompletedTutorialGameplay() < 3 || GameConstants.CURRENT_LVL == 2 && PreferenceManager.GetCompletedTutorial2() < 1)
		{
			ispressed = false;
		}
	}

	public void OnFinish()
	{
		// Restores the rotation that Start recorded.
		transform.eulerAngles = intialRotation;
	}

	/// <summary>
	/// Runs through Invoke 0.2 s after a shot to hide the muzzle flash again.
	/// </summary>
	public void MuzzleDelay()
	{
		if (MuzzelEffect)
		{
			MuzzelEffect.SetActive(false);
		}
	}
}
