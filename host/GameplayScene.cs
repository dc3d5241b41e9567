/*
 * Builds the battle scene in code: the camera rig, the ground, the shot prefabs, the turret with
 * its HUD, thirteen units and the scene's support objects. Build is the single entry point. It
 * calls Turret and one helper for each unit kind, and each of those goes through Unit, which
 * places the unit by side and attaches the parts every troop shares. Prefabs come from Asset and
 * stay out of the roots list. Every scene object made through Root is collected in that list and
 * switched on only at the end of Build, after all references are assigned.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static SceneBuilder;

// The Gameplay scene, as its scene file would hold it: the camera and its environment positions,
// the ground, the player's turret with its three guns and HUD, the pool and the shot prefabs,
// units of every kind on both sides (players at z 0 walking to +z, enemies at z 40 walking to -z,
// the enemy infantry of the middle lane under the screen centre), the troop spawner, the sound
// manager and the effect/HUD scripts. Art and sound are blank placeholders.
public static class GameplayScene
{
	/// <summary>
	/// Unit compares a side only against Player, so any other tag gets the enemy's spawn line and
	/// facing.
	/// </summary>
	const string Player = GameConstants.TAGS.PLAYER, Enemy = GameConstants.TAGS.ENEMY;
	/// <summary>
	/// CrosshairPoint is where the default camera looks: on the enemy spawn line at z 40, one unit
	/// above the ground, over the middle lane.
	/// </summary>
	static readonly Vector3 CameraPos = new Vector3(0, 10, -32), CrosshairPoint = new Vector3(0, 1, 40);

	public static void Build()
	{
		// Collects every root made through Root so that all of them can be activated together once
		// wiring is done; prefabs made by Asset never enter this list.
		List<GameObject> roots = new List<GameObject>();

		GameObject cam = Root("Main Camera", roots);
		cam.tag = GameConstants.TAGS.MAIN_CAMERA;
		Camera camera = cam.AddComponent<Camera>();
		EnvironmentController env = cam.AddComponent<EnvironmentController>();
		env.MainCamera = cam;
		// Four slots, filled by the loop below; the loop index is also cast to EnvironmentType to
		// name each child.
		env.CameraPositions = new Transform[4];
		GameObject environments = Root("Environments", roots);
		// Worked example: view = (0, 1, 40) - (0, 10, -32) = (0, -9, 72), with a length of about
		// 72.56. Each step back therefore moves the camera about 0.12 up and 0.99 back, so
		// position 3 sits near (0, 10.37, -34.98).
		Vector3 view = CrosshairPoint - CameraPos;
		for (int i = 0; i < 4; i++)
		{
			// Each environment's camera spot lies on the same line of sight, a little further back.
			Transform p = Obj("CameraPosition_" + (GameConstants.EnvironmentType)i, environments.transform).transform;
			p.position = CameraPos - view.normalized * i;
			// Every position shares the same rotation along view, so switching environments
			// changes only the distance to the crosshair, not the aim.
			p.rotation = Quaternion.LookRotation(view);
			env.CameraPositions[i] = p;
		}

		GameObject ground = Root("Ground", roots);
		ground.tag = GameConstants.TAGS.TAG_GROUND;
		BoxCollider groundBox = ground.AddComponent<BoxCollider>();
		// A centre y of -0.5 with height 1 puts the top face at y 0, where units stand. The 300 by
		// 300 footprint centred at z 20 spans x -150..150 and z -130..170, which covers both spawn
		// lines.
		groundBox.center = new Vector3(0, -0.5f, 20);
		groundBox.size = new Vector3(300, 1, 300);

		// Shot prefabs (assets): the pooled bullet, the rocket, the bolt and its strike, the bomb,
		// and the robots' pooled laser shots (one for each side).
		GameObject bullet = Asset("Bullet");
		// Gravity is off, so the ConstantForce alone drives the bullet. That ConstantForce, not
		// the GameObject, is what the turret gun and every rifle emitter receive as their bullet
		// prefab.
		bullet.AddComponent<Rigidbody>().useGravity = false;
		ConstantForce bulletForce = bullet.AddComponent<ConstantForce>();
		// A 0.2 trigger sphere lets shots report overlaps instead of pushing against what they
		// hit.
		Trigger(bullet, 0.2f);
		bullet.AddComponent<TrailRenderer>();
		bullet.AddComponent<Bullet>();

		GameObject rocket = Asset("Rocket");
		rocket.AddComponent<Rigidbody>().useGravity = false;
		Trigger(rocket, 0.3f);
		rocket.AddComponent<MeshRenderer>();
		rocket.AddComponent<Rocket>();

		// The bolt ball and the bomb are ballistic shots without a Rigidbody. The strike is a bare
		// renderer handed to the bolt emitter's lightning maker.
		GameObject ball = Ballistic<MagicBallDamage>("LightningBall");
		GameObject strike = Asset("LightningStrike");
		strike.AddComponent<MeshRenderer>();
		GameObject bomb = Ballistic<ProjectileDamage>("Bomb");

		// There is one laser per target side: the one that targets Enemy goes to the player robot,
		// and the one that targets Player goes to the enemy robot.
		GameObject laserToEnemy = RoboLaser("RoboLaserToEnemy", Enemy), laserToPlayer = RoboLaser("RoboLaserToPlayer", Player);

		GameObject pool = Root("PoolingSystem", roots);
		// Only the bullet and the two robot lasers are pooled; rockets, bolt balls and bombs are
		// referenced directly by their emitters.
		pool.AddComponent<PoolingSystem>().Prefabs = new[] { bullet, laserToEnemy, laserToPlayer };

		// Built after the prefabs because the turret keeps the bullet force and the rocket, ball
		// and strike prefabs.
		Turret(camera, bulletForce, rocket, ball, strike, roots);

		// Lanes: x -12 .. 12; the middle lane's units face each other under the crosshair.
		Infantry("PlayerInfantry", Player, 0, 4, bulletForce, roots);
		// Same x and type as the player infantry, so this pair meets head-on in the middle lane;
		// the category number is fixed inside Infantry.
		Infantry("EnemyInfantry", Enemy, 0, 4, bulletForce, roots);
		Infantry("EnemyInfantry2", Enemy, 14, 1, bulletForce, roots);
		Commando("PlayerCommando", Player, -6, 1, bulletForce, bomb, roots);
		Commando("EnemyCommando", Enemy, 6, 1, bulletForce, bomb, roots);
		Commando("PlayerGrenadier", Player, 14, 2, bulletForce, bomb, roots);
		Commando("EnemyGrenadier", Enemy, -6, 2, bulletForce, bomb, roots);
		Bear("PlayerBear", Player, 6, 1, roots);
		Bear("EnemyBear", Enemy, -12, 2, roots);
		Robot("PlayerRobot", Player, -12, 1, bulletForce, rocket, laserToEnemy, roots);
		Robot("EnemyRobot", Enemy, 12, 3, bulletForce, rocket, laserToPlayer, roots);
		Special("PlayerSpecial", Player, 12, 1, roots);
		Special("EnemySpecial", Enemy, -18, 1, roots);

		Root("TroopSpawner", roots).AddComponent<TroopSpawner>();
		AddSoundManager(Root("SoundManager", roots));

		GameObject fps = Root("FPS", roots);
		fps.AddComponent<FPSScript>().textStyle = new GUIStyle();
		GameObject device = Root("DeviceInfo", roots);
		device.AddComponent<GUIText>();
		device.AddComponent<DeviceInfo>();
		GameObject bar = Root("BattleProgressBar", roots);
		FillerBar filler = bar.AddComponent<FillerBar>();
		// The bar starts full: its max is 100 and its text reads 100%.
		filler.max = 100;
		filler.valueText = Obj("Percent", bar.transform).AddComponent<TextMesh>();
		filler.valueText.text = "100%";

		// Activated last, after every reference field is set, so each component starts with its
		// wiring already in place.
		foreach (GameObject root in roots)
			root.SetActive(true);
	}

	// The player's turret: three guns, each with its five level models, emitter and muzzle flash;
	// only gun 1 and the level-1 models are shown until the battle sets the selected gun.
	static void Turret(Camera camera, ConstantForce bullet, GameObject rocket, GameObject ball, GameObject strike, List<GameObject> roots)
	{
		// The turret sits at (0, 5, -26), six units ahead of and five units below the default
		// camera.
		GameObject go = Root("Turret", roots);
		go.tag = Player;
		go.transform.position = new Vector3(0, 5, -26);
		go.AddComponent<AudioSource>();
		BaseCannonFire turret = go.AddComponent<BaseCannonFire>();
		turret.anim = go.AddComponent<Animator>();
		turret.TargetPoint = Obj("TargetPoint", go.transform).transform;
		turret.Camera = camera;
		turret.GunModels = new GameObject[3];
		turret.Gun1ModelLvls = new GameObject[5];
		turret.Gun2ModelLvls = new GameObject[5];
		turret.Gun3ModelLvls = new GameObject[5];
		turret.MachineGun = new GameObject[4];
		// A jagged view over the three level arrays lets one nested loop fill them. Writing into
		// levels[g][l] fills the turret's own arrays because they are the same array objects.
		GameObject[][] levels = { turret.Gun1ModelLvls, turret.Gun2ModelLvls, turret.Gun3ModelLvls };
		GameObject[] muzzles = new GameObject[3];
		for (int g = 0; g < 3; g++)
		{
			// Only gun 1 starts active; the same flag on the levels below leaves only level 1 of
			// each gun on.
			GameObject gun = turret.GunModels[g] = Obj("Gun" + (g + 1), go.transform, g == 0);
			for (int l = 0; l < 5; l++)
			{
				levels[g][l] = Obj("Gun" + (g + 1) + "Level" + (l + 1), gun.transform, l == 0);
				levels[g][l].AddComponent<MeshRenderer>();
				// Only gun 1's first four level models get a Barrel, which fills the four
				// MachineGun slots; level 5 has none.
				if (g == 0 && l < 4)
					turret.MachineGun[l] = Obj("Barrel", levels[g][l].transform);
			}
			muzzles[g] = Obj("MuzzleFlash", gun.transform, false);
			// Each muzzle flash starts hidden and sits half a unit in front of its emitter, which
			// is at z 2.
			muzzles[g].transform.localPosition = new Vector3(0, 0.5f, 2.5f);
		}
		// Muzzle order follows gun order: gun 1 is the machine gun, gun 2 the rocket launcher and
		// gun 3 the bolt gun.
		turret.MuzzleEffectGun = muzzles[0];
		turret.MuzzleEffectRocket = muzzles[1];
		turret.MuzzleEffectBoltGun = muzzles[2];
		// Each emitter is wrapped in a one-element array. Gun 1 fires the pooled bullet force, gun
		// 2 the rocket prefab and gun 3 the bolt ball.
		LaserController1 laser = Emitter<LaserController1>("Gun1Emitter", turret.GunModels[0].transform, new Vector3(0, 0.5f, 2));
		laser.BulletPrefab = new[] { bullet };
		laser.bullet_type = GameConstants.BULLETS_TYPE.Bullet_1;
		turret.Bullets = new[] { laser };
		BaseCannonController launcher = Emitter<BaseCannonController>("Gun2Emitter", turret.GunModels[1].transform, new Vector3(0, 0.5f, 2));
		launcher.Rocket = new[] { rocket };
		launcher.rocket_type = GameConstants.ROCKET_TYPE.Rocket_1;
		turret.Projectile = new[] { launcher };
		LightningBoltController bolt = Emitter<LightningBoltController>("Gun3Emitter", turret.GunModels[2].transform, new Vector3(0, 0.5f, 2));
		bolt.Arrows = new[] { ball };
		bolt.firingAngle = 15;
		bolt.gravity = 20;
		// The lightning maker sits on the same object as the bolt emitter and gets the strike
		// prefab.
		bolt.gameObject.AddComponent<GreatZeuslightingmaker>().Lightning = strike;
		turret.ProjectileArrow = new[] { bolt };
		// Each set holds three placeholder sprites, for example FireIcon1 to FireIcon3.
		turret.FireIcons = Sprites("FireIcon");
		turret.AmmoIcons = Sprites("AmmoIcon");
		turret.AimIcons = Sprites("AimIcon");

		// The HUD canvas.
		GameObject hud = Root("HUD", roots);
		turret.aim = Obj("Aim", hud.transform);
		turret.aim.AddComponent<Image>();
		turret.AmmoImg = Obj("AmmoImg", hud.transform).AddComponent<Image>();
		turret.AmmoBar = Obj("AmmoBar", hud.transform).AddComponent<Slider>();
		turret.AmmoTxt = Obj("AmmoTxt", hud.transform).AddComponent<Text>();
		// FireImg sits one level deeper than the other HUD parts, under FireButton.
		turret.FireImg = Obj("FireImg", Obj("FireButton", hud.transform).transform).AddComponent<Image>();
		turret.ReloadingProgressBar = Obj("ReloadingProgressBar", hud.transform).AddComponent<Image>();
		// Hidden at start; its child label carries the RELOADING text.
		turret.Reloading = Obj("Reloading", hud.transform, false);
		Obj("Text", turret.Reloading.transform).AddComponent<Text>().text = "RELOADING";
	}

	// A unit root (inactive until the scene is wired): its side's tag and facing, controller, AI,
	// health, solid collider, Rigidbody without gravity, Animator, AudioSource, TargetPoint,
	// weapon system, body renderer, and the catalogue entry it is.
	static GameObject Unit<TC, TAI>(string name, string side, float x, int category, int type, List<GameObject> roots, out TC troop, out Animator animator)
		where TC : TroopController where TAI : TroopAIController
	{
		// Places the unit by side. Players stand at z 0 facing +z (yaw 0), and any other tag
		// stands at z 40 facing -z (yaw 180), at height 0 on the ground's top face.
		GameObject go = Root(name, roots);
		go.tag = side;
		go.transform.position = new Vector3(x, 0, side == Player ? 0 : 40);
		go.transform.rotation = Quaternion.Euler(0, side == Player ? 0 : 180, 0);
		go.AddComponent<AudioSource>();
		animator = go.AddComponent<Animator>();
		BoxCollider box = go.AddComponent<BoxCollider>();
		// The box spans y 0 to 2, so it rests on the ground; the TargetPoint below sits at its
		// middle height of 1.
		box.center = new Vector3(0, 1, 0);
		box.size = new Vector3(1, 2, 1);
		// With gravity off, units keep their y of 0 instead of falling.
		go.AddComponent<Rigidbody>().useGravity = false;
		go.AddComponent<HealthController>();
		troop = go.AddComponent<TC>();
		// The category number becomes the catalogue category: callers pass 1 for infantry, 2 for
		// commando, 3 for bear, 4 for robot and 5 for the special hero.
		troop.info = new TroopInfo { category_type = (GameConstants.TroopCategoryType)category, troop_type = type };
		troop.TargetPoint = Obj("TargetPoint", go.transform).transform;
		troop.TargetPoint.localPosition = new Vector3(0, 1, 0);
		go.AddComponent<TAI>();
		go.AddComponent<WeaponSystem>();
		// Commando and Robot later fetch this child with transform.Find("Model"). If the name
		// changes, Find returns null and reading its gameObject throws.
		Obj("Model", go.transform).AddComponent<MeshRenderer>().material = new Material("Body");
		return go;
	}

	/// <summary>
	/// Adds a child Shadow renderer with its own Shadow material and returns it for the unit's
	/// ShadowRenderer field.
	/// </summary>
	static Renderer Shadow(GameObject unit)
	{
		MeshRenderer shadow = Obj("Shadow", unit.transform).AddComponent<MeshRenderer>();
		shadow.material = new Material("Shadow");
		return shadow;
	}

	/// <summary>
	/// Returns a new black material on every call, so each unit gets its own damage material
	/// instance.
	/// </summary>
	static Material Black()
	{
		return new Material("Black") { color = Color.black };
	}

	// Foot soldier: its "Fire" state shoots the rifle.
	static void Infantry(string name, string side, float x, int type, ConstantForce bullet, List<GameObject> roots)
	{
		// Category 1; the out parameters hand back the controller and the Animator that Unit
		// created.
		GameObject go = Unit<SoldierController, InfantaryAIController>(name, side, x, 1, type, roots, out SoldierController soldier, out Animator animator);
		soldier.animator = animator;
		animator.AddStateEvent("Fire", "ShootRifle");
		// The infantry range of 20 matches the robot's; the commando uses 18, and the bear and
		// hero use 4.
		go.GetComponent<InfantaryAIController>().LimitDistanse = 20;
		Emitter<LaserController1>("Rifle", go.transform, new Vector3(0, 1.5f, 0.8f)).BulletPrefab = new[] { bullet };
	}

	// Commando: its "Fire" state shoots (with the muzzle flash); the grenadier's "Fire" state
	// throws a grenade instead (the "Grenade" state releases the bombs).
	static void Commando(string name, string side, float x, int type, ConstantForce bullet, GameObject bomb, List<GameObject> roots)
	{
		// Category 2; the type picks the variant, with 2 as the grenadier and every other type as
		// the rifle commando.
		GameObject go = Unit<CommandoController, CommandoAIController>(name, side, x, 2, type, roots, out CommandoController commando, out Animator animator);
		commando.animator = animator;
		commando.Type = type;
		commando.ShadowRenderer = Shadow(go);
		commando.DamageMaterial = Black();
		commando.Model = go.transform.Find("Model").gameObject;
		// Pieces starts hidden, and ThrowObject below starts disabled.
		commando.Pieces = Obj("Pieces", go.transform, false);
		go.AddComponent<ProjectileMotion>();
		go.AddComponent<ThrowObject>().enabled = false;
		Obj("StateEffects", go.transform).AddComponent<ModelStateEffects>();
		CommandoAIController ai = go.GetComponent<CommandoAIController>();
		ai.LimitDistanse = 18;
		// The grenade distance of 12 is shorter than the LimitDistanse of 18.
		ai.DistanceToThrowGrenade = 12;
		WeaponSystem weapons = go.GetComponent<WeaponSystem>();
		weapons.bulletMuzzle = Obj("BulletMuzzle", go.transform, false);
		weapons.rocketMuzzle = Obj("GrenadeMuzzle", go.transform, false);
		// Both variants carry both the gun and the grenade hand; they differ only in the state
		// events registered below.
		Emitter<LaserController1>("Gun", go.transform, new Vector3(0, 1.5f, 0.8f)).BulletPrefab = new[] { bullet };
		Emitter<CarpetBombingController>("GrenadeHand", go.transform, new Vector3(0, 1.8f, 0.5f)).Bomb = new[] { bomb };
		if (type == 2)
		{
			animator.AddStateEvent("Fire", "OnThrowGrenade");
			animator.AddStateEvent("Grenade", "ThrowingGrenade");
			animator.AddStateEvent("Grenade", "GrenadeAnimation");
		}
		else
		{
			animator.AddStateEvent("Fire", "ShootingBullet");
			animator.AddStateEvent("Fire", "BulletFiring");
		}
	}

	// Bear with two riders (foot soldiers on its back, without AI of their own); it swings in melee.
	static void Bear(string name, string side, float x, int type, List<GameObject> roots)
	{
		// Category 3. The bear gets no emitter, and its AI range is 4, the same melee distance the
		// hero uses.
		GameObject go = Unit<BearController, BearAIController>(name, side, x, 3, type, roots, out BearController bear, out Animator animator);
		bear.Type = type;
		bear.ShadowRenderer = Shadow(go);
		bear.blackMat = Black();
		go.GetComponent<BearAIController>().LimitDistanse = 4;
		// Two riders stand two units up at local z -0.5 and 0.5 (i - 0.5). Each is tagged with the
		// bear's side but gets no collider, health or AI.
		for (int i = 0; i < 2; i++)
		{
			GameObject rider = Obj("Rider" + (i + 1), go.transform);
			rider.tag = side;
			rider.transform.localPosition = new Vector3(0, 2, i - 0.5f);
			rider.AddComponent<AudioSource>();
			SoldierController soldier = rider.AddComponent<SoldierController>();
			soldier.animator = rider.AddComponent<Animator>();
			rider.AddComponent<MeshRenderer>();
			// Only the first rider's Animator is handed to the bear.
			if (i == 0)
				bear.animator1 = soldier.animator;
		}
	}

	// Robot: its "Attack" state fires its laser and rocket, its "Jump" state leaps; its lasers are
	// pooled CannonProjectile shots.
	static void Robot(string name, string side, float x, int type, ConstantForce bullet, GameObject rocket, GameObject laser, List<GameObject> roots)
	{
		// Category 4; it has the same ragdoll pieces, shadow and damage material setup as the
		// commando.
		GameObject go = Unit<RoboController, RoboAIController>(name, side, x, 4, type, roots, out RoboController robo, out Animator animator);
		robo.animator = animator;
		robo.Type = type;
		robo.ShadowRenderer = Shadow(go);
		robo.DamageMaterial = Black();
		robo.Model = go.transform.Find("Model").gameObject;
		robo.Pieces = Obj("Pieces", go.transform, false);
		go.AddComponent<ProjectileMotion>();
		go.AddComponent<ThrowObject>().enabled = false;
		Obj("StateEffects", go.transform).AddComponent<ModelStateEffects>();
		go.GetComponent<RoboAIController>().LimitDistanse = 20;
		// This Attack event passes an extra 0 argument, unlike the other state events in this
		// scene.
		animator.AddStateEvent("Attack", "ShootProjectile", 0);
		animator.AddStateEvent("Jump", "JumpTranslate");
		// The laser emitter takes the side's pooled RoboLaser force, so a player robot's shots
		// carry the Enemy target tag.
		Emitter<LaserController1>("Laser", go.transform, new Vector3(0, 1.5f, 0.8f)).BulletPrefab = new[] { laser.GetComponent<ConstantForce>() };
		Emitter<BaseCannonController>("RocketPod", go.transform, new Vector3(0, 2f, 0.5f)).Rocket = new[] { rocket };
	}

	// Melee hero: swings its sword; its "Special" move shakes the ground (earthquake).
	static void Special(string name, string side, float x, int type, List<GameObject> roots)
	{
		// Category 5, driven by TarzanAIController with a melee range of 4.
		GameObject go = Unit<SpecialController, TarzanAIController>(name, side, x, 5, type, roots, out SpecialController special, out Animator animator);
		special.animator = animator;
		animator.AddStateEvent("Special", "OnEarthQuake");
		go.GetComponent<TarzanAIController>().LimitDistanse = 4;
	}

	/// <summary>
	/// Builds a pooled laser prefab with gravity off, pushed by its ConstantForce. It has a 0.3
	/// trigger, deals 40 damage to objects tagged targetTag, and carries a hidden hit effect whose
	/// destroyAfter is set to 1.5 seconds.
	/// </summary>
	static GameObject RoboLaser(string name, string targetTag)
	{
		GameObject go = Asset(name);
		go.AddComponent<Rigidbody>().useGravity = false;
		go.AddComponent<ConstantForce>();
		Trigger(go, 0.3f);
		CannonProjectile shot = go.AddComponent<CannonProjectile>();
		shot.TargetTag = targetTag;
		shot.damage = 40;
		shot.bp = go.AddComponent<BeamParam>();
		shot.HitEffect = Obj("HitEffect", go.transform, false);
		shot.HitEffect.AddComponent<destroyAfter>().secondsToDestroy = 1.5f;
		return go;
	}

	/// <summary>
	/// A ballistic prefab has a 0.5 trigger and the T damage script on its root. Its visible body
	/// is a child named Projectile that carries the Projectile script, and no Rigidbody is added.
	/// </summary>
	static GameObject Ballistic<T>(string name) where T : BallisticShot
	{
		GameObject go = Asset(name);
		Trigger(go, 0.5f);
		go.AddComponent<T>();
		GameObject body = Obj("Projectile", go.transform);
		body.AddComponent<Projectile>();
		body.AddComponent<MeshRenderer>();
		return go;
	}

	/// <summary>
	/// Adds a sphere trigger of the given radius: 0.2 for bullets, 0.3 for rockets and robot
	/// lasers, and 0.5 for ballistic shots.
	/// </summary>
	static void Trigger(GameObject go, float radius)
	{
		SphereCollider c = go.AddComponent<SphereCollider>();
		c.radius = radius;
		c.isTrigger = true;
	}

	/// <summary>
	/// Creates a named child at localPosition under parent and returns the new component T, so
	/// callers can set its fields in one expression.
	/// </summary>
	static T Emitter<T>(string name, Transform parent, Vector3 localPosition) where T : Component
	{
		GameObject go = Obj(name, parent);
		go.transform.localPosition = localPosition;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Returns three placeholder sprites named name followed by 1, 2 and 3.
	/// </summary>
	static Sprite[] Sprites(string name)
	{
		return new[] { new Sprite { name = name + "1" }, new Sprite { name = name + "2" }, new Sprite { name = name + "3" } };
	}

	/// <summary>
	/// Prefab objects are marked IsAsset and never added to roots, so Build never activates them.
	/// </summary>
	static GameObject Asset(string name)
	{
		GameObject go = new GameObject(name);
		go.IsAsset = true;
		return go;
	}

}
