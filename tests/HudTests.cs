/*
 * xUnit tests of the HUD: DialogButton clicks by mouse and by touch, the wide-screen fit applied
 * when a button is made, the texts and state that Start fills in, and the kill goal for each
 * level. They also drive the pause dialog's pause, resume, restart and quit buttons and check the
 * ad calls recorded in MoPubAds.calls. LoneButton makes a fresh button under HUD whose click
 * handler counts into clicks.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class HudTests : Scene
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with no clicks.
	/// </summary>
	int clicks;

	DialogButton LoneButton()
	{
		var b = Level.Button("TestButton", GameObject.Find("HUD"), -5, -4);
		b.TouchDown_Click_Event += sender => clicks++;
		// The frame runs before the button is handed back, so no test presses it in the frame in
		// which it was made.
		Host.Frame(Level.Step);
		return b;
	}

	[Fact]
	public void PressAndReleaseClicksOnceAndSpringsBack()
	{
		var b = LoneButton();
		l.Press(b.gameObject);
		Run(0.5f);
		// Held for half a second the button is at half scale, and half a second after release it
		// is back at 1.
		Assert.Equal(0.5f, b.transform.localScale.x);
		l.Release();
		Run(0.5f);
		Assert.Equal(1, clicks);
		Assert.Equal(1f, b.transform.localScale.x);
	}

	[Fact]
	public void SlidingOffBeforeReleaseClicksNothing()
	{
		var b = LoneButton();
		l.Press(b.gameObject);
		// The pointer moves onto begin_button before the release, so the release lands off the
		// pressed button.
		Input.mousePosition = l.hudCamera.WorldToScreenPoint(GameObject.Find("begin_button").transform.position);
		l.Release();
		Assert.Equal(0, clicks);
	}

	[Fact]
	public void AndroidTouchClicks()
	{
		// With the platform set to Android, touches alone must click: one frame with a Began
		// touch, then one with an Ended touch, at the button's screen point.
		Application.platform = RuntimePlatform.Android;
		var b = LoneButton();
		foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Ended })
		{
			Input.touches = new[] { new Touch { position = l.hudCamera.WorldToScreenPoint(b.transform.position), phase = phase } };
			Host.Frame(Level.Step);
		}
		Assert.Equal(1, clicks);
	}

	[Fact]
	public void AwakeFitsAWideScreen()
	{
		Screen.SetResolution(1920, 1080, false);
		var b = Level.Button("WideButton", GameObject.Find("HUD"), 3, 0);
		// Design height over width times screen width over height: 640/960 × 1920/1080 ≈ 1.1852,
		// which moves the button at x = 3 to about 3.5556 with no frame run.
		float fit = 640f / 960 * 1920 / 1080;
		Assert.Equal(fit, b.transform.localScale.x, 4);
		Assert.Equal(3 * fit, b.transform.localPosition.x, 4);
	}

	[Fact]
	public void StartFillsTheHudFromTheLevelTables()
	{
		Host.Frame(Level.Step);
		Assert.Equal("1750", GameObject.Find("text_reward").GetComponent<TextMesh>().text);
		Assert.Equal("Reach to Firing Point and  \n and kill all the Terrorists", l.objectivePanel.transform.GetChild(0).GetComponent<TextMesh>().text);
		Assert.Equal("Find The Terrorists", GameObject.Find("ObjectiveTextOnBar").GetComponent<TextMesh>().text);
		Assert.All(GameObject.FindGameObjectsWithTag("LightPole"), pole => Assert.NotNull(pole.GetComponent<BoxCollider>()));
		Assert.False(l.pauseButton.activeSelf);
		Assert.False(l.pauseDialog.activeSelf);
		// Start hides the banner and then loads the end-of-game interstitial.
		Assert.Equal(new[] { "hideBanner", "loadAd interstitialOnGpEnd" }, MoPubAds.calls);
		Run(1.5f);
		// The panel is at x = -0.4 after 1.5 s and has settled at -20 three seconds later.
		Assert.Equal(-0.4f, l.objectivePanel.transform.localPosition.x, 4);
		Run(3);
		Assert.Equal(-20f, l.objectivePanel.transform.localPosition.x);
	}

	[Theory]
	[InlineData(6, 3)]
	[InlineData(4, 2)]
	[InlineData(11, 3)]
	[InlineData(14, 2)]
	public void GoalIsTheFirstNonzeroKillCount(int level, int goal)
	{
		// Levels 6 and 11 need 3 normal kills and levels 4 and 14 need 2; the private count is
		// read by reflection.
		GameConstants.levelNo = level;
		Host.Frame(Level.Step);
		var gui = GameObject.Find("GUI").GetComponent<GUIcontrol>();
		Assert.Equal(goal, typeof(GUIcontrol).GetField("totalNormalKills", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui));
	}

	[Fact]
	public void NoAdsWhenTheyWereBoughtAway()
	{
		// With the remove-ads preference at 1, neither Start, Begin, pausing nor restarting may
		// make a single ad call.
		PlayerPrefs.SetInt(GameConstants.remove_Ads_Preference_Tag, 1);
		Begin();
		l.Click("PauseButton");
		l.Click("pause_restart_button");
		Assert.Empty(MoPubAds.calls);
	}

	[Fact]
	public void BeginShowsThePlayControls()
	{
		Begin();
		Assert.False(l.objectiveDialog.activeSelf);
		Assert.True(l.pauseButton.activeSelf);
		Assert.True(l.controller.activeSelf);
	}

	[Fact]
	public void PauseStopsTimeAndShowsTheDialog()
	{
		Begin();
		l.Click("PauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.True(GameConstants.isGamePaused);
		Assert.True(l.pauseDialog.activeSelf);
		Assert.False(l.controller.transform.GetChild(0).gameObject.activeSelf);
	}

	[Theory]
	[InlineData(true, false)]
	[InlineData(false, true)]
	public void PauseWhilePausedOrAfterGameOverChangesNothing(bool paused, bool over)
	{
		Begin();
		GameConstants.isGamePaused = paused;
		GameConstants.isGameOver = over;
		l.Click("PauseButton");
		// Pausing while already paused or after game over leaves time running and the dialog
		// hidden.
		Assert.Equal(1, Time.timeScale);
		Assert.False(l.pauseDialog.activeSelf);
	}

	[Fact]
	public void ResumeRestoresPlay()
	{
		Begin();
		l.Click("PauseButton");
		l.Click("pause_resume_button");
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameConstants.isGamePaused);
		Assert.False(l.pauseDialog.activeSelf);
		Assert.True(l.controller.transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void RestartResetsThePlayAndAsksForTheSameLevel()
	{
		Begin();
		l.Click("PauseButton");
		GameConstants.wasHeadShot = true;
		// The calls are cleared so that only what the restart itself records is compared.
		MoPubAds.calls.Clear();
		l.Click("pause_restart_button");
		Assert.Equal(new[] { "showAd interstitialOnGpEnd" }, MoPubAds.calls);
		Assert.True(l.loading.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameConstants.isGamePaused || GameConstants.wasHeadShot);
		// The level is asked for again by index, so the stub leaves loadedLevelName empty.
		Assert.Equal(6, GameConstants.levelNo);
		Assert.Equal(6, Application.loadedLevel);
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuAsksForTheMenu()
	{
		Begin();
		// ii is set to 2 first so that the 0 checked afterwards shows quitting resets it.
		MainMenuScript.ii = 2;
		l.Click("PauseButton");
		MoPubAds.calls.Clear();
		l.Click("pause_quit_button");
		Assert.Equal(new[] { "showBanner", "showAd interstitialOnGpEnd" }, MoPubAds.calls);
		Assert.True(l.loading.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, MainMenuScript.ii);
	}
}
