/*
 * Tests the splash and menu scenes: the logo splash's timing into the menu, the menu's animator
 * flags and camera moves, loading a level, picking and buying heroes, stat upgrades, the coin and
 * score display and the level-select reveal. Values that outlive a scene go through PlayerPrefs,
 * so tests seed them before calling Menu. Shop checks also read the static Done_ScorePoints.coint.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashPlaysTheLogoThenLoadsTheMenu()
	{
		Application.LoadLevel(0);
		Host.Run(0.6f);
		Done_LogoMenu logo = Host.Find<Done_LogoMenu>();
		Assert.True(logo.GetComponent<AudioSource>().isPlaying);
		Assert.True(logo.GetComponentInChildren<Animator>().GetBool("Logotip"));
		Host.Run(3f);
		Assert.True(logo.PlayerLogotip.activeSelf);
		Text loading = logo.GetComponentInChildren<Text>();
		Assert.Equal("Loading...", loading.text);
		// Comparing the alpha 0.1 s apart checks that the Loading text keeps changing rather than
		// simply showing.
		float alpha = loading.color.a;
		Host.Run(0.1f);
		Assert.NotEqual(alpha, loading.color.a);
		// At 6.4 s in total the splash is still level 0, and by 6.6 s level 1 is loaded, so the
		// switch is due between the two.
		Host.Run(2.7f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuSetsTheAnimatorAndMovesThePlayerTagTheCameraFollows()
	{
		Menu();
		Done_Menu menu = Host.Find<Done_Menu>();
		Animator anim = menu.GetComponent<Animator>();
		menu.Continue();
		Assert.True(anim.GetBool("Slide"));
		// The menu keeps pairs of opposite flags, and setting one side clears the other. Slide and
		// SlideBack show this here, and Player1s and Player2s show it below.
		menu.ContinueBack();
		Assert.True(anim.GetBool("SlideBack"));
		Assert.False(anim.GetBool("Slide"));
		menu.TransformTag();
		menu.VetrineBack();
		menu.Player2r();
		Assert.True(anim.GetBool("Vetrine") && anim.GetBool("VetrineBack") && anim.GetBool("Player2s"));
		menu.Player1r();
		Assert.True(anim.GetBool("Player1s"));
		Assert.False(anim.GetBool("Player2s"));

		Transform camera = GameObject.FindWithTag("MainCamera").transform;
		// The camera follows whatever carries the Player tag. Choosing the third hero takes the
		// tag off menu.Player, and the camera glides to about x 6 within 2 s.
		Host.Find<Done_Move_Vetrine>().Player3();
		Assert.Equal("Untagged", menu.Player.tag);
		Host.Run(2f);
		Assert.InRange(camera.position.x, 5.9f, 6.1f);
		// ShopChange gives the tag to the camera itself and clears it from Player3.
		menu.ShopChange();
		Assert.Equal("Player", menu.MainCamera.tag);
		Assert.Equal("Untagged", menu.Player3.tag);
		// Putting the tag back on menu.Player brings the camera home to about x 0 within 2 s.
		menu.TransformTagBack();
		Assert.Equal("Player", menu.Player.tag);
		Host.Run(2f);
		Assert.InRange(camera.position.x, -0.1f, 0.1f);
		menu.Exit();
		Assert.True(Host.Quitting);
	}

	[Fact]
	public void LoadSceneShowsLoadingThenSpawnsTheHeroWithItsButtons()
	{
		Menu();
		Done_Menu menu = Host.Find<Done_Menu>();
		menu.LoadScene(2);
		Assert.True(menu.loadingImage.activeSelf);
		// The level switch is due between 2.9 s and 3.1 s after LoadScene, which is why Level runs
		// 3.1 s.
		Host.Run(2.9f);
		Assert.Equal(1, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);
		GameObject hero = GameObject.FindWithTag("Player");
		Assert.NotNull(hero.GetComponent<playermov>());
		// Button pack 0 goes with hero choice 0 and is still hidden when the level starts. It is
		// shown 1.5 s later.
		Assert.False(Ui<Done_ButtonChange>().ButtonGetPack[0].activeSelf);
		Host.Run(1.5f);
		Assert.True(Ui<Done_ButtonChange>().ButtonGetPack[0].activeSelf);
		Assert.InRange(GameObject.FindWithTag("MainCamera").transform.position.y, 1.9f, 2.1f);
	}

	[Fact]
	public void ChosenHeroIsSavedAndSpawnedAfterARestart()
	{
		Menu();
		Host.Find<Done_Move_Vetrine>().Player2();
		// Called after the second hero was shown, ChangePlayer1 stores 2 as numberPlayer and sets
		// that hero's Victory flag.
		Shop().ChangePlayer1();
		Assert.Equal(2, PlayerPrefs.GetInt("numberPlayer"));
		Assert.True(Host.Find<Done_Menu>().Player2.GetComponentInChildren<Animator>().GetBool("Victory"));
		Shop().ChangePlayerClose();
		Assert.False(Shop().Change2.activeSelf);

		// Reset and Register repeat the GameTest constructor to simulate a fresh start. Level then
		// saves 3, and choice 3 gets a playermovP2 hero with button pack 2.
		Host.Reset();
		Scenes.Register();
		GameObject hero = Level(3);
		Assert.NotNull(hero.GetComponent<playermovP2>());
		Host.Run(1.5f);
		Assert.True(Ui<Done_ButtonChange>().ButtonGetPack[2].activeSelf);
	}

	[Fact]
	public void BuyingAHeroTakesCoinsAndOpensItForLaterStarts()
	{
		PlayerPrefs.SetInt("Coint", 1500);
		Menu();
		Done_ScorePoints coins = Host.Find<Done_ScorePoints>();
		// With 1500 coins the third hero cannot be bought. Its sorry panel shows and the coins
		// stay at 1500, so its price is above 1500.
		coins.ShopPlayer3();
		Assert.True(Shop().SorryNotOpen3.activeSelf);
		Assert.Equal(1500, Done_ScorePoints.coint);
		Shop().SorryClosed();
		Assert.False(Shop().SorryNotOpen3.activeSelf);

		coins.ShopPlayer2();
		Assert.True(Shop().itsOpen2.activeSelf && Shop().ChangeButton2.activeSelf);
		Assert.False(Shop().Shop1.activeSelf);
		// The purchase is saved with a delay: savenum still reads 0 at 2.1 s and reads 2 by 2.3 s.
		// Coins fall from 1500 to 500, a price of 1000.
		Host.Run(2.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("savenum"));
		Host.Run(0.2f);
		Assert.Equal(2, PlayerPrefs.GetInt("savenum"));
		Assert.Equal(500, PlayerPrefs.GetInt("Coint"));

		// Loading the menu again checks that the purchase carries into the next menu scene,
		// opening only the second hero.
		Menu();
		Assert.True(Shop().itsOpen2.activeSelf);
		Assert.False(Shop().itsOpen3.activeSelf);
	}

	[Fact]
	public void UpgradingAStatCostsCoinsAndRefreshRestoresTheDefaults()
	{
		PlayerPrefs.SetInt("Coint", 100);
		Menu();
		Host.Frame();
		Shop().GetStats1();
		Assert.True(Shop().Stats_Panel[0].activeSelf && Shop().image_Yes[1].enabled);
		Assert.False(Shop().image_Yes[0].enabled);
		// SpeedPlus raises the saved speed from 6.5, the value Refresh restores below, to 7.5. The
		// hero's first stat text shows it with a leading space.
		Host.Find<Done_ScorePoints>().SpeedPlus();
		Assert.Equal(7.5f, PlayerPrefs.GetFloat("SpeedM"));
		playermov hero = Host.Find<Done_Menu>().Player.GetComponent<playermov>();
		Assert.Equal(" 7.5", hero.Text[0].text);
		Assert.False(Shop().Stats_Panel[0].activeSelf);

		// What is left after the speed upgrade no longer covers a jump upgrade. The first hero's
		// sorry panel shows and JumpH stays at 50.
		Host.Find<Done_ScorePoints>().JumpPlus();
		Assert.True(Shop().SorryNotOpen0.activeSelf);
		Assert.Equal(50f, playermov.JumpH);

		hero.Refresh();
		Assert.Equal(6.5f, PlayerPrefs.GetFloat("SpeedM"));
	}

	[Fact]
	public void TooFewCoinsForASecondOrThirdHeroStatShowsThatHerosShopMessage()
	{
		PlayerPrefs.SetInt("Coint", 99);
		Menu();
		Host.Frame();
		// With 99 coins, the P1 methods report through the second hero's sorry panel and the P2
		// methods through the third's. The coins are left untouched.
		Host.Find<Done_ScorePoints>().EvasionPlusP1();
		Assert.True(Shop().SorryNotOpen2.activeSelf);
		Host.Find<Done_ScorePoints>().SpeedPlusP2();
		Assert.True(Shop().SorryNotOpen3.activeSelf);
		Assert.False(Shop().SorryNotOpen0.activeSelf);
		Assert.Equal(99, Done_ScorePoints.coint);
	}

	[Fact]
	public void CoinsAndHighScoreAreShownAndSaved()
	{
		PlayerPrefs.SetInt("Coint", 40);
		PlayerPrefs.SetInt("highscore", 10);
		Menu();
		Host.Frame();
		Done_ScorePoints points = Host.Find<Done_ScorePoints>();
		Assert.Equal(" 40", points.GetComponent<Text>().text);
		// Each frame the display reads the static score and coins and saves the coins. A score of
		// 5, below the saved 10, must leave the high score alone.
		Done_ScorePoints.score = 5;
		Done_ScorePoints.coint = 55;
		Host.Frame();
		Assert.Equal(" 10", points.highscoreText.text);
		Assert.Equal(55, PlayerPrefs.GetInt("Coint"));
		// A score of 12 beats the saved 10, so it is both saved and shown.
		Done_ScorePoints.score = 12;
		Host.Frame();
		Assert.Equal(12, PlayerPrefs.GetInt("highscore"));
		Assert.Equal(" 12", points.highscoreText.text);
	}

	[Fact]
	public void LevelSelectUncoversTheLevelsDone()
	{
		PlayerPrefs.SetInt("lvlhighscore", 3);
		Menu();
		Done_leveOpenl levels = Host.Find<Done_leveOpenl>();
		// The reveal is timed. Image 0 is still off at 0.2 s. By 0.3 s the images up to index 2
		// are on for a count of 3. By 1.6 s cover 2 is destroyed while cover 3 stays.
		Host.Run(0.2f);
		Assert.False(levels.image[0].enabled);
		Host.Run(0.1f);
		Assert.True(levels.image[2].enabled);
		Assert.False(levels.image[3].enabled);
		Host.Run(1.3f);
		Assert.False(levels.Game2Object[2]);
		Assert.True(levels.Game2Object[3]);
	}

	[Fact]
	public void LevelCountPastTenOpensAllTen()
	{
		// A count of 12 must open all ten levels, the last one being index 9.
		PlayerPrefs.SetInt("lvlhighscore", 12);
		Menu();
		Host.Run(1.8f);
		Done_leveOpenl levels = Host.Find<Done_leveOpenl>();
		Assert.True(levels.image[9].enabled);
		Assert.False(levels.Game2Object[9]);
	}
}
