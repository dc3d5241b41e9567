/*
 * Tests the player's turret, BaseCannonFire, and the shots it and other units fire. Battle writes
 * a PlayerData string with the chosen gun, its level under key 60 + gun and all episodes unlocked,
 * starts the host again so the menu reads it, seeds Random with 7 and enters the given
 * environment. Only switches off the AI of kept units and hides the rest, so each test fires by
 * key or by direct calls. Positions are compared within 0.01 units.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TurretTests
{
	// The battle of the day episode (or env) with this gun selected at this level in the saved player.
	static TestHost Battle(int gun, int level = 1, int env = 0)
	{
		TestHost host = new TestHost();
		// 60 + gun matches the unlock keys ComputeUnlockKey gives category 7 in PlayerDataTests.
		// The prefs are written before Host.Start so the new start reads them.
		PlayerPrefs.SetString("PlayerData", "{\"SelectedGun\":" + gun + ",\"EpisodeUnlockStatus\":[1,1,1,1],\"Episode_Snow_Bought\":true,\"TroopUpgradeLevels\":{\"" + (60 + gun) + "\":" + level + "}}");
		Host.Start();
		UnityEngine.Random.InitState(7);
		host.Run("tap MainMenu OnPlayPressed", "tap EpisodeMenu OnEnvironmentSelected " + env, "wait 0.2");
		return host;
	}

	// Leaves only these units in the battle, their AI off.
	static void Only(params string[] keep)
	{
		// Kept units stay where they are with AI off; all others are hidden.
		foreach (TroopAIController ai in UnityEngine.Object.FindObjectsOfType<TroopAIController>())
			if (keep.Contains(ai.name)) ai.DisableAI(); else ai.gameObject.SetActive(false);
	}

	static GameObject Obj(string name) => Engine.SceneObjects.First(g => g.name == name);
	static BaseCannonFire Turret => UnityEngine.Object.FindObjectOfType<BaseCannonFire>();
	static float Health(string unit) => Obj(unit).GetComponent<TroopController>().info.current_health;
	static Vector3 Aim(string unit) => Obj(unit).GetComponent<TroopController>().TargetPoint.position;
	/// <summary>
	/// Vectors count as equal within 0.01 units, and a failure message shows both.
	/// </summary>
	static void Near(Vector3 a, Vector3 b) => Assert.True(Vector3.Distance(a, b) < 0.01f, a + " vs " + b);

	[Fact]
	public void CameraTakesTheChosenEnvironmentsPositionAndRotation()
	{
		using TestHost host = Battle(1, 1, 2);
		Camera cam = Camera.main;
		Transform spot = cam.GetComponent<EnvironmentController>().CameraPositions[2];
		// CameraPositions is indexed by environment, so environment 2 puts the camera at slot 2.
		// The non-zero angle check keeps a default rotation from passing.
		Near(spot.position, cam.transform.position);
		Near(spot.eulerAngles, cam.transform.eulerAngles);
		Assert.NotEqual(Vector3.zero, cam.transform.eulerAngles);
	}

	/// <summary>
	/// Each row gives the gun, its saved level, its clip size and its attack_damage at that level.
	/// </summary>
	[Theory]
	[InlineData(1, 3, 25, 400)]
	[InlineData(2, 1, 15, 250)]
	[InlineData(3, 2, 10, 700)]
	public void TurretStartsWithTheSelectedGunAtThePlayersLevel(int gun, int level, int clip, float damage)
	{
		using TestHost host = Battle(gun, level);
		Assert.Contains("HUD/AmmoTxt: " + clip + "/" + clip, host.Run("show"));
		BaseCannonFire t = Turret;
		Assert.Equal((gun, level, damage), (t.info.troop_type, t.info.current_upgrade_level, t.info.attack_damage));
		GameObject[] levels = gun == 1 ? t.Gun1ModelLvls : gun == 2 ? t.Gun2ModelLvls : t.Gun3ModelLvls;
		// Of the three gun models only the selected one is active, and of its five level models
		// only the saved level's.
		Assert.Equal(Enumerable.Range(1, 3).Select(g => g == gun), t.GunModels.Select(m => m.activeSelf));
		Assert.Equal(Enumerable.Range(1, 5).Select(l => l == level), levels.Select(m => m.activeSelf));
		// HUD sprites are chosen per gun, with the gun number as the name suffix.
		Assert.Equal(new[] { "FireIcon" + gun, "AimIcon" + gun, "AmmoIcon" + gun }, new[] { t.FireImg.sprite.name, t.aim.GetComponent<Image>().sprite.name, t.AmmoImg.sprite.name });
		Assert.Equal((float)clip, t.AmmoBar.maxValue);
		Assert.Equal((float)clip, t.AmmoBar.value);
	}

	[Fact]
	public void CrosshairFollowsTheCentrePointRedAndGrowingOverAnEnemyElseGreen()
	{
		using TestHost host = Battle(1);
		// With the enemy infantry as the only unit ahead, the crosshair locks onto it, turns red
		// and grows.
		Only("EnemyInfantry");
		host.Run("wait 0.5");
		BaseCannonFire t = Turret;
		Image aim = t.aim.GetComponent<Image>();
		Assert.Equal("EnemyInfantry", t.targetObj.name);
		Near(Camera.main.WorldToScreenPoint(t.target), t.aim.transform.position);
		// The aim sits at (640, 360), and the world target projects onto it.
		Assert.Equal(new Vector2(640, 360), new Vector2(t.aim.transform.position.x, t.aim.transform.position.y));
		Assert.Equal(Color.red, aim.color);
		Assert.True(aim.transform.localScale.x > 1.2f);
		Obj("EnemyInfantry").SetActive(false);
		host.Run("wait 1");
		// With the enemy gone the aim falls on the ground, and the crosshair goes green at near
		// normal scale.
		Assert.Equal(GameConstants.TAGS.TAG_GROUND, t.targetObj.tag);
		Near(Camera.main.WorldToScreenPoint(t.target), t.aim.transform.position);
		Assert.Equal(Color.green, aim.color);
		Assert.True(aim.transform.localScale.x < 1.1f);
	}

	/// <summary>
	/// Rows give the gun, its clip, the rounds left after about 2 s of holding Space, and the shot
	/// component it spawns. For example gun 1 fires 25 − 18 = 7 rounds.
	/// </summary>
	[Theory]
	[InlineData(1, 25, 18, typeof(Bullet))]
	[InlineData(2, 15, 11, typeof(Rocket))]
	[InlineData(3, 10, 7, typeof(MagicBallDamage))]
	public void HeldSpaceFiresTheGunsShotsOneRoundEachWithFlashAndCooldownKillingTheEnemy(int gun, int clip, int left, System.Type shot)
	{
		using TestHost host = Battle(gun);
		Only("EnemyInfantry");
		float e = Health("EnemyInfantry");
		host.Run("wait 0.2");
		System.Type[] kinds = { typeof(Bullet), typeof(Rocket), typeof(MagicBallDamage) };
		// Counts active objects per shot kind, so each gun must spawn only its own kind.
		System.Func<int[]> flying = () => kinds.Select(k => Engine.SceneObjects.Count(g => g.activeInHierarchy && g.GetComponent(k))).ToArray();
		Assert.Equal(new[] { 0, 0, 0 }, flying());
		GameObject muzzle = Turret.GunModels[gun - 1].transform.Find("MuzzleFlash").gameObject;
		// The first 0.1 s spends one round and lights the muzzle flash.
		Assert.Contains("HUD/AmmoTxt: " + (clip - 1) + "/" + clip, host.Run("key Space", "wait 0.1", "show"));
		Assert.True(muzzle.activeSelf);
		Assert.Equal(kinds.Select(k => k == shot ? 1 : 0), flying());
		// The lightning strike of gun 3 lands at the turret's target point.
		if (gun == 3)
			Near(Turret.target, Obj("LightningStrike(Clone)").transform.position);
		Assert.Contains("HUD/AmmoTxt: " + left + "/" + clip, host.Run("key Space", "wait 1.9", "show"));
		Assert.Equal((float)left, Turret.AmmoBar.value);
		// The enemy takes at least one attack_damage and dies.
		Assert.True(Health("EnemyInfantry") <= e - Turret.info.attack_damage && Obj("EnemyInfantry").GetComponent<HealthController>().IsDead);
		host.Run("wait 0.3");
		// Once firing stops, the flash is off after 0.3 s.
		Assert.False(muzzle.activeSelf);
	}

	[Fact]
	public void TurretShotsHitTheAimedSideOnceIgnoreTheirOwnAndEndOnLand()
	{
		using TestHost host = Battle(1);
		Only("PlayerInfantry", "EnemyInfantry");
		BaseCannonFire t = Turret;
		// All three gun models are switched on so each launcher used below can fire.
		foreach (GameObject gun in t.GunModels) gun.SetActive(true);
		float p = Health("PlayerInfantry"), e = Health("EnemyInfantry");
		// Three shot kinds, each fired for 10 damage at the Enemy tag: first at the friendly
		// infantry, then at the enemy.
		System.Action<Vector3>[] shots = { a => t.Bullets[0].FireBullet(a, 10, 100, "Enemy"), a => t.Projectile[0].FireRocket(a, "Enemy", 10, 100), a => t.ProjectileArrow[0].ShootArrow(a, "Enemy", 10) };
		foreach (System.Action<Vector3> shot in shots)
		{
			shot(Aim("PlayerInfantry"));
			host.Run("wait 1");
			// A shot aimed at its own side ends without damage and leaves no active Shot.
			Assert.DoesNotContain(Engine.SceneObjects, g => g.activeInHierarchy && g.GetComponent<Shot>());
			shot(Aim("EnemyInfantry"));
			host.Run("wait 1.5");
		}
		// Only the three enemy-aimed shots land: 3 × 10 = 30 off the enemy and nothing off the
		// player.
		Assert.Equal((p, e - 30), (Health("PlayerInfantry"), Health("EnemyInfantry")));
		t.Bullets[0].FireBullet(Aim("EnemyInfantry"), 1000, 100, "Enemy");
		host.Run("wait 1");
		// The 1000 hit kills and is taken in full, 1030 in total, and further hits on the dead
		// unit change nothing.
		Assert.True(Obj("EnemyInfantry").GetComponent<HealthController>().IsDead);
		Assert.Equal(e - 1030, Health("EnemyInfantry"));
		Obj("EnemyInfantry").GetComponent<HealthController>().getHitWithDamage(10);
		Assert.Equal(e - 1030, Health("EnemyInfantry"));
	}

	[Fact]
	public void BombsAndCannonProjectilesHitTheAimedSideOnceAndIgnoreTheirOwn()
	{
		using TestHost host = Battle(1);
		Only("PlayerInfantry", "EnemyInfantry", "EnemyGrenadier", "PlayerRobot");
		float p = Health("PlayerInfantry"), e = Health("EnemyInfantry"), g = Health("EnemyGrenadier");
		// ReleaseBomb with 10 takes 30 off the player's infantry and nothing off the grenadier
		// that dropped it.
		Obj("EnemyGrenadier").GetComponentInChildren<CarpetBombingController>().ReleaseBomb(Obj("PlayerInfantry").GetComponent<TroopController>().TargetPoint, 10);
		host.Run("wait 3.5");
		Assert.Equal((p - 30, g), (Health("PlayerInfantry"), Health("EnemyGrenadier")));
		LaserController1 laser = Obj("PlayerRobot").GetComponentInChildren<LaserController1>();
		// The laser aimed at the player's own infantry with the Enemy tag does no damage and
		// leaves no projectile.
		laser.FireBullet(Aim("PlayerInfantry"), 0, 100, "Enemy");
		host.Run("wait 1.5");
		Assert.DoesNotContain(Engine.SceneObjects, o => o.activeInHierarchy && o.GetComponent<CannonProjectile>());
		laser.FireBullet(Aim("EnemyInfantry"), 0, 100, "Enemy");
		host.Run("wait 1");
		// Only the enemy-aimed laser shot landed, taking 40, and its projectile is gone
		// afterwards.
		Assert.Equal((p - 30, e - 40), (Health("PlayerInfantry"), Health("EnemyInfantry")));
		Assert.DoesNotContain(Engine.SceneObjects, o => o.activeInHierarchy && o.GetComponent<CannonProjectile>());
	}

	[Fact]
	public void AnEmptyClipReloadsOverTheAttackRateFillingTheBar()
	{
		using TestHost host = Battle(3);
		// No units remain, so the whole clip is fired into the empty scene.
		Only();
		BaseCannonFire t = Turret;
		// Holding Space for 8 s empties the 10-round clip; the reload panel stays hidden until
		// fire is pressed again on empty.
		Assert.Contains("HUD/AmmoTxt: 0/10", host.Run("key Space", "wait 8", "show"));
		Assert.False(t.Reloading.activeSelf);
		host.Run("key Space", "wait 0.2");
		Assert.True(t.Reloading.activeSelf);
		// While reloading, the ammo icon is dimmed to alpha 0.35.
		Assert.Equal(0.35f, t.AmmoImg.color.a, 3);
		host.Run("wait 2");
		Assert.InRange(t.ReloadingProgressBar.fillAmount, 0.3f, 0.7f);
		// The ammo bar follows fill × clip size; for example, a fill of 0.5 shows 5 of 10.
		Assert.Equal(t.ReloadingProgressBar.fillAmount * 10, t.AmmoBar.value, 3);
		Assert.True(t.Reloading.activeSelf);
		float filled = t.Ammo;
		// Pressing fire during the reload does not stop it: ammo keeps rising.
		host.Run("key Space", "wait 0.1");
		Assert.True(t.Ammo > filled);
		// After 3 s more the clip is full, the panel is hidden and the icon is white again.
		Assert.Contains("HUD/AmmoTxt: 10/10", host.Run("wait 3", "show"));
		Assert.False(t.Reloading.activeSelf);
		Assert.Equal(Color.white, t.AmmoImg.color);
		Assert.Equal(10f, t.AmmoBar.value);
	}

	[Fact]
	public void LaserControllerTakesItsBulletTypesTrailWhenEnabled()
	{
		using TestHost host = Battle(1);
		Only();
		LaserController1 laser = Turret.Bullets[0];
		laser.bullet_type = GameConstants.BULLETS_TYPE.Bullet_5;
		// The object is switched off and on after setting bullet_type, so the new type's trail is
		// applied when it is enabled.
		laser.gameObject.SetActive(false);
		laser.gameObject.SetActive(true);
		laser.FireBullet(new Vector3(0, 0, 40), 10, 100, "Enemy");
		TrailRenderer trail = Engine.SceneObjects.Single(g => g.activeInHierarchy && g.GetComponent<Bullet>()).GetComponent<TrailRenderer>();
		Assert.Equal((0.2f, 1.3f, 0.5f), (trail.time, trail.startWidth, trail.endWidth));
	}
}
