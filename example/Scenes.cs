/*
 * Builds each scene's objects and wiring in code. Register maps three scene names to builder
 * methods, which Engine.Load runs after clearing the old objects and before sending OnEnable. Main
 * builds the menu with its panels, sound button, store and ad objects. Loading builds one object
 * with a loading script and an interstitial. CityPlane builds the plane, the HUD with its texts,
 * panels and cameras, and twelve mission roots, each holding rings and a finish. Make and Text
 * create, parent and activate the objects.
 */
using UnityEngine;

/// <summary>
/// The game's scenes, wired in code as the scene files would wire them. Blank placeholders stand for
/// the art; panels and missions start hidden, as the scripts expect.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.Register("Main", Main);
		Engine.Register("Loading", Loading);
		Engine.Register("city plane", CityPlane);
	}

	public static void Main()
	{
		// Scene roots get a null parent. SoundButton and AdButton sit under MainPanel, so hiding
		// that panel hides them too.
		MainmenuScript menu = Make("Menu", null).AddComponent<MainmenuScript>();
		menu.Panel = Make("MainPanel", null);
		menu.panel2 = Make("QuitPanel", null, false);
		menu.soundbutton = Make("SoundButton", menu.Panel).AddComponent<UIButton>();
		menu.gameObject.AddComponent<BannerHandle>().isBanner = true;
		Make("Store", null).AddComponent<IAPHandler>().removeAdsId = "remove_ads";
		OnClickAd bannerButton = Make("AdButton", menu.Panel).AddComponent<OnClickAd>();
		bannerButton.adTriggerType = AdTriggerType.OnClick;
		bannerButton.adCategory = AdCategory.Banner;
	}

	public static void Loading()
	{
		GameObject loading = Make("Loading", null);
		loading.AddComponent<LoadingScript>();
		loading.AddComponent<InterstitialHandle>().AdsSeqNo = 1;
	}

	public static void CityPlane()
	{
		GameLogic logic = Make("GameControl", null).AddComponent<GameLogic>();
		GameObject plane = Make("plane", null);
		// The plane starts 50 above the flat ground, which the altimeter test reads as its first
		// ALT label.
		plane.transform.localPosition = new Vector3(0f, 50f, 0f);
		plane.AddComponent<Collider>();
		PlaneController controller = plane.AddComponent<PlaneController>();
		controller.engineAudioSource = plane.AddComponent<AudioSource>();
		controller.engineAudioSource.clip = new AudioClip { name = "engine" };
		GameObject hud = Make("HUD", null);
		Gui gui = logic.gui = hud.AddComponent<Gui>();
		hud.AddComponent<GuiTextures>().statTexture = new Texture2D { name = "stat" };
		hud.AddComponent<GuiScale>().font = new Font { name = "hud" };
		gui.guigi = hud.AddComponent<guialtimeter>();
		gui.guigi.altitude = plane.AddComponent<AltitudeCalculateScript>();
		gui.radar = hud.AddComponent<RadarSystem>();
		hud.AddComponent<BannerHandle>();
		gui.skin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };
		gui.timeCount = Text("Txt_Count", hud);
		gui.Notify_str = Text("Txt_Notify", hud);
		gui.Notify_str.fontStyle = FontStyle.Bold;
		gui.EngineStarting = Text("Txt_Engine", hud);
		// The chained assignment gives Gui and the controller one shared GUIText.
		gui.UPtext = controller.UPtext = Text("Txt_Up", hud);
		controller.ringNotify = Text("Txt_Ring", hud);
		gui.PausePanel = Make("PausePanel", hud, false);
		gui.ExitPanel = Make("ExitPanel", hud, false);
		gui.FailedPanel = Make("FailedPanel", hud, false);
		gui.uimissionall = Make("AllLevelsPanel", hud, false);
		gui.congratulationMenu = Make("WinPanel", hud, false);
		gui.congratulationMenu.AddComponent<OnClickAd>();
		gui.congratulationMenu.AddComponent<HideNextButton>().nextButton = Make("NextButton", gui.congratulationMenu);
		gui.uipause = Make("PauseButton", hud);
		gui.uicamera = Make("CameraButton", hud);
		gui.gear = Make("Gear", hud);
		gui.mainarrow = Make("Arrow", hud);
		gui.mainarrow.AddComponent<GUITexture>().pixelInset = new Rect(10f, 20f, 64f, 64f);
		gui.Touch_control = logic.controls = Make("TouchControls", hud);
		// Only the first camera starts active, and the camera test steps through them in array
		// order.
		gui._camera_obj = new[] { Make("Camera1", null), Make("Camera2", null, false), Make("Camera3", null, false) };
		gui.camera = gui._camera_obj[0];
		// 12 missions of three rings and a finish; the last has five rings, three of them moving.
		logic.maxLevelNo = 11;
		logic.levels = new GameObject[12];
		gui.StartTime = new int[12];
		for (int i = 0; i < 12; i++)
		{
			// Each mission allows ten seconds more than the one before: mission 1 gets 60, mission
			// 12 gets 170.
			gui.StartTime[i] = 60 + 10 * i;
			logic.levels[i] = Make("Mission" + (i + 1), null, false);
			for (int ring = 1; ring <= (i == 11 ? 5 : 3); ring++)
			{
				GameObject ringObject = Make("ring" + ring, logic.levels[i]);
				// Rings stand 100 apart along z, so ring5 of mission 12 sits at 500. Children are
				// added ring1 first and finish last.
				ringObject.transform.localPosition = new Vector3(0f, 40f, 100f * ring);
				ringObject.AddComponent<Collider>();
			}
			GameObject finish = Make("finish", logic.levels[i]);
			finish.AddComponent<Collider>();
			finish.AddComponent<MissionCompletedScript>().gui = gui;
		}
		Level18RingMoveMent moving = logic.levels[11].AddComponent<Level18RingMoveMent>();
		// GetChild follows the order children were added, so 2, 3 and 4 are ring3, ring4 and
		// ring5, and the finish is at 5.
		moving.ring3 = logic.levels[11].transform.GetChild(2).gameObject;
		moving.ring4 = logic.levels[11].transform.GetChild(3).gameObject;
		moving.ring5 = logic.levels[11].transform.GetChild(4).gameObject;
	}

	/// <summary>
	/// During loading, SetActive sends no OnEnable because Engine.loading is set. Load then
	/// notifies only objects active in the hierarchy, so one made with active false hears nothing
	/// until it is shown.
	/// </summary>
	private static GameObject Make(string name, GameObject parent, bool active = true)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent?.transform;
		made.SetActive(active);
		return made;
	}

	private static GUIText Text(string name, GameObject hud)
	{
		GUIText text = Make(name, hud).AddComponent<GUIText>();
		text.fontSize = 20;
		text.pixelOffset = new Vector2(0f, 40f);
		return text;
	}
}
