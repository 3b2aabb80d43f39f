/*
 * Tests world components one at a time in hand-made scenes: enemies and drones that aim and shoot,
 * the teleport, traps, the beam, a moving platform, a door, a lift, shots and debris, the
 * boundary, the space ship, hazard waves, and the object kept across loads. Counted tags a prefab
 * so that every copy made of it raises Counter.made, and shots and spawns are counted that way.
 * Host.Touch delivers the physics messages that start each reaction. Timed events are bracketed
 * between two Host.Run calls a few hundredths of a second apart.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests : GameTest
{
	/// <summary>
	/// Counter.made is reset after the component is added, so counting starts at zero. The count is
	/// static, so every counted prefab in a test adds to one shared total.
	/// </summary>
	static GameObject Counted(string name)
	{
		GameObject prefab = Host.Prefab(name);
		prefab.AddComponent<Counter>();
		Counter.made = 0;
		return prefab;
	}

	/// <summary>
	/// Builds an untagged body with a kinematic Rigidbody, an AudioSource and a child
	/// ParticleSystem. The enemy, drone and teleport checks each get one.
	/// </summary>
	static GameObject Armed()
	{
		GameObject enemy = Thing("Untagged");
		enemy.AddComponent<Rigidbody>().isKinematic = true;
		enemy.AddComponent<AudioSource>();
		Scenes.Make("Particles", enemy.transform).AddComponent<ParticleSystem>();
		return enemy;
	}

	[Fact]
	public void EnemiesFaceThePlayerFireAfterTheirDelayAndGoWhenHit()
	{
		GameObject player = Thing("Player", 3f);
		GameObject enemy = Armed();
		Done_WeaponController gun = enemy.AddComponent<Done_WeaponController>();
		(gun.shot, gun.shotSpawn, gun.explosion, gun.delay, gun.speed) = (Counted("Shot"), enemy.transform, Host.Prefab("Boom"), 0.5f, 2f);
		Host.Frame();
		Host.Touch(enemy, player, "OnTriggerEnter");
		// Toward the same player at x 3, the enemy turns to yaw 270 while the drone below turns to
		// yaw 90.
		Assert.Equal(270f, enemy.transform.eulerAngles.y, 1);
		// With delay 0.5 the first shot comes after 0.46 s and by 0.52 s.
		Host.Run(0.46f);
		Assert.Equal(0, Counter.made);
		Host.Run(0.06f);
		Assert.Equal(1, Counter.made);
		// While the player stays in range the enemy moves: its body goes non-kinematic with an x
		// speed equal to speed 2. Leaving range makes it kinematic again.
		Host.Touch(enemy, player, "OnTriggerStay");
		Assert.False(gun.rb.isKinematic);
		Assert.Equal(2f, gun.rb.velocity.x, 3);
		Host.Touch(enemy, player, "OnTriggerExit");
		Assert.True(gun.rb.isKinematic);

		GameObject drone = Armed();
		Done_DronePlayerHelp help = drone.AddComponent<Done_DronePlayerHelp>();
		(help.shot, help.shotSpawn, help.explosion, help.delay) = (gun.shot, drone.transform, gun.explosion, 0.5f);
		Host.Frame();
		Host.Touch(drone, player, "OnTriggerEnter");
		Assert.Equal(90f, drone.transform.eulerAngles.y, 1);
		// The drone shares the counted shot prefab, so its first shot after its 0.5 s delay raises
		// the total to 2.
		Host.Run(0.52f);
		Assert.Equal(2, Counter.made);

		// A collision with a Fire object removes both shooters, which shows after the next frame.
		Host.Touch(enemy, Thing("Fire"), "OnCollisionEnter");
		Host.Touch(drone, Thing("Fire"), "OnCollisionEnter");
		Host.Frame();
		Assert.False(enemy);
		Assert.False(drone);

		Teleport_Asteroid teleport = Armed().AddComponent<Teleport_Asteroid>();
		(teleport.shot, teleport.shotSpawn, teleport.delay, teleport.fireRate) = (gun.shot, teleport.transform, 0.5f, 1f);
		Host.Run(0.5f);
		Assert.Equal(2, Counter.made);
		// There is no shot at 0.5 s, then one per second after that. By 2.52 s, shots at about
		// 0.5, 1.5 and 2.5 s have raised the total from 2 to 5.
		Host.Run(2.02f);
		Assert.Equal(5, Counter.made);
	}

	[Fact]
	public void TrapsFlyPlayAndBeamStraightUp()
	{
		GameObject hero = Level(0);
		GameObject rock = Thing("Rock");
		rock.AddComponent<Rigidbody>();
		rock.AddComponent<Done_AsteroidMove>().speed = 3f;
		GameObject late = Thing("Rock");
		late.AddComponent<Rigidbody>();
		late.AddComponent<Done_AsteroidMove>();
		Host.Frame();
		// With speed 3 the rock flies straight up.
		Assert.Equal(3f, rock.GetComponent<Rigidbody>().velocity.y);
		Host.Touch(rock, Thing("Respawn"), "OnCollisionEnter");
		Host.Frame();
		Assert.False(rock);

		GameObject clow = Thing("Clow");
		Animator clowAnim = Scenes.Make("Model", clow.transform).AddComponent<Animator>();
		clowAnim.gameObject.AddComponent<ParticleSystem>();
		clow.AddComponent<Don_Clow>();
		Host.Frame();
		// The trap reacts to the hero: its child model's Clow flag is set and its particles play.
		Host.Touch(clow, hero, "OnTriggerEnter");
		Assert.True(clowAnim.GetBool("Clow") && clowAnim.GetComponent<ParticleSystem>().isPlaying);

		GameObject beam = Scenes.Make("Beam");
		beam.transform.position = new Vector3(50f, 0f, 0f);
		LineRenderer line = beam.AddComponent<LineRenderer>();
		beam.AddComponent<LineRenrerer_CS>().restartDelay = 1f;
		Host.Run(0.5f);
		Assert.True(line.enabled);
		Assert.Equal(0.05f, line.startWidth);
		// The beam is on with width 0.05 at 0.5 s, off by 1.02 s, and on again by 2.62 s.
		Host.Run(0.52f);
		Assert.False(line.enabled);
		Host.Run(1.6f);
		Assert.True(line.enabled);
		Assert.False(Ui<Done_Savelvlnumber>().GameLose.activeSelf);
		// The hero is placed 8.5 units straight above the beam's origin. A single frame with the
		// beam on must register the hit.
		hero.transform.position = new Vector3(50f, 8.5f, 0f);
		Host.Frame();
		Assert.True(Ui<Done_Savelvlnumber>().GameLose.activeSelf);
		Host.Run(2f);
		// The second rock, left at its defaults, is still there about 4.6 s after it was made and
		// gone 1.5 s later.
		Assert.True(late);
		Host.Run(1.5f);
		Assert.False(late);
	}

	[Fact]
	public void PartsMoveBackAndForthGrowAndRise()
	{
		LineRenderFly fly = Scenes.Make("Platform").AddComponent<LineRenderFly>();
		fly.restartDelay = 1f;
		Host.Run(1f);
		// With restartDelay 1 the platform reaches x -1 after 1 s and is back at 0 after 2 s.
		Assert.Equal(-1f, fly.transform.position.x, 1);
		Host.Run(1f);
		Assert.Equal(0f, fly.transform.position.x, 1);

		GameObject player = Thing("Player", 8f);
		GameObject door = Scenes.Make("Door");
		door.transform.position = new Vector3(10f, 0f, 0f);
		door.AddComponent<Rigidbody>().isKinematic = true;
		door.AddComponent<Collider>();
		DoorOpenTransform opener = door.AddComponent<DoorOpenTransform>();
		opener.Arrow = Scenes.Make("Arrow");
		Host.Run(0.5f);
		Assert.Equal(1f, door.transform.localScale.y);
		// At 2 units away the door stays still. At 0.3 units it grows about 5 per second, 1 to 6
		// in 1 s, then stops near 8, where it turns non-kinematic and removes the arrow.
		player.transform.position = new Vector3(9.7f, 0f, 0f);
		Host.Run(1f);
		Assert.Equal(6f, door.transform.localScale.y, 1);
		Host.Run(1f);
		Assert.InRange(door.transform.localScale.y, 8f, 8.1f);
		Assert.False(door.GetComponent<Rigidbody>().isKinematic);
		Assert.False(opener.Arrow);

		Done_PlaneGetUp lift = Scenes.Make("Lift").AddComponent<Done_PlaneGetUp>();
		lift.GetUpPanel = Scenes.Make("Panel");
		lift.restartDelay = 1f;
		Host.Run(0.5f);
		// Standing on the lift after 0.5 s raises its panel to y 1 within 1 s and removes the lift
		// itself.
		Host.Touch(lift.gameObject, player, "OnTriggerStay");
		Host.Run(1f);
		Assert.Equal(1f, lift.GetUpPanel.transform.position.y, 1);
		Assert.False(lift);
	}

	[Fact]
	public void ShotsFlyAndGoDebrisExpiresAndTheBoundaryDestroysWhatLeaves()
	{
		GameObject camera = Scenes.Make("Camera", tag: "MainCamera");
		GameObject shot = Thing("Fire");
		shot.transform.eulerAngles = new Vector3(0f, 90f, 0f);
		shot.AddComponent<Rigidbody>();
		Done_Mover mover = shot.AddComponent<Done_Mover>();
		(mover.speed, mover.moveSpeed) = (10f, 10f);
		GameObject debris = Thing("Debris");
		debris.AddComponent<Rigidbody>();
		debris.AddComponent<Done_RandomRotator>().tumble = 2f;
		debris.AddComponent<Done_DestroyByTime>().lifetime = 1f;
		Host.Frame();
		// Facing yaw 90 turns the forward speed of 10 into velocity along +x.
		Assert.Equal(10f, shot.GetComponent<Rigidbody>().velocity.x, 3);
		Host.Touch(shot, Thing("Enemy"), "OnCollisionEnter");
		// A hit on an Enemy moves the camera up to y 0.2 at once.
		Assert.Equal(0.2f, camera.transform.position.y, 3);
		float spin = debris.GetComponent<Rigidbody>().angularVelocity.magnitude;
		// A tumble of 2 should give a spin that is not zero and at most 2.
		Assert.InRange(spin, 0.001f, 2f);
		Host.Run(0.5f);
		// The shot is gone by 0.5 s. Debris with lifetime 1 lasts until the next 0.5 s has passed.
		Assert.False(shot);
		Assert.True(debris);
		Host.Run(0.5f);
		Assert.False(debris);

		GameObject boundary = Thing("Boundary");
		boundary.AddComponent<Done_DestroyByBoundary>();
		GameObject rock = Thing("Rock");
		// The boundary removes only what leaves it, never itself.
		Host.Touch(boundary, rock, "OnTriggerExit");
		Host.Frame();
		Assert.False(rock);
		Assert.True(boundary);
	}

	[Fact]
	public void SpaceShipMovesInsideTheBoundaryBanksAndFiresAtItsRate()
	{
		GameObject ship = Scenes.Make("Ship");
		ship.AddComponent<Rigidbody>();
		AudioSource sound = ship.AddComponent<AudioSource>();
		Done_PlayerController control = ship.AddComponent<Done_PlayerController>();
		(control.speed, control.tilt, control.fireRate, control.shotSpawn, control.shot) = (10f, 4f, 0.25f, ship.transform, Counted("Bolt"));
		control.boundary = new Done_Boundary { xMin = -6f, xMax = 6f, zMin = -4f, zMax = 8f };
		ship.transform.position = new Vector3(9f, 3f, -5f);
		Host.axes["Horizontal"] = 1f;
		Host.buttons.Add("Fire1");
		Host.Run(1f);
		Assert.Equal(10f, ship.GetComponent<Rigidbody>().velocity.x);
		// The start at (9, 3, -5) lies outside the boundary. The ship is clamped to xMax 6 and
		// zMin -4 and held at y 0.
		Assert.Equal(6f, ship.transform.position.x, 3);
		Assert.Equal(0f, ship.transform.position.y, 3);
		Assert.Equal(-4f, ship.transform.position.z, 3);
		// Roll is velocity.x times -tilt: 10 × -4 = -40 degrees, which Euler angles report as 320.
		Assert.Equal(320f, ship.transform.eulerAngles.z, 1);
		// Fire1 held for 1 s with fireRate 0.25 gives 4 bolts, one every 0.25 s.
		Assert.Equal(4, Counter.made);
		Assert.True(sound.isPlaying);
	}

	[Fact]
	public void HazardsComeInWavesAtRandomX()
	{
		Done_GameController waves = Scenes.Make("Game").AddComponent<Done_GameController>();
		(waves.hazard, waves.spawnValues, waves.hazardCount, waves.spawnWait, waves.startWait, waves.waveWait) = (Counted("Hazard"), new Vector3(6f, 0f, 16f), 3, 0.5f, 1f, 2f);
		// The first hazard follows startWait 1 and is made between 1.0 s and 1.04 s. The three of
		// a wave come at 1.0, 1.5 and 2.0 s.
		Host.Run(1f);
		Assert.Equal(0, Counter.made);
		Host.Run(0.04f);
		Assert.Equal(1, Counter.made);
		Host.Run(1f);
		Assert.Equal(3, Counter.made);
		// After the third hazard, spawnWait 0.5 plus waveWait 2 put the next wave at about 4.5 s.
		// That falls between the 4.44 s and 4.64 s checks.
		Host.Run(2.4f);
		Assert.Equal(3, Counter.made);
		Host.Run(0.2f);
		Assert.Equal(4, Counter.made);
		Transform hazard = Host.Find<Counter>().transform;
		Assert.InRange(hazard.position.x, -6f, 6f);
		Assert.Equal(16f, hazard.position.z);
	}

	[Fact]
	public void OnlyTheFirstKeptCopySurvivesLoads()
	{
		// Every load of level 5 makes a new copy of the kept component, so each load checks that
		// the copy already kept wins over the new one.
		Host.Register(5, () => Scenes.Make("Later").AddComponent<Done_Dont_Destroy_Onload>());
		GameObject first = Scenes.Make("First");
		first.AddComponent<Done_Dont_Destroy_Onload>();
		GameObject plain = Scenes.Make("Plain");
		Application.LoadLevel(5);
		Host.Frame();
		Assert.True(first);
		Assert.False(plain);
		// The component found must be the one on first, compared by engine object equality, while
		// plain objects go with the load.
		Assert.False(Host.Find<Done_Dont_Destroy_Onload>() != first.GetComponent<Done_Dont_Destroy_Onload>());
		// A second load checks that the kept object survives every load, not just the first.
		Application.LoadLevel(5);
		Host.Frame();
		Assert.True(first);
		Assert.Same(first.GetComponent<Done_Dont_Destroy_Onload>(), Host.Find<Done_Dont_Destroy_Onload>());
	}
}
