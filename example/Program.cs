/*
 * Plays the game once by script: builds the scenes, queues build index 0, then alternates fixed
 * 0.02 s frames with player actions. Report prints the scene, the hero and the saved level count
 * after each step. Check exits with code 1 at the first unmet expectation, so no later step runs
 * on a broken state.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: the engine loads build index 0 and runs frames; then a player's moves.
Scenes.Register();
// Only queues the load, which the first frame of Run carries out; Register must come first, or
// that index has no builder.
Application.LoadLevel(0);
Host.Run(0.6f);
Report("splash");
// The 30 frames above plus these 325 make 7.1 s of game time.
Host.Run(6.5f);
Check(Application.loadedLevel == 1, "the splash loads the menu by itself");
Report("menu");

Console.WriteLine("> choose the first hero, press LoadScene(2)");
GameObject.FindWithTag("Enemy").GetComponent<Done_RespawnPlayers>().ChangePlayer0();
Host.Find<Done_Menu>().LoadScene(2);
Host.Run(3.1f);
Check(Application.loadedLevel == 2 && GameObject.FindWithTag("Player") != null, "the level loads with the chosen hero");
Host.Run(1.5f);
Done_ButtonChange buttons = GameObject.FindWithTag("UIObject").GetComponent<Done_ButtonChange>();
Check(buttons.ButtonGetPack[0].activeSelf, "the hero's button pack is shown");
Report("level");

Console.WriteLine("> hold the right-move button for 1 s");
buttons.GetUpRight();
Host.Run(1f);
buttons.GetDownRight();
Report("walked");

Console.WriteLine("> the hero reaches the Finish trigger");
Host.Touch(GameObject.FindWithTag("Player"), GameObject.FindWithTag("Finish"), "OnTriggerEnter");
Host.Frame();
Check(PlayerPrefs.GetInt("lvlhighscore") == 1, "the finished level is counted and saved");
Report("finish");
return 0;

static void Report(string step)
{
	GameObject hero = GameObject.FindWithTag("Player");
	Console.WriteLine($"[{step}] scene {Application.loadedLevel}, hero {(hero ? hero.name + " at " + hero.transform.position : "none")}, levels done {PlayerPrefs.GetInt("lvlhighscore")}");
}

static void Check(bool ok, string what)
{
	Console.WriteLine((ok ? "ok: " : "FAILED: ") + what);
	if (!ok)
		Environment.Exit(1);
}
