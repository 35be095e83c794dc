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
		Console.SetOut(output);
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		AudioListener.pause = false;
		GlovalScript.soundTurnOffFlag = false;
		Screen.SetResolution(1280, 720, false);
		Engine.quit = false;
	}

	private static GameLogic Logic => GameObject.Find("GameControl").GetComponent<GameLogic>();

	private static Gui Hud => GameObject.Find("HUD").GetComponent<Gui>();

	private static bool Shown(string name) => GameObject.Find(name) != null;

	private string[] Printed(string start) => output.ToString().Split('\n').Where(l => l.StartsWith(start)).ToArray();

	private static void Open(string scene)
	{
		Engine.Load(scene);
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
	public void AltimeterReadsTheGroundBelowTheHeightOnTheHud()
	{
		Open("city plane");
		Assert.Contains("label ALT: 60 m", Printed("label "));
		Transform plane = GameObject.Find("plane").transform;
		AltitudeCalculateScript altitude = plane.GetComponent<AltitudeCalculateScript>();
		plane.localPosition = new Vector3(0f, 15f, 0f);
		Engine.Frame();
		Assert.Equal(25, altitude.Altitude);
		plane.localPosition = new Vector3(0f, -5.5f, 0f);
		Engine.Frame();
		Assert.Equal(-5, altitude.Altitude);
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
		Assert.Equal(bought ? new string[0] : new[] { "ad: banner shown", "ad: banner shown", "ad: interstitial 1", "ad: banner hidden", "ad: interstitial 0" }, Printed("ad: "));
	}
}
