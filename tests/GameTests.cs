/*
 * Plays the scenes through Engine as the console program does, then checks what is shown, the game
 * state, stored prefs and the lines printed to a captured console. Each test starts in the
 * constructor, which resets the static state that the engine and scripts share. Open loads a scene
 * and runs one frame. Fly reports the plane entering each named trigger before one frame. Shown
 * and Printed read the results back.
 */
using System;
using System.IO;
using System.Linq;
using PlaneParking;
using Soomla.Store;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, played as the player plays it, then the rules the jobs rest on.
/// </summary>
public class GameTests
{
	private readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// Each test instance has its own writer, so Printed sees only lines from the current test.
		Console.SetOut(output);
		Scenes.Register();
		// PlayerPrefs last for the whole run, so this clears whatever an earlier test stored.
		// Time.now and the fixed-step count are not reset and keep growing across tests.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		AudioListener.pause = false;
		GlovalScript.soundTurnOffFlag = false;
		Screen.SetResolution(1280, 720, false);
		Engine.quit = false;
	}

	private static GameLogic Logic => GameObject.Find("GameControl").GetComponent<GameLogic>();

	private static Gui Hud => GameObject.Find("HUD").GetComponent<Gui>();

	/// <summary>
	/// GameObject.Find skips objects that are not active in the hierarchy, so this is false for a
	/// hidden object and for a missing one alike.
	/// </summary>
	private static bool Shown(string name) => GameObject.Find(name) != null;

	private string[] Printed(string start) => output.ToString().Split('\n').Where(l => l.StartsWith(start)).ToArray();

	private static void Open(string scene)
	{
		Engine.Load(scene);
		// Load sends only OnEnable. Start runs in this frame, where GameLogic reads LevelNo and
		// sets its five-second countdown.
		Engine.Frame();
	}

	private static void Fly(params string[] triggers)
	{
		foreach (string trigger in triggers)
		{
			Engine.Enter("plane", trigger);
		}
		Engine.Frame();
	}

	[Fact]
	public void MainMenuCopiesTheStoredEnvironmentAndShowsTheBanner()
	{
		Global.setCurrentEnvironmentPrefabNum(3);
		Open("Main");
		Assert.Equal(3, Global.currentEnvironmentPrefabNum);
		Assert.Equal(new[] { "ad: banner shown" }, Printed("ad: "));
	}

	[Fact]
	public void PlayResetsTheEnvironmentAndAsksForLevelSelect()
	{
		Global.setCurrentEnvironmentPrefabNum(3);
		Open("Main");
		Engine.Click("Menu", "play");
		Engine.Frame();
		Assert.Equal(0, Global.currentEnvironmentPrefabNum);
		Assert.Equal(0, Global.getCurrentEnvironmentPrefabNum());
		// SelectLevel is not registered, so the load that runs at the end of the frame only prints
		// the build-settings message.
		Assert.Single(Printed("Scene 'SelectLevel' couldn't be loaded"));
	}

	[Fact]
	public void SoundButtonFlipsTheFlagTheSpriteAndTheMute()
	{
		Open("Main");
		UIButton button = GameObject.Find("SoundButton").GetComponent<UIButton>();
		Assert.Equal("btn_sound_pressed", button.normalSprite);
		Engine.Click("Menu", "sound");
		Engine.Frame();
		Assert.True(GlovalScript.soundTurnOffFlag);
		Assert.Equal("btn_sound_normal", button.normalSprite);
		Assert.Equal(0f, AudioListener.volume);
		Engine.Click("Menu", "sound");
		Engine.Frame();
		Assert.Equal("btn_sound_pressed", button.normalSprite);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void RateMoreAndPrivacyOpenTheirUrls()
	{
		Open("Main");
		Engine.Click("Menu", "rate");
		Engine.Click("Menu", "more");
		Engine.Click("Menu", "Privacy");
		Assert.Equal(new[] { "url https://play.google.com/store/apps/details?id=YOUR_APP_ID", "url https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID", "url http://www.zendador.example/privacy-policy.php" }, Printed("url "));
	}

	[Fact]
	public void QuitDialogSwapsThePanelsAndYesQuits()
	{
		Open("Main");
		Engine.Click("Menu", "quit");
		Assert.False(Shown("MainPanel"));
		Assert.True(Shown("QuitPanel"));
		Engine.Click("Menu", "home");
		Assert.True(Shown("MainPanel"));
		Assert.False(Shown("QuitPanel"));
		Engine.Click("Menu", "quit");
		Engine.Click("Menu", "no_btn");
		Assert.True(Shown("MainPanel"));
		Assert.False(Shown("QuitPanel"));
		Engine.Click("Menu", "yes_btn");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LoadingScreenShowsAnInterstitialAndLoadsCityPlane()
	{
		Open("Loading");
		Assert.Equal(new[] { "ad: interstitial 1" }, Printed("ad: "));
		Assert.True(Shown("GameControl"));
	}

	[Fact]
	public void MissionStartCountsDownThenShowsTheHud()
	{
		Open("city plane");
		// This is 250 frames of 0.02 s. Together with the fixed step in Open's frame, fixedTime
		// reaches startTime, five seconds past Start, so FixedUpdate switches to Ingame.
		Engine.Wait(5f);
		Assert.Equal(GameLogic.enumGameState.Ingame, Logic.gameState);
		// ALT labels are filtered out because the altimeter draws throughout. The countdown and
		// the opening HUD are the first seven other labels.
		Assert.Equal(new[] { "label 4", "label 3", "label 2", "label 1", "label MISSION 1", "label [Time: 60/60s]", "label [WayPoints: 3 ]" }, Printed("label ").Where(l => !l.Contains("ALT")).Take(7));
		Assert.Equal("CHANGE GEAR!", Hud.EngineStarting.text);
	}

	[Fact]
	public void RingFlownThroughHidesAndLowersTheCount()
	{
		Open("city plane");
		Engine.Wait(5f);
		Fly("ring1");
		Assert.False(Shown("ring1"));
		// Mission 1 has three rings and a finish, four children, so one ring leaves 3. The
		// waypoint label, expected at 2, leaves out the finish.
		Assert.Equal(3, Logic.ringsRemaining);
		Assert.Contains("label [WayPoints: 2 ]", Printed("label "));
	}

	[Fact]
	public void MissionCompleteShowsTheWinPanelAndNextStartsTheNextMission()
	{
		Open("city plane");
		Engine.Wait(5f);
		Fly("ring1", "ring2", "ring3", "finish");
		Assert.Equal(GameLogic.enumGameState.Win, Logic.gameState);
		Assert.True(Shown("WinPanel"));
		Assert.False(Shown("FailedPanel"));
		Assert.True(Shown("NextButton"));
		// The stored level is changed directly. The next button is expected hidden while it is 11,
		// the last index, and shown again at 10.
		PlayerPrefs.SetInt("LevelNo", 11);
		Engine.Frame();
		Assert.False(Shown("NextButton"));
		PlayerPrefs.SetInt("LevelNo", 10);
		Engine.Frame();
		Assert.True(Shown("NextButton"));
		Engine.Click("HUD", "NextButton");
		Engine.Frame();
		Assert.Equal(GameLogic.enumGameState.Starting, Logic.gameState);
		// NextLevel increments GameLogic's own levelNo, still 0 from Start, and stores 1 over the
		// 10 the test wrote.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
		Assert.True(Shown("Mission2"));
		Assert.False(Shown("Mission1"));
		Assert.False(Shown("WinPanel"));
	}

	[Fact]
	public void FinishReachedTooEarlyFailsTheMission()
	{
		Open("city plane");
		Engine.Wait(5f);
		Fly("finish");
		Assert.Equal(GameLogic.enumGameState.Failed, Logic.gameState);
		// 4 means nothing was counted off, because PlaneController leaves the finish to
		// MissionCompletedScript.
		Assert.Equal(4, Logic.ringsRemaining);
		Engine.Wait(1.4f);
		Assert.False(Shown("FailedPanel"));
		Engine.Wait(0.2f);
		Assert.True(Shown("FailedPanel"));
	}

	[Fact]
	public void TimeUpWarnsFailsFreezesAndRetryRestarts()
	{
		Open("city plane");
		Engine.Wait(54.5f);
		Assert.Equal("Time`s Up, Quick!", Hud.Notify_str.text);
		Assert.InRange(Hud.Notify_str.color.a, 0.3f, 0.7f);
		Engine.Wait(3.5f);
		Assert.InRange(Hud.Notify_str.color.a, 0.6f, 0.95f);
		Engine.Wait(6.1f);
		Assert.Equal("TIME OVER!", Hud.timeCount.text);
		Assert.Equal(GameLogic.enumGameState.Failed, Logic.gameState);
		Engine.Wait(1.6f);
		Assert.True(Shown("FailedPanel"));
		// The panel comes before the freeze: timeScale is still 1 when it shows and 0 half a
		// second later.
		Assert.Equal(1f, Time.timeScale);
		Engine.Wait(0.5f);
		Assert.Equal(0f, Time.timeScale);
		Engine.Click("HUD", "retryButtonPress");
		Engine.Frame();
		Assert.False(Shown("FailedPanel"));
		Engine.Wait(1.6f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(GameLogic.enumGameState.Starting, Logic.gameState);
		Assert.False(Shown("FailedPanel"));
		Assert.True(Shown("TouchControls"));
	}

	[Fact]
	public void LastMissionCompleteShowsAllLevelsComplete()
	{
		// This is stored before Open, so GameLogic.Start opens mission 12, the one with five
		// rings.
		PlayerPrefs.SetInt("LevelNo", 11);
		Open("city plane");
		Engine.Wait(5f);
		Fly("ring1", "ring2", "ring3", "ring4", "ring5", "finish");
		Assert.Equal(GameLogic.enumGameState.EndWin, Logic.gameState);
		Assert.True(Shown("AllLevelsPanel"));
		Assert.False(Shown("WinPanel"));
		Assert.Equal(new[] { "label Congratulations!", "label All levels complete" }, Printed("label ").TakeLast(2));
	}

	[Fact]
	public void PauseStopsTheClockAndResumesOrGoesToTheMenu()
	{
		Open("city plane");
		Engine.Key(KeyCode.Escape);
		// The key is only queued. Frame makes it held for this one frame, which is when the pause
		// is seen.
		Engine.Frame();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("PausePanel"));
		// At timeScale 0 each frame's deltaTime is 0, so neither Time.now nor the fixed steps
		// advance and the countdown stands still.
		Engine.Wait(10f);
		Assert.Equal(GameLogic.enumGameState.Starting, Logic.gameState);
		Engine.Click("HUD", "resumeButton");
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("PausePanel"));
		Engine.Click("HUD", "pauseButtonPress");
		Engine.Click("HUD", "MainMenuButtonPress");
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(Shown("Menu"));
	}

	[Fact]
	public void ExitDialogNoRestartsTheMissionAndYesGoesToTheMenu()
	{
		Open("city plane");
		Engine.Wait(5f);
		Fly("ring1");
		Engine.Click("HUD", "pauseButtonPress");
		Engine.Click("HUD", "quitButtonPress");
		Assert.True(Shown("ExitPanel"));
		Assert.False(Shown("PausePanel"));
		Engine.Click("HUD", "No_Button");
		Assert.False(Shown("ExitPanel"));
		// No restarts the mission, so the ring flown through is shown again.
		Assert.True(Shown("ring1"));
		Assert.Equal(GameLogic.enumGameState.Starting, Logic.gameState);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Engine.Wait(5f);
		Fly("finish");
		Engine.Key(KeyCode.Escape);
		Engine.Frame();
		Engine.Click("HUD", "quitButtonPress");
		Engine.Click("HUD", "No_Button");
		Engine.Wait(2.5f);
		Assert.True(GameObject.Find("plane").GetComponent<AudioSource>().isPlaying);
		Engine.Click("HUD", "pauseButtonPress");
		Engine.Click("HUD", "quitButtonPress");
		Engine.Click("HUD", "Yes_Button");
		Engine.Frame();
		Assert.True(Shown("Menu"));
	}

	[Fact]
	public void CameraButtonCyclesTheCamerasAndHidesTheArrowOnTheSecond()
	{
		Open("city plane");
		Engine.Click("HUD", "camera_button");
		Assert.True(Shown("Camera2"));
		Assert.False(Shown("Camera1"));
		Assert.False(Shown("Arrow"));
		Engine.Click("HUD", "camera_button");
		Assert.True(Shown("Camera3"));
		Assert.True(Shown("Arrow"));
		Engine.Click("HUD", "camera_button");
		Assert.True(Shown("Camera1"));
		Assert.False(Shown("Camera3"));
	}

	[Fact]
	public void AltimeterReadsTheGroundBelowTheHeightOnTheHud()
	{
		Open("city plane");
		// Physics.Raycast here treats y 0 as ground, so from a height of 50 the ray straight down
		// hits 50 away.
		Assert.Contains("label ALT: 50 m", Printed("label "));
		Transform plane = GameObject.Find("plane").transform;
		AltitudeCalculateScript altitude = plane.GetComponent<AltitudeCalculateScript>();
		plane.localPosition = new Vector3(0f, 15f, 0f);
		Engine.Frame();
		Assert.Equal(15, altitude.Altitude);
		plane.localPosition = new Vector3(0f, -5.5f, 0f);
		Engine.Frame();
		// Below ground, Raycast reports no hit, and a height of -5.5 is expected to read -5.
		Assert.Equal(-5, altitude.Altitude);
	}

	[Fact]
	public void HudScalesToTheScreen()
	{
		// This is set before the scene is built. Each size from Scenes.Text and the arrow's inset
		// is expected back doubled: 20 to 40, 40 to 80, 64 to 128.
		Screen.SetResolution(1600, 960, false);
		Open("city plane");
		GUIText count = Hud.timeCount;
		Assert.Equal(40, count.fontSize);
		Assert.Equal(80f, count.pixelOffset.y);
		Assert.Equal(new Rect(20f, 40f, 128f, 128f), GameObject.Find("Arrow").GetComponent<GUITexture>().pixelInset);
		Assert.Equal(FontStyle.Bold, count.fontStyle);
		Assert.Equal(new Color(0.9f, 0.3f, 0.2f, 1f), count.material.color);
		Assert.Equal(FontStyle.Normal, Hud.Notify_str.fontStyle);
		Assert.Equal(Color.white, Hud.Notify_str.material.color);
		Assert.Equal(new Color(0.149f, 0.47f, 0.384f, 1f), Hud.EngineStarting.material.color);
	}

	[Fact]
	public void Level18RingsSpinAndRing4TurnsOnlyAt80And98()
	{
		PlayerPrefs.SetInt("LevelNo", 11);
		Open("city plane");
		Transform ring3 = GameObject.Find("ring3").transform, ring4 = GameObject.Find("ring4").transform;
		float Climb()
		{
			float y = ring4.localPosition.y;
			Engine.Frame();
			return ring4.localPosition.y - y;
		}
		Engine.Wait(6f);
		// ring4 is expected to stay between 80 and 98 on y, climbing at 6 s, falling at 9 and
		// climbing again at 11, while ring3 turns and ring5 keeps the z of 500 from Scenes.
		Assert.InRange(ring4.localPosition.y, 80f, 98f);
		Assert.True(Climb() > 0f);
		Engine.Wait(3f);
		Assert.InRange(ring4.localPosition.y, 80f, 98f);
		Assert.True(Climb() < 0f);
		Engine.Wait(2f);
		Assert.True(Climb() > 0f);
		Assert.InRange(ring3.eulerAngles.y, 105f, 115f);
		Assert.Equal(500f, GameObject.Find("ring5").transform.localPosition.z);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AdsShowInEverySceneUnlessRemoveAdsWasBought(bool bought)
	{
		if (bought)
		{
			PlayerPrefs.SetString("RemoveAds", "true");
		}
		Open("Main");
		Engine.Click("AdButton", "OnClick");
		Open("Loading");
		Engine.Wait(5f);
		Fly("ring1", "ring2", "ring3", "finish");
		Assert.True(Shown("WinPanel"));
		// The expected order is two banners in the menu, interstitial 1 on the loading screen, a
		// banner hidden in city plane, and interstitial 0 when the win panel appears. A stored
		// RemoveAds of true silences all five.
		Assert.Equal(bought ? new string[0] : new[] { "ad: banner shown", "ad: banner shown", "ad: interstitial 1", "ad: banner hidden", "ad: interstitial 0" }, Printed("ad: "));
	}

	[Fact]
	public void RemoveAdsStaysUnpaidUntilTheMarketCompletesThePurchase()
	{
		Open("Main");
		// The store answers unpaid: the purchase starts but never completes, and the restore
		// finishes with nothing. RemoveAds is set only when OnMarketPurchase is raised with the
		// remove_ads item, and another item leaves it empty.
		Engine.Click("Store", "RemoveAds");
		Engine.Click("Store", "RestorePurchase");
		Assert.Contains("OnItemPurchaseStarted: remove_ads", Printed("On"));
		Assert.Contains("OnMarketPurchaseStarted: remove_ads", Printed("On"));
		Assert.Contains("Restore Transaction Finished With: True", Printed("Restore"));
		Assert.Equal("", PlayerPrefs.GetString("RemoveAds"));
		StoreEvents.OnMarketPurchase(new LifetimeVG("Coins", "", "coins", null), "", null);
		Assert.Equal("", PlayerPrefs.GetString("RemoveAds"));
		StoreEvents.OnMarketPurchase(new LifetimeVG("Remove Ads", "", "remove_ads", null), "", null);
		Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
		Assert.Equal("ad: banner hidden", Printed("ad: ").Last());
	}
}
