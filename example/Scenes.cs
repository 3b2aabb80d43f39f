/*
 * Builds, in code, each scene the game's scripts load, holding only what those scripts look up.
 * Register runs once before any load: it makes the shot, effect and hero prefabs, which the frame
 * loop and tag lookups skip, and stores one builder per build index. Host calls a builder only
 * when that index loads, after destroying every object whose root is neither a prefab nor kept.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part for this game: each scene the scripts load, built in code from the real
/// classes and registered under its build index. The scenes hold only what the scripts look up.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Hero prefabs made in Register and read by the menu builder; as prefabs they outlive every
	/// scene load.
	/// </summary>
	static GameObject hero1, hero2, hero3;

	public static void Register()
	{
		// The effect prefabs come first because each hero's script is given them; all three heroes
		// share these same four objects.
		GameObject shot = Host.Prefab("Shot");
		shot.tag = "Fire";
		shot.AddComponent<Rigidbody>();
		shot.AddComponent<Collider>();
		shot.AddComponent<Done_Mover>().speed = 20f;
		GameObject explosion = Host.Prefab("Explosion");
		explosion.AddComponent<Done_DestroyByTime>().lifetime = 1f;
		GameObject circle = Host.Prefab("Circle");
		circle.AddComponent<Done_DestroyByTime>().lifetime = 0.5f;
		GameObject shield = Host.Prefab("DefenseCircle");
		shield.AddComponent<SphereRoll>();
		hero1 = Hero<playermov>("Hero1", shot, explosion, circle, shield);
		hero2 = Hero<playermovP1>("Hero2", shot, explosion, circle, shield);
		hero3 = Hero<playermovP2>("Hero3", shot, explosion, circle, shield);
		Host.Register(0, Splash);
		Host.Register(1, Menu);
		Host.Register(2, Level);
	}

	/// <summary>
	/// The GameObject constructor lists the object with Host at once, so it is live unless it or a
	/// parent is inactive or its root is a prefab.
	/// </summary>
	public static GameObject Make(string name, Transform parent = null, string tag = "Untagged", bool active = true)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// The component gets a child object of its own, named for its role; its Awake runs at once
	/// unless the root is a prefab.
	/// </summary>
	static T Add<T>(string name, Transform parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

	public static GameObject[] Panels(string name, int count, Transform parent, bool active)
	{
		var panels = new GameObject[count];
		for (int i = 0; i < count; i++)
			panels[i] = Make(name + i, parent, active: active);
		return panels;
	}

	public static Image[] Images(string name, int count, Transform parent)
	{
		var images = new Image[count];
		for (int i = 0; i < count; i++)
		{
			images[i] = Add<Image>(name + i, parent);
			images[i].enabled = false;
		}
		return images;
	}

	/// <summary>
	/// Each name given to SetField must match a field of T; otherwise GetField returns null and
	/// SetValue throws.
	/// </summary>
	static GameObject Hero<T>(string name, GameObject shot, GameObject explosion, GameObject circle, GameObject shield) where T : MonoBehaviour, new()
	{
		GameObject hero = Host.Prefab(name);
		hero.tag = "Player";
		hero.AddComponent<Rigidbody>();
		hero.AddComponent<AudioSource>();
		hero.AddComponent<Collider>();
		GameObject body = Make("Player", hero.transform);
		body.AddComponent<Animator>();
		body.AddComponent<ParticleSystem>();
		T mov = hero.AddComponent<T>();
		Host.SetField(mov, "shot", shot);
		Host.SetField(mov, "shotSpawn", Make("ShotSpawn", hero.transform).transform);
		Host.SetField(mov, "explosion", explosion);
		Host.SetField(mov, "_circle_explosion", circle);
		Host.SetField(mov, "DefenseCircle", shield);
		Host.SetField(mov, "timestoper", 5f);
		Host.SetField(mov, "Text", new[] { Add<Text>("Speed", hero.transform), Add<Text>("Jump", hero.transform), Add<Text>("Evasion", hero.transform) });
		return hero;
	}

	/// <summary>
	/// Rebuilt in each scene that needs one; its script eases toward the Player-tagged object plus
	/// this offset, 2 up and 10 back.
	/// </summary>
	static void Camera() => Make("Main Camera", tag: "MainCamera").AddComponent<camerasmothfolowplayer>().offset = new Vector3(0f, 2f, -10f);

	static void Splash()
	{
		GameObject logo = Make("Logo");
		logo.AddComponent<AudioSource>();
		Add<Animator>("Logotip", logo.transform);
		Done_LogoMenu menu = logo.AddComponent<Done_LogoMenu>();
		Host.SetField(menu, "loadingText", Add<Text>("Loading", logo.transform));
		menu.PlayerLogotip = Make("PlayerLogotip", logo.transform, active: false);
	}

	static void Menu()
	{
		// Level builds no controller, spawner or hero, so after index 2 loads these exist only if
		// this root was marked kept or a script creates them.
		GameObject controller = Make("GameController", tag: "GameController");
		controller.AddComponent<Done_Dont_Destroy_Onload>();
		Done_RespawnPlayersDontDestroy spawner = controller.AddComponent<Done_RespawnPlayersDontDestroy>();
		spawner.Player1 = hero1;
		spawner.Player2 = hero2;
		spawner.Player3 = hero3;
		spawner.playerSpawn = Make("PlayerSpawn", controller.transform).transform;
		controller.AddComponent<Done_ScorelvlNum>();
		Camera();

		GameObject root = Make("Menu");
		root.AddComponent<Animator>();
		Done_Menu menu = root.AddComponent<Done_Menu>();
		menu.loadingImage = Make("LoadingImage", root.transform, active: false);
		menu.loadingImageScene2 = Make("LoadingImage2", root.transform, active: false);
		Host.SetField(menu, "loadingText", Add<Text>("LoadingText", root.transform));
		Host.SetField(menu, "loadingTextScene2", Add<Text>("LoadingText2", root.transform));
		menu.MainCamera = Make("CameraPoint", root.transform);
		// Each copy gets Awake and a reset started flag, and fields pointing inside the prefab are
		// remapped: the copy's shotSpawn and Text array point at its own children, while shot,
		// explosion, circle and shield still point at the shared prefabs.
		menu.Player = (GameObject)Object.Instantiate(hero1, new Vector3(0f, 0f, 0f), Quaternion.identity);
		menu.Player2 = (GameObject)Object.Instantiate(hero2, new Vector3(3f, 0f, 0f), Quaternion.identity);
		menu.Player3 = (GameObject)Object.Instantiate(hero3, new Vector3(6f, 0f, 0f), Quaternion.identity);
		// Only the first copy keeps the Player tag, so the camera and any FindWithTag("Player") in
		// the menu get menu.Player.
		menu.Player2.tag = menu.Player3.tag = "Untagged";
		Done_Move_Vetrine showcase = root.AddComponent<Done_Move_Vetrine>();
		showcase.Player1r = menu.Player;
		showcase.Player2r = menu.Player2;
		showcase.Player3r = menu.Player3;

		GameObject select = Make("Select", tag: "Enemy");
		Done_RespawnPlayers shop = select.AddComponent<Done_RespawnPlayers>();
		// The fields below take shown[0..7] and hidden[0..6] in index order.
		GameObject[] shown = Panels("Shown", 8, select.transform, true);
		GameObject[] hidden = Panels("Hidden", 7, select.transform, false);
		shop.Shop1 = shown[0];
		shop.Shop2 = shown[1];
		shop.text2 = shown[2];
		shop.text3 = shown[3];
		shop.Change0 = shown[4];
		shop.Change2 = shown[5];
		shop.Change3 = shown[6];
		shop.ChangeButton0 = shown[7];
		shop.itsOpen2 = hidden[0];
		shop.itsOpen3 = hidden[1];
		shop.SorryNotOpen0 = hidden[2];
		shop.SorryNotOpen2 = hidden[3];
		shop.SorryNotOpen3 = hidden[4];
		shop.ChangeButton2 = hidden[5];
		shop.ChangeButton3 = hidden[6];
		shop.Stats_Panel = Panels("Stats", 3, select.transform, false);
		shop.image_Yes = Images("Yes", 9, select.transform);
		Done_leveOpenl levels = select.AddComponent<Done_leveOpenl>();
		levels.Game2Object = Panels("Cover", 10, select.transform, true);
		levels.image = Images("Level", 10, select.transform);

		GameObject coins = Make("Coins");
		coins.AddComponent<Text>();
		Done_ScorePoints score = coins.AddComponent<Done_ScorePoints>();
		score.highscoreText = Add<Text>("HighScore", coins.transform);
		score.scoreText = Add<Text>("Score", coins.transform);
	}

	static void Level()
	{
		Camera();
		GameObject ui = Make("UI", tag: "UIObject");
		ui.AddComponent<Animator>();
		Done_Savelvlnumber ends = ui.AddComponent<Done_Savelvlnumber>();
		ends.GameLose = Make("GameLose", ui.transform, active: false);
		ends.VictoryEnd = Make("VictoryEnd", ui.transform, active: false);
		// All three packs start hidden, yet Program expects ButtonGetPack[0] to be active once it
		// has run its frames, so a script has to show it.
		ui.AddComponent<Done_ButtonChange>().ButtonGetPack = Panels("ButtonPack", 3, ui.transform, false);
		// The Finish object carries a Collider, so Host.Touch hands the hero's OnTriggerEnter that
		// Collider rather than null.
		GameObject finish = Make("Finish", tag: "Finish");
		finish.AddComponent<Collider>();
		finish.transform.position = new Vector3(10f, 0f, 0f);
	}
}
