using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
	public LevelTests() => Host.Reset();

	[Fact]
	public void FinishingALevelSavesTheCountAndShowsTheVictoryPanel()
	{
		PlayerPrefs.SetInt("lvlhighscore", 3);
		var controller = new GameObject("GameController") { tag = "GameController" };
		controller.AddComponent<Done_ScorelvlNum>();
		new GameObject("Select") { tag = "Enemy" }.AddComponent<Done_leveOpenl>();
		var ui = new GameObject("UI") { tag = "UIObject" };
		ui.AddComponent<Animator>();
		var victory = new GameObject("Victory");
		victory.SetActive(false);
		ui.AddComponent<Done_Savelvlnumber>().VictoryEnd = victory;
		var hero = new GameObject("Hero") { tag = "Player" };
		hero.AddComponent<Collider>();
		new GameObject("Body").transform.parent = hero.transform;
		hero.transform.FindChild("Body").gameObject.AddComponent<Animator>();
		var mov = hero.AddComponent<playermov>();
		mov.Text = new[] { new GameObject("a").AddComponent<UnityEngine.UI.Text>(), new GameObject("b").AddComponent<UnityEngine.UI.Text>(), new GameObject("c").AddComponent<UnityEngine.UI.Text>() };
		var finish = new GameObject("Finish") { tag = "Finish" };
		finish.AddComponent<Collider>();
		Host.Frame();

		Host.Touch(hero, finish, "OnTriggerEnter");
		Host.Frame();

		Assert.Equal(4, PlayerPrefs.GetInt("lvlhighscore"));
		Assert.True(victory.activeSelf);
		Assert.True(ui.GetComponent<Animator>().GetBool("GameOver"));
		Assert.True(hero.GetComponentInChildren<Animator>().GetBool("Victory"));
		Assert.False(finish);
	}
}
