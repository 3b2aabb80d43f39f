/*
 * Builds small scenes by hand, outside the registered levels, to test the tutorial panel, the rate
 * prompt, rewarded ads, the music mixer and the camera with its map view. Helpers create the
 * objects each component expects and fill its public fields before the first frame runs it. Some
 * tests make a component twice, to check that a choice made on the first one still holds for the
 * next.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : GameTest
{
	/// <summary>
	/// Each call makes a new tutorial panel with nine hidden pages and six hint images. Calling it
	/// again later in a test shows whether a setting outlived the first panel.
	/// </summary>
	static Done_GameOver_Player Tutorial()
	{
		GameObject panel = Scenes.Make("Tutorial");
		panel.AddComponent<Animator>();
		Done_GameOver_Player tutorial = panel.AddComponent<Done_GameOver_Player>();
		tutorial.Regular = Scenes.Panels("Page", 9, panel.transform, false);
		tutorial.ImageReglar = Scenes.Images("Hint", 6, panel.transform);
		return tutorial;
	}

	[Fact]
	public void TutorialOpensStepByStepTurnsPagesAndCanBeTurnedOff()
	{
		Done_GameOver_Player tutorial = Tutorial();
		Animator anim = tutorial.GetComponent<Animator>();
		Host.Run(1.1f);
		Assert.True(anim.GetBool("PanelOpen"));
		Assert.False(tutorial.Regular[0].activeSelf);
		// Pages 0 and 8 appear by 1.6 s, after the panel was told to open at 1.1 s. The first hint
		// and page 7 follow by 4.1 s.
		Host.Run(0.5f);
		Assert.True(tutorial.Regular[0].activeSelf && tutorial.Regular[8].activeSelf);
		Host.Run(2.5f);
		Assert.True(tutorial.ImageReglar[0].enabled && tutorial.Regular[7].activeSelf);

		tutorial.Regular1();
		Assert.False(tutorial.Regular[0].activeSelf);
		Assert.True(tutorial.Regular[1].activeSelf);
		// Each page step swaps the hints about 2 s later: the old hint goes off and the one with
		// the new page's number comes on. After Regular5, that is hint 5.
		Host.Run(2f);
		Assert.False(tutorial.ImageReglar[0].enabled);
		Assert.True(tutorial.ImageReglar[1].enabled);
		tutorial.Regular2();
		tutorial.Regular3();
		tutorial.Regular4();
		tutorial.Regular5();
		Host.Run(2f);
		Assert.True(tutorial.ImageReglar[5].enabled);
		tutorial.Regular6();
		Assert.False(tutorial.ImageReglar[5].enabled);
		Assert.True(tutorial.Regular[6].activeSelf && anim.GetBool("Regular3"));

		// DontShow hides page 8 and must keep later tutorials from opening. A new panel is still
		// closed 2 s in, well past the 1.1 s it took before.
		tutorial.DontShow();
		Assert.False(tutorial.Regular[8].activeSelf);
		Done_GameOver_Player next = Tutorial();
		Host.Run(2f);
		Assert.False(next.GetComponent<Animator>().GetBool("PanelOpen"));
	}

	/// <summary>
	/// Every Start call in a test shares this prompt, so its state can be checked across many
	/// starts. Each test replaces it first.
	/// </summary>
	static GameObject prompt;

	/// <summary>
	/// Acts as one launch of the game: a new Done_FaceBookVote gets the shared prompt and a
	/// RussianObject, then one frame to decide whether to show the prompt.
	/// </summary>
	static Done_FaceBookVote Start()
	{
		Done_FaceBookVote vote = Scenes.Make("Vote").AddComponent<Done_FaceBookVote>();
		vote.gameObject = prompt;
		vote.RussianObject = Scenes.Make("Russian");
		Host.Frame();
		return vote;
	}

	[Fact]
	public void RatePromptShowsOnTheFifthStartAndNotNowRestartsTheCount()
	{
		prompt = Scenes.Make("Prompt", active: false);
		for (int i = 0; i < 4; i++)
			Start();
		Assert.False(prompt.activeSelf);
		Done_FaceBookVote vote = Start();
		Assert.True(prompt.activeSelf);
		vote.NotNow();
		Assert.False(prompt.activeSelf);
		// NotNow restarts the count, so four more starts must stay quiet.
		for (int i = 0; i < 4; i++)
			Start();
		Assert.False(prompt.activeSelf);
		Start().Rate();
		Assert.False(prompt.activeSelf);
		// After Rate, five more starts, the number that showed the prompt before, no longer bring
		// it back.
		for (int i = 0; i < 5; i++)
			Start();
		Assert.False(prompt.activeSelf);
	}

	[Fact]
	public void RatePromptNeverShowsAfterDontShow()
	{
		prompt = Scenes.Make("Prompt", active: false);
		// DontShow on the very first start keeps the prompt away for ten starts, twice the number
		// that would show it.
		Start().DontShow();
		for (int i = 0; i < 10; i++)
			Start();
		Assert.False(prompt.activeSelf);
	}

	[Fact]
	public void OnlyAFinishedAdGivesCoins()
	{
		Done_AdsUnity ads = Scenes.Make("Ads").AddComponent<Done_AdsUnity>();
		Done_ScorePoints.coint = 0;
		// Only the Finished result pays, adding 100 coins. The earlier calls, the last one
		// Skipped, leave the count at 0.
		ads.ShowRewardedAd();
		Advertisement.testResult = ShowResult.Skipped;
		ads.ShowRewardedAd();
		Assert.Equal(0, Done_ScorePoints.coint);
		Advertisement.testResult = ShowResult.Finished;
		ads.ShowRewardedAd();
		Assert.Equal(100, Done_ScorePoints.coint);
	}

	[Fact]
	public void MusicPlaysARandomClipAndAnotherWhenItEnds()
	{
		GameObject player = Scenes.Make("Music");
		AudioSource audio = player.AddComponent<AudioSource>();
		Done_MixPlayed mix = player.AddComponent<Done_MixPlayed>();
		AudioClip[] clips = new AudioClip[6];
		// Clip i has 1000 × (i+1) samples at 1000 Hz, so the lengths run from 1 s to 6 s.
		for (int i = 0; i < 6; i++)
			clips[i] = AudioClip.Create("clip" + i, 1000 * (i + 1), 1, 1000, false);
		(mix.otherClip, mix.otherClip1, mix.otherClip3, mix.otherClip4, mix.otherClip5, mix.otherClip6) = (clips[0], clips[1], clips[2], clips[3], clips[4], clips[5]);
		Host.Frame();
		AudioClip first = audio.clip;
		Assert.Contains(first, clips);
		Assert.True(audio.isPlaying);
		// Clearing the clip makes the next pick visible. It stays null until just past the first
		// clip's length, and then one of the six is set again.
		audio.clip = null;
		Host.Run(first.length - 0.1f);
		Assert.Null(audio.clip);
		Host.Run(0.2f);
		Assert.Contains(audio.clip, clips);
	}

	[Fact]
	public void CameraFollowsThePlayerAndTheMapViewUntilUp()
	{
		Scenes.Make("Hero", tag: "Player").transform.position = new Vector3(4f, 0f, 0f);
		camerasmothfolowplayer follow = Scenes.Make("Camera", tag: "MainCamera").AddComponent<camerasmothfolowplayer>();
		follow.offset = new Vector3(0f, 2f, 0f);
		follow.mapPosition = new Vector3(0f, 50f, 0f);
		Done_MapLook map = Scenes.Make("Map").AddComponent<Done_MapLook>();
		map.bb = Scenes.Images("Map", 2, null);
		// Map image bb[0] must come on between 1.9 s and 2.1 s. By then the smoothed camera has
		// nearly reached the hero's x 4 and the offset's y 2, coming from below.
		Host.Run(1.9f);
		Assert.False(map.bb[0].enabled);
		Host.Run(0.2f);
		Assert.True(map.bb[0].enabled);
		Assert.InRange(follow.transform.position.x, 3.9f, 4f);
		Assert.InRange(follow.transform.position.y, 1.9f, 2f);

		// OpenMap turns on bb[1] and sends the camera toward mapPosition, close to y 50 within 2
		// s. OpenCam returns it to the hero, coming back down to between y 2 and 2.5.
		map.OpenMap();
		Assert.True(map.bb[1].enabled);
		Host.Run(2f);
		Assert.InRange(follow.transform.position.y, 49f, 50f);
		map.OpenCam();
		Assert.False(map.bb[1].enabled);
		Host.Run(2f);
		Assert.InRange(follow.transform.position.y, 2f, 2.5f);
	}
}
