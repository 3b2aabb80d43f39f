/*
 * Drives a hero through level 2 the way a player would, then checks movement, wall jumps,
 * shooting, traps, the shield, evasion and the level finish. Input comes from the on-screen
 * buttons, the arrow keys, and trigger and collision messages sent with Host.Touch. Each test
 * starts from the engine the GameTest constructor resets. Most timed checks come in pairs of
 * Host.Run calls, one just before and one just after the moment an effect is due.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HeroTests : GameTest
{
	[Fact]
	public void HeroWalksJumpsClimbsAndShoots()
	{
		GameObject hero = Level(0);
		Done_ButtonChange buttons = Ui<Done_ButtonChange>();
		buttons.GetUpRight();
		Host.Run(0.5f);
		buttons.GetDownRight();
		Assert.Equal(90f, hero.transform.eulerAngles.y, 1);
		// Holding right for 0.5 s should land the hero between x 2.5 and 3.3. That works out to a
		// walking speed of roughly 5 to 6.6 units per second, so a speed change shows up here.
		Assert.InRange(hero.transform.position.x, 2.5f, 3.3f);
		// The arrow keys steer as well as the buttons do. A single 0.1 s tap left is enough to
		// turn the hero to yaw 270.
		Host.keys.Add(KeyCode.LeftArrow);
		Host.Run(0.1f);
		Host.keys.Clear();
		Assert.Equal(270f, hero.transform.eulerAngles.y, 1);

		GameObject wall = Thing("WallJump");
		Material paint = wall.AddComponent<Renderer>().material;
		// Enter and Stay are sent in the order physics would send them. While touched, the wall's
		// material is tinted to red 100/255, and on exit its red goes back to full.
		Host.Touch(hero, wall, "OnTriggerEnter");
		Host.Touch(hero, wall, "OnTriggerStay");
		Assert.Equal(100 / 255f, paint.color.r, 3);
		buttons.GetUpJump();
		Host.Frame();
		buttons.GetDownJump();
		Assert.Equal(10f, hero.GetComponent<Rigidbody>().velocity.y, 2);
		Host.Touch(hero, wall, "OnTriggerExit");
		Assert.Equal(1f, paint.color.r);

		// With speedwallup raised to 50, a single frame on a WallUp surface should give a vertical
		// speed of 11.
		hero.GetComponent<playermov>().speedwallup = 50f;
		Host.Touch(hero, Thing("WallUp"), "OnTriggerStay");
		Host.Frame();
		Assert.Equal(11f, hero.GetComponent<Rigidbody>().velocity.y, 2);
		Animator anim = hero.GetComponentInChildren<Animator>();
		Assert.True(anim.GetBool("isWallUp"));

		buttons.GetUpFire();
		Host.Frame();
		buttons.GetDownFire();
		Assert.True(anim.GetBool("isSpace2"));
		// The shot, a Done_Mover, must appear between 0.2 s and 0.26 s after the fire press, so
		// these two runs bracket the firing delay.
		Host.Run(0.2f);
		Assert.Null(Host.Find<Done_Mover>());
		Host.Run(0.06f);
		Assert.NotNull(Host.Find<Done_Mover>());
	}

	[Fact]
	public void JumpNeedsAWallContactAndStopsAfterTenSteps()
	{
		GameObject hero = Level(0);
		Rigidbody body = hero.GetComponent<Rigidbody>();
		Host.keys.Add(KeyCode.UpArrow);
		Host.Frame();
		// Without any wall contact, holding up adds no vertical speed at all.
		Assert.Equal(0f, body.velocity.y);
		Host.Touch(hero, Thing("WallCollor"), "OnTriggerEnter");
		// With WallCollor contact, each step adds 10 to the vertical speed. The 0.4 s run is long
		// enough that the ten-step cap decides the result: 10 × 10 = 100.
		Host.Run(0.4f);
		Assert.Equal(100f, body.velocity.y, 2);
		// A fresh WallJump contact allows one more step, so the next frame brings the speed to
		// 110.
		Host.Touch(hero, Thing("WallJump"), "OnTriggerEnter");
		Host.Frame();
		Assert.Equal(110f, body.velocity.y, 2);
	}

	[Fact]
	public void FireRepeatsOncePerCooldownAndEachShotStopsWalking()
	{
		GameObject hero = Level(0);
		hero.GetComponent<playermov>().shot.AddComponent<Counter>();
		Counter.made = 0;
		Done_ButtonChange buttons = Ui<Done_ButtonChange>();
		// Holding fire for 1 s should make five shots. If the first fires at once, that puts the
		// cooldown just over 0.2 s and at most 0.25 s.
		buttons.GetUpFire();
		Host.Run(1f);
		buttons.GetDownFire();
		Assert.Equal(5, Counter.made);

		// The extra second lets the cooldown and the burst's walking stop run out before a single
		// tap is measured.
		Host.Run(1f);
		buttons.GetUpFire();
		Host.Frame();
		buttons.GetDownFire();
		buttons.GetUpRight();
		float x = hero.transform.position.x;
		Host.Run(0.7f);
		// After one shot the hero must stay still for at least 0.7 s and be walking again by 0.8
		// s.
		Assert.Equal(x, hero.transform.position.x);
		Host.Run(0.1f);
		Assert.NotEqual(x, hero.transform.position.x);

		buttons.GetDownRight();
		buttons.GetUpFire();
		Host.Run(0.2f);
		buttons.GetDownFire();
		buttons.GetUpRight();
		x = hero.transform.position.x;
		// After a 0.2 s hold the hero must still stand 0.68 s past the release. If only the first
		// shot counted, at most 0.6 s would be left, so a later shot must restart the stop.
		Host.Run(0.68f);
		Assert.Equal(x, hero.transform.position.x);
		Host.Run(0.1f);
		Assert.NotEqual(x, hero.transform.position.x);
	}

	[Fact]
	public void ATrapSendsTheSecondHeroBackAndAHitRemovesIt()
	{
		GameObject hero = Level(2);
		GameObject ui = GameObject.FindWithTag("UIObject");
		GameObject trap = Thing("Clow");
		trap.AddComponent<Done_Clow>();
		// Here the trap sends the message: Done_Clow on the trap reacts to the hero entering it.
		// One frame later the old UI and hero are gone, and a hero with playermovP1 replaces the
		// one chosen with 2.
		Host.Touch(trap, hero, "OnTriggerEnter");
		Host.Frame();
		// Asserting a GameObject false uses the engine's bool conversion, which turns false once
		// the object is destroyed.
		Assert.False(ui);
		Assert.False(hero);
		hero = GameObject.FindWithTag("Player");
		Assert.NotNull(hero.GetComponent<playermovP1>());

		// A PlayerPlus hit on the returned hero ends the run. The lose effects show at once, but
		// the hero's removal is only seen after the next frame.
		Host.Touch(hero, Thing("PlayerPlus"), "OnTriggerEnter");
		Assert.True(Ui<Done_Savelvlnumber>().GameLose.activeSelf);
		Assert.True(Ui<Animator>().GetBool("Dead"));
		Assert.False(hero.transform.FindChild("Player").gameObject.activeSelf);
		Host.Frame();
		Assert.False(hero);
	}

	[Fact]
	public void AnAsteroidSendsTheThirdHeroBackToo()
	{
		GameObject hero = Level(3);
		GameObject rock = Thing("Rock");
		rock.AddComponent<Done_AsteroidMove>();
		// The rock is the sender, and the collision reaches it as a physics message. Choice 3
		// drops to a playermovP2 hero, and level 2 stays loaded.
		Host.Touch(rock, hero, "OnCollisionEnter");
		Host.Frame();
		Assert.False(hero);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(GameObject.FindWithTag("Player").GetComponent<playermovP2>());
	}

	[Fact]
	public void ShieldRaisesEvasionForItsTimeAndItsCircleGoesAfter()
	{
		GameObject hero = Level(0);
		GameObject cube = Thing("DefenseCube");
		Host.Touch(hero, cube, "OnTriggerEnter");
		Assert.True(SphereRoll.colyes);
		Assert.Equal(1000, playermov.evasion);
		Assert.True(Ui<Animator>().GetBool("Shield"));
		Host.Frame();
		Assert.False(cube);
		Assert.NotNull(hero.GetComponentInChildren<SphereRoll>());
		// After 5 s the flag and evasion are cleared. The SphereRoll circle goes only a moment
		// later, hence the extra 0.04 s.
		Host.Run(5f);
		Assert.False(SphereRoll.colyes);
		Assert.Equal(0, playermov.evasion);
		Host.Run(0.04f);
		Assert.Null(hero.GetComponentInChildren<SphereRoll>());

		// A second cube at 3 s restarts the timer. At 5.1 s after the first pickup the shield is
		// still up, which the first cube alone would not allow.
		Host.Touch(hero, Thing("DefenseCube"), "OnTriggerEnter");
		Host.Run(3f);
		Host.Touch(hero, Thing("DefenseCube"), "OnTriggerEnter");
		Host.Run(2.1f);
		Assert.True(SphereRoll.colyes);
		Assert.Equal(1000, playermov.evasion);
		// A PlayerPlus hit drops the shield at once instead of waiting out its time.
		Host.Touch(hero, Thing("PlayerPlus"), "OnTriggerEnter");
		Host.Frame();
		Assert.False(SphereRoll.colyes);
		Assert.Equal(0, playermov.evasion);
	}

	[Fact]
	public void EvasionRollKillsAtZeroButNotUnderAShield()
	{
		GameObject hero = Level(0);
		Host.Touch(hero, Thing("DefenseCube"), "OnTriggerEnter");
		Host.Touch(hero, Thing("FireEnemy"), "OnTriggerEnter");
		Assert.False(Ui<Done_Savelvlnumber>().GameLose.activeSelf);
		// After 5.1 s the shield has lapsed and evasion is back to 0. The next FireEnemy hit must
		// therefore show the lose panel, while under the shield it did not.
		Host.Run(5.1f);
		Host.Touch(hero, Thing("FireEnemy"), "OnTriggerEnter");
		Assert.True(Ui<Done_Savelvlnumber>().GameLose.activeSelf);
	}

	[Fact]
	public void FinishingALevelSavesTheCountAndShowsTheVictoryPanel()
	{
		// The count starts at 3 so that the finish can be seen to raise it by exactly one, to 4.
		PlayerPrefs.SetInt("lvlhighscore", 3);
		GameObject hero = Level(0);
		GameObject finish = GameObject.FindWithTag("Finish");
		Host.Touch(hero, finish, "OnTriggerEnter");
		Host.Frame();
		Assert.Equal(4, PlayerPrefs.GetInt("lvlhighscore"));
		Assert.True(Ui<Done_Savelvlnumber>().VictoryEnd.activeSelf);
		Assert.True(Ui<Animator>().GetBool("GameOver"));
		Assert.True(hero.GetComponentInChildren<Animator>().GetBool("Victory"));
		Assert.False(finish);
	}
}
