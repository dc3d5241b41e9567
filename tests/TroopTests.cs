/*
 * Exercises battle units in the first environment's battle, with Random seeded to 8. Helpers find
 * scene objects by name, read health from TroopController.info, hide unwanted units and step the
 * engine for a span of game time while sampling state after each frame. The tests cover start
 * stats from the upgrade tables, targeting, melee range and timing, the robot's jump and shots,
 * splash damage by side, hits, death and pooling, and what happens when one side has no units
 * left.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TroopTests
{
	static TestHost Battle(string prefs = null)
	{
		TestHost host = new TestHost(prefs);
		Random.InitState(8);
		host.Run("tap MainMenu OnPlayPressed", "tap EpisodeMenu OnEnvironmentSelected 0", "wait 0.2");
		return host;
	}

	/// <summary>
	/// First scene object with that exact name; it throws when there is none, so a missing unit
	/// fails the test.
	/// </summary>
	static GameObject Obj(string n) => Engine.SceneObjects.First(g => g.name == n);
	static T Get<T>(string n) => Obj(n).GetComponent<T>();
	static TroopAIController AI(string n) => Get<TroopAIController>(n);
	static TroopAIController[] AIs => Object.FindObjectsOfType<TroopAIController>();
	static float Health(string n) => Get<TroopController>(n).info.current_health;
	static float Dist(Component a, Component b) => Vector3.Distance(a.transform.position, b.transform.position);
	/// <summary>
	/// 9999 is above the health of every unit used here, so a single hit kills.
	/// </summary>
	static void Kill(string n) => Get<HealthController>(n).getHitWithDamage(9999);

	// Leaves only these units in the battle; the others are put away.
	static void Only(params string[] keep)
	{
		// Units not listed are hidden; kept units keep their AI running.
		foreach (TroopAIController ai in AIs)
			if (!keep.Contains(ai.name)) ai.gameObject.SetActive(false);
	}

	static void Run(float seconds, System.Action each)
	{
		// Steps until game time passes the end, calling each after every frame. At 1/30 s per
		// step, 40 s is about 1200 frames.
		for (float end = Time.time + seconds; Time.time < end;) { Engine.Step(); each(); }
	}

	[Fact]
	public void StartGivesEachUnitItsTableStatsBySideAndEnablesItsAI()
	{
		using TestHost host = Battle("{\"ints\":{},\"floats\":{},\"strings\":{\"PlayerData\":\"{\\\"TroopUpgradeLevels\\\":{\\\"4\\\":3}}\"}}");
		string show = host.Run("show");
		Assert.Contains("unit PlayerInfantry [Player] pos (0, 0, 0) health 205", show);
		Assert.Contains("unit EnemyInfantry [Enemy] pos (0, 0, 40) health 160", show);
		TroopInfo p = Get<TroopController>("PlayerInfantry").info, e = Get<TroopController>("EnemyInfantry").info;
		Assert.Equal(GameConstants.UpgradeData.C1T4_attack_upgrade_values[2], p.attack_damage);
		Assert.Equal(GameConstants.UpgradeData.C1T4_attackrate_upgrade_values[0], e.attack_rate);
		Assert.True(p.is_player && !e.is_player);
		// Shadow colour marks the side: green for the player's commando, red for the enemy's.
		Color mine = Get<CommandoController>("PlayerCommando").ShadowRenderer.material.color, theirs = Get<CommandoController>("EnemyCommando").ShadowRenderer.material.color;
		Assert.True(mine.g == 1 && mine.r == 0 && theirs.r == 1 && theirs.g == 0);
		// Each rider under PlayerBear has its own SoldierController with 200 health.
		Assert.All(Obj("PlayerBear").GetComponentsInChildren<SoldierController>(), r => Assert.Equal(200, r.info.current_health));
		Assert.All(AIs, ai => Assert.True(ai.AIActivated && ai.info == ai.troop.info && ai.info.attack_rate > 0));
	}

	[Fact]
	public void InBattleEveryKindAttacksBothSidesCloseInLoseHealthAndTheDeadAreGone()
	{
		using TestHost host = Battle();
		// Start z is stored per unit to detect advancing: player units count once they gain more
		// than 3 in z, enemies once they lose more than 3.
		Dictionary<string, float> startZ = AIs.ToDictionary(a => a.name, a => a.transform.position.z), died = new Dictionary<string, float>();
		HashSet<string> attacks = new HashSet<string>(), hurt = new HashSet<string>(), closer = new HashSet<string>();
		Run(40, () =>
		{
			// Shots are credited to their source: bullets and grenades by the firing unit's name,
			// rockets with a "Rocket" suffix, and lasers only by the tag they aim at.
			foreach (Bullet b in Object.FindObjectsOfType<Bullet>()) attacks.Add(b.source.name);
			foreach (Rocket r in Object.FindObjectsOfType<Rocket>()) attacks.Add(r.source.name + "Rocket");
			foreach (CannonProjectile l in Object.FindObjectsOfType<CannonProjectile>()) attacks.Add("LaserAt" + l.TargetTag);
			foreach (ProjectileDamage g in Object.FindObjectsOfType<ProjectileDamage>()) attacks.Add(g.source.parent.name);
			foreach (TroopAIController ai in AIs)
			{
				// Bears and Tarzan units are credited through IsAttacking rather than a
				// projectile.
				if ((ai is BearAIController || ai is TarzanAIController) && ai.weaponSystem.IsAttacking) attacks.Add(ai.name);
				if (ai.info.current_health < ai.info.max_health) hurt.Add(ai.tag);
				if (ai.CompareTag("Player") ? ai.transform.position.z > startZ[ai.name] + 3 : ai.transform.position.z < startZ[ai.name] - 3) closer.Add(ai.tag);
				// TryAdd keeps the first time each unit is seen dead.
				if (ai.troop.health.IsDead) died.TryAdd(ai.name, Time.time);
			}
		});
		foreach (string kind in new[] { "Infantry", "Commando", "Grenadier", "Bear", "PlayerRobotRocket", "EnemyRobotRocket", "LaserAtPlayer", "LaserAtEnemy", "Special" })
			Assert.True(attacks.Any(a => a.Contains(kind)), kind + " in " + string.Join(",", attacks));
		// Both tags must appear, so each side takes damage and each side advances.
		Assert.Equal(2, hurt.Count);
		Assert.Equal(2, closer.Count);
		Assert.Contains(died.Keys, n => n.StartsWith("Player"));
		Assert.Contains(died.Keys, n => n.StartsWith("Enemy"));
		string show = host.Run("show");
		// Units dead for more than 5.5 s must be gone from the unit list.
		foreach (var d in died.Where(d => d.Value < Time.time - 5.5f))
			Assert.DoesNotContain("unit " + d.Key + " ", show);
	}

	[Fact]
	public void EachUnitTurnsUprightToTheNearestLivingEnemyAndRetargetsWhenItDies()
	{
		using TestHost host = Battle();
		TroopAIController[] ais = AIs;
		// Nearest living unit of the other tag, by straight-line distance.
		TroopController Nearest(TroopAIController ai) => ais.Where(o => !o.CompareTag(ai.tag) && !o.troop.health.IsDead).OrderBy(o => Dist(o, ai)).First().troop;
		Assert.All(ais, ai => Assert.Same(Nearest(ai), ai.GetTarget()));
		Transform me = Obj("PlayerInfantry").transform, it = Obj("EnemyInfantry").transform;
		// Lifting the enemy 5 units checks that the turn stays upright: up stays world up and
		// forward follows the flattened direction.
		it.position += Vector3.up * 5;
		Engine.Step();
		Vector3 to = it.position - me.position;
		to.y = 0;
		Assert.True(Vector3.Angle(me.up, Vector3.up) < 0.01f && Vector3.Angle(me.forward, to) < 1);
		// After the kill no unit keeps the dead enemy as target, and the player's infantry moves
		// on to the new nearest.
		Kill("EnemyInfantry");
		Engine.Step();
		Assert.All(ais, ai => Assert.NotSame(it.GetComponent<TroopController>(), ai.GetTarget()));
		Assert.Same(Nearest(AI("PlayerInfantry")), AI("PlayerInfantry").GetTarget());
	}

	[Fact]
	public void MeleeUnitsWalkToLimitDistanseThenSwingAtTheirAttackRate()
	{
		using TestHost host = Battle();
		// Only bears and specials remain, moved apart so that each must walk before it is in melee
		// reach.
		Only("PlayerBear", "EnemyBear", "PlayerSpecial", "EnemySpecial");
		Obj("EnemyBear").transform.position = new Vector3(6, 0, 20);
		Obj("PlayerSpecial").transform.position = new Vector3(40, 0, 0);
		Obj("EnemySpecial").transform.position = new Vector3(40, 0, 20);
		TroopAIController[] ais = AIs;
		// 5000 health keeps them alive long enough for at least two swings each.
		foreach (TroopAIController ai in ais) ai.info.current_health = 5000;
		Dictionary<TroopAIController, List<float>> swings = ais.ToDictionary(a => a, a => new List<float>());
		HashSet<TroopAIController> walked = new HashSet<TroopAIController>(), attacking = new HashSet<TroopAIController>();
		Run(20, () =>
		{
			foreach (TroopAIController ai in ais.Where(a => !a.troop.health.IsDead))
			{
				if (ai.troop.IsMoving) walked.Add(ai);
				// Add returns true only when an attack starts, so each swing is recorded once. At
				// that moment the unit must stand still between 0.5 and LimitDistanse from its
				// target.
				if (ai.weaponSystem.IsAttacking && attacking.Add(ai))
				{
					swings[ai].Add(Time.time);
					Assert.False(ai.troop.IsMoving);
					Assert.InRange(Dist(ai, ai.GetTarget()), 0.5f, ai.LimitDistanse);
				}
				else if (!ai.weaponSystem.IsAttacking) attacking.Remove(ai);
			}
		});
		Assert.Equal(4, walked.Count);
		Assert.All(ais, a => Assert.True(a.info.current_health < 5000));
		foreach (var s in swings)
		{
			Assert.True(s.Value.Count >= 2, s.Key.name);
			// Swing starts must be at least attack_rate apart, less 0.05 s of slack for frame
			// timing.
			for (int i = 1; i < s.Value.Count; i++)
				Assert.True(s.Value[i] - s.Value[i - 1] >= s.Key.info.attack_rate - 0.05f, s.Key.name);
		}
	}

	[Fact]
	public void RobotJumpsOnceWhenCloseAndFiresRocketsAndLasersRunningAndInRange()
	{
		using TestHost host = Battle();
		Only("PlayerRobot", "EnemyInfantry");
		// The enemy stands off to one side far ahead with 9999 health, so the robot keeps one
		// target for all 15 s while it closes in.
		Obj("EnemyInfantry").transform.position = new Vector3(-12, 0, 45);
		TroopAIController robot = AI("PlayerRobot");
		Get<TroopController>("EnemyInfantry").info.current_health = 9999;
		int air = 0;
		HashSet<Object> seen = new HashSet<Object>();
		HashSet<string> fired = new HashSet<string>();
		Run(15, () =>
		{
			// Counts frames with the robot above ground; 20–24 frames is about 0.67–0.8 s at the
			// default step.
			if (robot.transform.position.y > 0) air++;
			// Each new shot is labelled with its type and whether the robot was moving, so both
			// weapons must fire both while walking and while standing.
			foreach (Component shot in Object.FindObjectsOfType<Rocket>().Cast<Component>().Concat(Object.FindObjectsOfType<CannonProjectile>()))
				if (seen.Add(shot)) fired.Add(shot.GetType().Name + robot.troop.IsMoving);
			// Destroyed or deactivated shots are dropped, so a pooled object fired again counts as
			// new.
			seen.RemoveWhere(s => !s || !((Component)s).gameObject.activeInHierarchy);
		});
		Assert.InRange(air, 20, 24);
		Assert.Equal(new[] { "CannonProjectileFalse", "CannonProjectileTrue", "RocketFalse", "RocketTrue" }, fired.OrderBy(f => f));
	}

	[Fact]
	public void GrenadesAndTheEarthquakeHurtOnlyTheOtherSide()
	{
		using TestHost host = Battle();
		// AI is off so that only the direct calls below deal damage.
		foreach (TroopAIController ai in AIs) ai.DisableAI();
		// Both infantry share one spot, so any splash there covers both sides.
		Obj("EnemyInfantry").transform.position = Obj("PlayerInfantry").transform.position = new Vector3(0, 0, 14);
		Get<TroopController>("EnemyInfantry").info.current_health = 9999;
		AI("PlayerGrenadier").SetTarget(Get<TroopController>("EnemyInfantry"));
		Get<CommandoController>("PlayerGrenadier").OnShootGun();
		host.Run("wait 3");
		// The throw makes three hits of attack_damage on the enemy and none on the friend standing
		// at the same spot.
		Assert.Equal(9999 - 3 * Get<TroopController>("PlayerGrenadier").info.attack_damage, Health("EnemyInfantry"));
		Assert.Equal(Get<TroopController>("PlayerInfantry").info.max_health, Health("PlayerInfantry"));

		Obj("EnemyCommando").transform.position = new Vector3(5, 0, 14);
		Obj("EnemyGrenadier").transform.position = new Vector3(10, 0, 14);
		// The special stands 3 units from both infantry. Its earthquake takes attack_damage once
		// from each enemy in reach, none from the friend, and none from the grenadier at x = 10.
		Obj("PlayerSpecial").transform.position = new Vector3(0, 0, 11);
		string[] units = { "EnemyInfantry", "EnemyCommando", "PlayerInfantry", "EnemyGrenadier" };
		float[] before = units.Select(Health).ToArray();
		AI("PlayerSpecial").SetTarget(Get<TroopController>("EnemyInfantry"));
		Get<SpecialController>("PlayerSpecial").StartFiringSpecial();
		host.Run("wait 0.1");
		float quake = Get<TroopController>("PlayerSpecial").info.attack_damage;
		Assert.Equal(new[] { before[0] - quake, before[1] - quake, before[2], before[3] }, units.Select(Health));
	}

	[Fact]
	public void AHitLowersHealthAndTheRobotReacts()
	{
		using TestHost host = Battle();
		Only("PlayerRobot", "EnemyInfantry");
		foreach (TroopAIController ai in AIs) ai.DisableAI();
		Obj("PlayerRobot").transform.position = new Vector3(0, 0, 30);
		// The robot is placed 30 ahead and the shooter turned toward it, so the rifle shot fired
		// by hand with AI off can hit.
		Obj("EnemyInfantry").transform.LookAt(Obj("PlayerRobot").transform);
		AI("EnemyInfantry").SetTarget(Get<TroopController>("PlayerRobot"));
		((InfantaryAIController)AI("EnemyInfantry")).ShootRifle();
		host.Run("wait 1");
		// The robot starts at 200, so one shot takes exactly one attack_damage and its animator
		// shows HitImpact.
		Assert.Equal(200 - Get<TroopController>("EnemyInfantry").info.attack_damage, Health("PlayerRobot"));
		Assert.Contains("HitImpact=True", host.Run("show PlayerRobot"));
	}

	[Fact]
	public void AtNoHealthAUnitDiesBlackenedWithItsRidersAndGoesBackToThePool()
	{
		using TestHost host = Battle();
		// 199 leaves the bear alive; the next single point kills it.
		host.Run("wait 1", "tap PlayerBear getHitWithDamage 199", "tap EnemyCommando getHitWithDamage 9999", "tap EnemyRobot getHitWithDamage 9999", "wait 0.1");
		Assert.False(Get<HealthController>("PlayerBear").IsDead);
		host.Run("tap PlayerBear getHitWithDamage 1", "wait 0.1");
		foreach (string n in new[] { "PlayerBear", "EnemyCommando", "EnemyRobot" })
		{
			Assert.Contains("Death=True", host.Run("show " + n));
			Assert.False(Get<Collider>(n).enabled || AI(n).AIActivated);
			// A dead unit's model is turned black; it is white again once the pooled object is
			// reactivated.
			Assert.Equal(Color.black, Obj(n).transform.Find("Model").GetComponent<Renderer>().material.color);
			Assert.All(AIs.Where(a => !a.troop.health.IsDead), ai => Assert.NotSame(Get<TroopController>(n), ai.GetTarget()));
		}
		// The bear's two riders play the death animation with it and are put away with it.
		GameObject[] riders = Engine.SceneObjects.Where(g => g.name.StartsWith("Rider") && g.CompareTag("Player")).ToArray();
		Assert.True(riders.Length == 2 && riders.All(r => r.GetComponent<Animator>().GetBool("Death")));
		// EnemyCommando is still listed 3.6 s after dying and gone by 5.1 s.
		string show = host.Run("wait 3.5", "show");
		Assert.Contains("unit EnemyCommando ", show);
		show = host.Run("wait 1.5", "show");
		Assert.DoesNotContain("unit EnemyCommando ", show);
		Assert.DoesNotContain("unit PlayerBear ", show);
		Assert.DoesNotContain(riders, r => r.activeInHierarchy);
		Obj("EnemyRobot").SetActive(true);
		Assert.Equal(Color.white, Obj("EnemyRobot").transform.Find("Model").GetComponent<Renderer>().material.color);
	}

	[Fact]
	public void APooledLaserShotThatHitsNothingGoesBackToThePoolAfterItsTimeOutEachTime()
	{
		using TestHost host = Battle();
		// The name of the robot laser's prefab is the pool key.
		string laser = Obj("PlayerRobot").GetComponentInChildren<LaserController1>().BulletPrefab[0].name;
		Only();
		GameObject first = null;
		for (int i = 0; i < 2; i++)
		{
			GameObject shot = PoolingSystem.Instance.InstantiateAPS(laser, new Vector3(0, 50, -100), Quaternion.identity);
			// The second InstantiateAPS returns the same object, which shows the first shot went
			// back to the pool.
			Assert.Same(first ??= shot, shot);
			// Fired high and away from every unit, the shot stays active until between 4.9 s and
			// 5.1 s.
			host.Run("wait 4.9");
			Assert.True(shot.activeSelf);
			host.Run("wait 0.2");
			Assert.False(shot.activeSelf);
		}
	}

	[Fact]
	public void WhenNoEnemyIsLeftTheRobotDancesAndTheOthersHoldStill()
	{
		using TestHost host = Battle();
		// All player units but the special die. The enemies keep their AI on, and their robot does
		// not dance yet.
		host.Run("wait 4", "tap PlayerInfantry getHitWithDamage 9999", "tap PlayerCommando getHitWithDamage 9999", "tap PlayerGrenadier getHitWithDamage 9999",
			"tap PlayerBear getHitWithDamage 9999", "tap PlayerRobot getHitWithDamage 9999", "wait 1");
		Assert.True(AIs.Where(a => a.CompareTag("Enemy")).All(a => a.AIActivated));
		Assert.DoesNotContain("Dance", host.Run("show EnemyRobot"));
		host.Run("tap PlayerSpecial getHitWithDamage 9999", "wait 0.5");
		TroopAIController[] winners = AIs.Where(a => a.CompareTag("Enemy")).ToArray();
		// Positions are taken after the last player unit dies and must be unchanged 2 s later.
		Vector3[] at = winners.Select(a => a.transform.position).ToArray();
		Assert.Contains("Dance=True", host.Run("wait 2", "show EnemyRobot"));
		Assert.All(winners, a => Assert.False(a.AIActivated || a.troop.IsMoving));
		Assert.Equal(at, winners.Select(a => a.transform.position));
	}
}
