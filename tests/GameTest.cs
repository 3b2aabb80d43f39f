using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine afresh with the game's scenes registered, as the start does.
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		Scenes.Register();
	}

	protected static void Menu()
	{
		Application.LoadLevel(1);
		Host.Frame();
	}

	// Saves the hero choice (0, 2 or 3), then goes from the menu into level 2 as a player does.
	protected static GameObject Level(int hero)
	{
		PlayerPrefs.SetInt("numberPlayer", hero);
		Menu();
		Host.Find<Done_Menu>().LoadScene(2);
		Host.Run(3.1f);
		return GameObject.FindWithTag("Player");
	}

	protected static GameObject Thing(string tag, float x = 0f, float y = 0f)
	{
		GameObject g = Scenes.Make(tag, tag: tag);
		g.AddComponent<Collider>();
		g.transform.position = new Vector3(x, y, 0f);
		return g;
	}

	protected static T Ui<T>() => GameObject.FindWithTag("UIObject").GetComponent<T>();
	protected static Done_RespawnPlayers Shop() => GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>();
}

// Counts copies made of a prefab that carries it.
public class Counter : MonoBehaviour
{
	public static int made;
	void Awake() => made++;
}
