/*
 * Exercises the obstacle, vehicle, skill and particle scripts by building a scene, stepping frames
 * of F seconds through Host and delivering trigger hits by message. Each test starts from
 * Scene.Build plus one frame, then spawns obstacles through Spawn so they are configured before
 * activation. Hits are sent with Hit, which fakes a tagged collider, and pooling is imitated by
 * Recycle toggling the object off and on. Assertions then read colliders, renderers, particles,
 * sounds and transforms after chosen frames, so the order of hits and frames decides what each
 * assertion sees.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;
using Xunit;

public class ObstacleTests : Fresh
{
	/// <summary>
	/// One frame step of an eighth of a second, so speeds turn into easy numbers: 15 units a second
	/// covers 1.875 units a frame, and Host.Run(0.375f, F) is three frames.
	/// </summary>
	const float F = 0.125f;

	// An obstacle as the engine spawns it: filled in while inactive, with its own collider.
	static T Spawn<T>(string name, Transform parent = null) where T : MonoBehaviour
	{
		// The object is deactivated before the script is added, and Scene.Fill runs on it while
		// inactive, so the script and its BoxCollider are both in place when SetActive(true)
		// activates it.
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (parent != null)
		{
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
		}
		T script = go.AddComponent<T>();
		Scene.Fill(script);
		go.AddComponent<BoxCollider>();
		go.SetActive(true);
		return script;
	}

	static Collider Hit(Component target, string tag)
	{
		// A fresh object carries the tag the target tests for, and OnTriggerEnter is delivered
		// directly instead of through physics; the collider is returned so callers can check what
		// the target did to it, as the jeep test does with TurnCorner.
		GameObject hitter = new GameObject(tag);
		hitter.tag = tag;
		Collider c = hitter.AddComponent<BoxCollider>();
		target.SendMessage("OnTriggerEnter", c);
		return c;
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		// Compares each axis to three decimal places, which absorbs float error from per-frame
		// movement such as 52 + 15 × 0.125 = 53.875.
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	// The stand-in has no GameObject.Find, so the live objects are read from its list.
	static List<GameObject> Clones()
	{
		// Reads the non-public static list named all on GameObject and keeps only names ending in
		// "(Clone)", the suffix Instantiate gives copies, so the count grows only with spawned
		// effects.
		var all = (List<GameObject>)typeof(GameObject).GetField("all", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		return all.Where(g => g.name.EndsWith("(Clone)")).ToList();
	}

	static void AssertWhole(Obstacle_Barrel01 b, bool whole)
	{
		// Whole means all three child pieces active and both the parent's and the barrel's own
		// colliders enabled; broken means all of them off together.
		foreach (GameObject child in new[] { b.childOne, b.childTwo, b.childThree }) Assert.Equal(whole, child.activeSelf);
		Assert.Equal(whole, b.myParent.collider.enabled);
		Assert.Equal(whole, b.collider.enabled);
	}

	static void Recycle(Component o)
	{
		// Turning the object off and back on runs the same disable and enable path a pool reuse
		// would, which is where the scripts restore their parts.
		o.gameObject.SetActive(false);
		o.gameObject.SetActive(true);
	}

	[Fact]
	public void ObstaclesBreakOnArrowPlayerAndSkillHitsButNotOnMachineGunAndComeBackWholeFromThePool()
	{
		Scene.Build();
		Host.Frame(F);
		Obstacle_Barrel01 barrel = Spawn<Obstacle_Barrel01>("Barrel");
		Host.Frame(F);

		// Three machine-gun hits, each followed by a frame, only start the clash particles and
		// leave every piece whole.
		for (int i = 0; i < 3; i++) { Hit(barrel, "machineGunBullet"); Host.Frame(F); }
		Assert.True(barrel.clashParticles.isPlaying);
		AssertWhole(barrel, true);

		// The arrow's effect is deferred: right after the hit the barrel is still whole, and it
		// breaks only once the next frame has run.
		Hit(barrel, "Arrow");
		AssertWhole(barrel, true);
		Host.Frame(F);
		AssertWhole(barrel, false);
		Assert.True(barrel.explodeNow.isPlaying);

		Recycle(barrel);
		AssertWhole(barrel, true);
		// Back from the pool, an arrow before its first Update counts for nothing.
		Hit(barrel, "Arrow");
		Host.Frame(F);
		AssertWhole(barrel, true);

		foreach (string tag in new[] { "Player", "skillOneSmashCollider" })
		{
			// The explosion is stopped first so that isPlaying below proves this hit restarted it,
			// not the previous one.
			barrel.explodeNow.Stop();
			Hit(barrel, tag);
			Host.Frame(F);
			AssertWhole(barrel, false);
			Assert.True(barrel.explodeNow.isPlaying);
			Recycle(barrel);
			AssertWhole(barrel, true);
		}
	}

	[Fact]
	public void SmashedJeepsAndCarsComeBackFromThePoolWithTheirRootCollider()
	{
		Scene.Build();
		Host.Frame(F);
		// Each car type is checked under the vehicle script it sits beneath; the lambda picks the
		// root object whose collider the smash turns off.
		SmashAndRecycle<Obstacle_jeep, VehicleJeepGold>(j => j.myParentRoot);
		SmashAndRecycle<Obstacle_greentoon, VehicleJeepGold>(j => j.myParentRoot);
		SmashAndRecycle<Obstacle_jeepGold, VehicleJeepGreenGold>(j => j.myParentRoot);
		SmashAndRecycle<Obstacle_toonSportsCar, VehicleJeepGreenGold>(j => j.myParentRoot);
	}

	static void SmashAndRecycle<T, V>(System.Func<T, GameObject> root) where T : MonoBehaviour where V : MonoBehaviour
	{
		GameObject road = new GameObject("Road");
		road.AddComponent<BoxCollider>();
		// Builds road, then vehicle under the road, then car under the vehicle, so the car has a
		// parent chain up to a collider-bearing root.
		T car = Spawn<T>("Car", Spawn<V>("Vehicle", road.transform).transform);
		Host.Frame(F);
		Hit(car, "skillOneSmashCollider");
		Assert.False(root(car).collider.enabled);
		Recycle(car);
		Assert.True(root(car).collider.enabled);
	}

	[Fact]
	public void StonesBrokenByTheStoneSkillStayPassableNearTheRunner()
	{
		Scene.Build();
		Host.Frame(F);
		Obstacle_rockConeX cone = Spawn<Obstacle_rockConeX>("RockCone");
		Obstacle_stoneX stones = Spawn<Obstacle_stoneX>("Stones");
		Host.Frame(F);
		Assert.True(cone.collider.enabled && stones.collider.enabled);

		// Both stone obstacles react to the stone-skill collider; the effect shows only after the
		// following frame.
		Hit(cone, "skill3StoneCollider");
		Hit(stones, "skill3StoneCollider");
		Host.Frame(F);
		Assert.False(cone.collider.enabled || cone.stone1.renderer.enabled);
		Assert.False(stones.collider.enabled || stones.stone3.renderer.enabled);

		// Moving the runner to z = -40 leaves the stones 40 units behind it, and one frame later
		// both collider and renderer are back on.
		PlayerController.instance.transform.position = new Vector3(0, 0, -40);
		Host.Frame(F);
		Assert.True(cone.collider.enabled && cone.stone1.renderer.enabled);
		Assert.True(stones.collider.enabled && stones.stone3.renderer.enabled);
	}

	[Fact]
	public void TurretsDarkenOnArrowsAndFallOnSkills()
	{
		Scene.Build();
		Host.Frame(F);
		Obstacle_turret_4Laser1 turret = Spawn<Obstacle_turret_4Laser1>("Turret");
		Host.Frame(F);
		GameObject[] bodies = { turret.bodyOne, turret.bodyTwo };
		// The parent's box is the one the arrow shrinks to size zero while leaving it enabled.
		BoxCollider box = turret.myParent.GetComponent<BoxCollider>();
		Assert.All(bodies, b => Assert.Same(turret.barrelNormal, b.renderer.material));

		Hit(turret, "Arrow");
		Host.Frame(F);
		Assert.All(bodies, b => Assert.Same(turret.barrelDark, b.renderer.material));
		Assert.False(turret.fireBlow.activeSelf);
		Near(Vector3.zero, box.size);
		// Darkened, it still stands.
		Assert.All(bodies, b => Assert.True(b.renderer.enabled));
		Assert.True(box.enabled);
		Assert.True(turret.collider.enabled);

		// The skill hit acts at once, without a frame: both bodies hidden, both colliders off,
		// sparks playing.
		Hit(turret, "skillTwoSmashCollider");
		Assert.All(bodies, b => Assert.False(b.renderer.enabled));
		Assert.False(box.enabled);
		Assert.False(turret.collider.enabled);
		Assert.True(turret.clashSparkParticlesSpark.isPlaying);
	}

	[Fact]
	public void ShieldCrashEndsTheHoveryPowerUpAndPulsesTheLifeCollider()
	{
		Scene.Build();
		Host.Frame(F);
		PlayerController player = PlayerController.instance;
		Collider shield = player.OnePlusLifeCollider.collider;
		Assert.False(shield.enabled);
		// StartGame(false) then touching the Hovery pickup is what turns the shield collider on
		// and sets hoveryActive to 1.
		GameManager.instance.StartGame(false);
		Scene.Touch("Hovery");
		Assert.True(shield.enabled);
		Assert.Equal(1, PowerUpManager.hoveryActive);
		Assert.True(player.hoveryVehicle.activeSelf && player.powerUpParticlesFive.activeSelf);
		Obstacle_Barrel01 barrel = Spawn<Obstacle_Barrel01>("Barrel");
		Host.Frame(F);

		// The shield collider itself is the hitter, so the barrel treats it as a hovery crash: the
		// shield drops, the power-up, its bar and the GUI counter are cleared.
		barrel.SendMessage("OnTriggerEnter", shield);
		Assert.False(shield.enabled);
		// The crash and the hit both sound.
		Assert.True(Plays(SoundEffects.hoveryCrashExplodedSounddEffect));
		Assert.True(Plays(SoundEffects.defaultBulletToObstaclesSounddEffect));
		Assert.Equal(0, PowerUpManager.hoveryActive);
		Assert.False(PowerUpManager.instance.hoveryCircleBar.activeSelf);
		Assert.Equal(0, GUIManager.powerUpinProgress);
		Assert.False(player.hoveryVehicle.activeSelf);

		// Then the shield's collider pulses once.
		Host.Run(0.375f, F);
		Assert.False(shield.enabled);
		Host.Frame(F);
		Assert.True(shield.enabled);
		Host.Frame(F);
		Assert.False(shield.enabled);
	}

	[Fact]
	public void PlanePackageReportsItsSkillDestructionToThePlaneUntilPooled()
	{
		Scene.Build();
		Host.Frame(F);
		GameObject plane = new GameObject("Plane");
		AirplaneTurn turn = plane.AddComponent<AirplaneTurn>();
		// The package must sit under a holder that is a child of the plane, because its
		// destruction is counted on the AirplaneTurn above it.
		GameObject holder = Scene.Child(plane, "PackageHolder");
		Obstacle_PlanePackage package = Spawn<Obstacle_PlanePackage>("Package", holder.transform);
		package.myParent = holder;
		Host.Frame(F);
		Assert.Equal(0, turn.explodedChild);

		Hit(package, "skillThreeSmashCollider");
		Assert.Equal(1, turn.explodedChild);
		Assert.False(holder.renderer.enabled);
		Assert.False(holder.collider.enabled);
		Assert.False(package.collider.enabled);

		package.gameObject.SetActive(false);
		Assert.Equal(0, turn.explodedChild);
		Assert.True(holder.renderer.enabled);
		Assert.True(holder.collider.enabled);
		Assert.True(package.collider.enabled);
	}

	[Fact]
	public void JeepsDriveAtMidRangeUTurnAtCornersAndResetWhenFar()
	{
		Scene.Build();
		Host.Frame(F);
		DriveJeep<VehicleJeepGold>(180f);
		DriveJeep<VehicleJeepGreenGold>(0f); // pinned at 360, read back as 0
	}

	static void DriveJeep<T>(float pinnedYaw) where T : MonoBehaviour
	{
		Transform player = PlayerController.instance.transform;
		// Distances are along z from the runner to the road at z = 52: 42 at z = 10 (waits), 52 at
		// z = 0 (drives), 83 at z = -30 (resets).
		player.position = new Vector3(0, 0, 10);
		GameObject road = new GameObject("Road");
		Collider roadCollider = road.AddComponent<BoxCollider>();
		road.transform.position = new Vector3(0, 0, 52);
		T jeep = Spawn<T>("Jeep", road.transform);
		// The starting local yaw of 270 is what the far reset must put back.
		jeep.transform.localEulerAngles = new Vector3(0, 270, 0);
		// The Rigidbody is removed when the U-turn finishes and re-added as kinematic without
		// gravity on reset.
		jeep.gameObject.AddComponent<Rigidbody>();

		Host.Frame(F); // 42 away: waits
		Assert.Equal(52f, jeep.transform.position.z, 3);
		Assert.False(roadCollider.enabled);

		player.position = Vector3.zero;
		Host.Frame(F); // 52 away: drives at 15 units a second
		Near(new Vector3(0, 0, 53.875f), jeep.transform.position);
		Assert.True(roadCollider.enabled);

		// The jeep disables the TurnCorner collider on contact, so a corner triggers only one
		// turn.
		Assert.False(Hit(jeep, "TurnCorner").enabled);
		Host.Run(0.375f, F);
		// After three frames the yaw has not yet reached its pinned value and z has not moved; the
		// fourth frame pins it.
		Assert.NotEqual(pinnedYaw, jeep.transform.localEulerAngles.y, 3);
		Assert.Equal(53.875f, jeep.transform.position.z, 3); // turning, not driving
		Host.Frame(F);
		Assert.Equal(pinnedYaw, jeep.transform.localEulerAngles.y, 3);
		Assert.Null(jeep.GetComponent<Rigidbody>());

		player.position = new Vector3(0, 0, -30); // 83 away
		Host.Frame(F);
		Near(Vector3.zero, jeep.transform.localPosition);
		Assert.Equal(270f, jeep.transform.localEulerAngles.y, 3);
		Rigidbody body = jeep.GetComponent<Rigidbody>();
		Assert.True(body.isKinematic);
		Assert.False(body.useGravity);
	}

	[Fact]
	public void SkillOneMachineGunsFollowTheNormalTap()
	{
		Scene.Build();
		Host.Frame(F);
		HoverSkillOne guns = Spawn<HoverSkillOne>("HoverSkillOne");
		MachineGunBUllet bullet = Spawn<MachineGunBUllet>("MachineGunBullet");
		Animation animation = bullet.gameObject.AddComponent<Animation>();

		// Tap 1 first, then 0, so the second pass proves every gun, renderer, collider and
		// animation is switched back off by the same frame update.
		foreach (int tap in new[] { 1, 0 })
		{
			ProjectileManager.instance.tapNormal = tap;
			Host.Frame(F);
			bool on = tap == 1;
			Assert.Equal(on, guns.machineGunOne.isPlaying);
			Assert.Equal(on, guns.machineGunTwo.isPlaying);
			Assert.Equal(on, guns.bullet1Renderer.renderer.enabled);
			Assert.Equal(on, guns.bullet2Renderer.renderer.enabled);
			foreach (GameObject c in guns.extrabullet1Collider.Concat(new[] { guns.bullet1Collider, guns.bullet2Collider }))
				Assert.Equal(on, c.collider.enabled);
			// Switched off, nothing is playing and the shoot animation speed drops to 0 rather
			// than leaving it to run.
			Assert.Equal(on ? "machineGun_shootRight" : null, animation.playing);
			Assert.Equal(on ? 1f : 0f, animation["machineGun_shootRight"].speed);
		}
	}

	[Fact]
	public void SkillThreeExplosionsBurstWhereTheyAreHitAndFollowersKeepOnlyTheirX()
	{
		Scene.Build();
		Host.Frame(F);
		skill3multiExplosion boom = Spawn<skill3multiExplosion>("Skill3Explosion");
		boom.transform.position = new Vector3(3, 1, 40);
		Host.Frame(F);
		int before = Clones().Count;

		// The hit creates nothing at once; the burst clone appears one frame later at the
		// explosion's position (3, 1, 40).
		Hit(boom, "skillThreeSmashCollider");
		Assert.Equal(before, Clones().Count);
		Host.Frame(F);
		GameObject burst = Clones().Single(g => g.name == "explodeParticlesSkill3(Clone)");
		Near(new Vector3(3, 1, 40), burst.transform.position);
		Assert.True(Plays(SoundEffects.afterEffectLandExplosionSoundEffect));
		Host.Frame(F);
		// One frame after the burst, the count is one above the starting count.
		Assert.Equal(before + 1, Clones().Count);

		GameObject lane = new GameObject("Lane");
		lane.transform.position = new Vector3(0, 0, 100);
		skill3multiExplosionFollow follow = Spawn<skill3multiExplosionFollow>("Follow", lane.transform);
		// After a frame the follower keeps x = 2 and has y and z zeroed, so (2, 5, 7) becomes (2,
		// 0, 0).
		follow.transform.localPosition = new Vector3(2, 5, 7);
		Host.Frame(F);
		Near(new Vector3(2, 0, 0), follow.transform.localPosition);
	}

	[Fact]
	public void RunParticlesDriftBackAtTheRunnerSpeed()
	{
		Scene.Build();
		ParticlesMove particles = Scene.root.GetComponentsInChildren<ParticlesMove>(true)[0];
		// Particles start at the origin; 8 units a second for 0.5 s (four frames) moves them 4
		// units along world -z regardless of the 90° yaw.
		particles.transform.localEulerAngles = new Vector3(0, 90, 0); // world space, whatever its facing
		PlayerController.instance.passForwardSpeed = 8f;
		Host.Run(0.5f, F);
		Near(new Vector3(0, 0, -4), particles.transform.position);
	}
}
