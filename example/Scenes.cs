using UnityEngine;

/// <summary>
/// The host's part of the Unity project: the two scenes and the UI prefabs, with just the objects,
/// components, tags, names and links that the scripts look up. Clips and textures are blank.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Tests expect "scene loaded: GamePlay_BackUp" and loadedLevel 1 once a mode is picked,
		// and the scripts load scenes and prefabs by these exact strings, so keep them in step.
		Engine.AddScene("New_mainMenu", MainMenuScene);
		Engine.AddScene("GamePlay_BackUp", GamePlayScene);
		Engine.AddPrefab("UI/MainMenu", () => Panel<MainMenuUI>("MainMenu").gameObject);
		Engine.AddPrefab("UI/ModeSelection", () => Panel<ModeSelection>("ModeSelection").gameObject);
		Engine.AddPrefab("UI/SettingMenu", SettingMenu);
		Engine.AddPrefab("UI/ExitMenu", () => Panel<ExitMenuUI>("ExitMenu").gameObject);
		Engine.AddPrefab("UI/MoreGames", () => Panel<MoreGames>("MoreGames").gameObject);
		Engine.AddPrefab("UI/LoadingScreen", () => Make("LoadingScreen"));
		// The pause menu carries the tag PauseMenu as well as its name.
		Engine.AddPrefab("UI/PauseMenu", () => Make("PauseMenu", null, "PauseMenu").AddComponent<CommanScripts>().gameObject);
		Engine.AddPrefab("UI/GameOverMenu", () => Panel<CommanScripts>("GameOverMenu").gameObject);
		Engine.AddPrefab("UI/FoulPopUp", () => PopUp("FoulPopUp"));
		Engine.AddPrefab("UI/BallsInHandPopUp", () => PopUp("BallsInHandPopUp"));
	}

	/// <summary>
	/// Tag is set before parenting, and scale is reset after it. Setting a parent keeps the world
	/// transform, so under UIRoot's 0.0025 scale the local scale would become 400 without the
	/// reset.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.parent = parent;
		go.transform.localScale = Vector3.one;
		return go;
	}

	static T Panel<T>(string name) where T : MonoBehaviour, new()
	{
		return Make(name).AddComponent<T>();
	}

	static GameObject PopUp(string name)
	{
		GameObject popUp = Make(name);
		// Tests expect both pop-ups gone about two seconds after the foul, so this interval bounds
		// how long they stay.
		popUp.AddComponent<SelfDestroyAfterInterval>().interval = 1f;
		return popUp;
	}

	static GameObject SettingMenu()
	{
		SettingsMenu menu = Panel<SettingsMenu>("SettingMenu");
		// Tests fetch these sprites by the names Sound and Music.
		menu._sound = Make("Sound", menu.transform).AddComponent<UISprite>();
		menu._music = Make("Music", menu.transform).AddComponent<UISprite>();
		return menu.gameObject;
	}

	static AudioClip Clip(string name)
	{
		// The clip name is what the log prints after "sound: ", so tests match on these names.
		return new AudioClip { name = name };
	}

	/// <summary>
	/// NGUI's root is scaled down to screen units; panels under it reset their local scale to 1.
	/// </summary>
	static Transform UIRoot()
	{
		GameObject root = Make("UIRoot", null, "UIRoot");
		root.AddComponent<UIRoot>();
		root.transform.localScale = new Vector3(0.0025f, 0.0025f, 0.0025f);
		return root.transform;
	}

	/// <summary>
	/// Analytics, the sound manager and the ads component, which both scenes hold.
	/// </summary>
	static void Services()
	{
		Make("GoogleAnalytics", null, "GoogleAnalytics").AddComponent<GoogleAnalyticsV4>();
		GameObject sound = Make("SoundManager");
		SoundManager manager = sound.AddComponent<SoundManager>();
		manager._refSoundManger = sound.AddComponent<AudioSource>();
		manager.btnPressed = Clip("btnPressed");
		manager.ballHit = Clip("ballHit");
		manager.ballPocket = Clip("ballPocket");
		manager.foulSound = Clip("foulSound");
		manager.goodShort = Clip("goodShort");
		manager.gameOver = Clip("gameOver");
		manager.gameCompleted = Clip("gameCompleted");
		manager.cueHit = Clip("cueHit");
		manager.borderSound = Clip("borderSound");
		Make("GoogleMobileAds").AddComponent<GoogleMobileAdsImplement>().interstitialAdUnitId = "interstitial-test-unit";
	}

	static void MainMenuScene()
	{
		GameObject camera = Make("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		// MainMenu is the only panel built into the scene; the other panels come from the prefabs
		// as clones.
		Make("MainMenu", UIRoot()).AddComponent<MainMenuUI>();
		Services();
		Share share = Make("Share").AddComponent<Share>();
		// MenuTests expect the mail link to start with this subject and the opening of this body,
		// URL-encoded.
		share.subject = "Eight-ball pool";
		share.body = "Come and play eight-ball pool with me on your phone.";
	}

	static void GamePlayScene()
	{
		Services();
		GUITexture touchArea = Make("TouchArea").AddComponent<GUITexture>();
		// The touch area spans the left five sixths of the screen; on an 800-pixel-wide screen it
		// ends at x 666.7, so a touch at 700 misses it and one at 300 hits it.
		touchArea.pixelInset = new Rect(0, 0, Screen.width * 5 / 6f, Screen.height);

		// The cue and its helper sit 11.2 in front of the camera, at the ball, turned so that their
		// x axis points where the camera looks.
		GameObject camera = Make("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera>();
		GameObject cue = Make("Cue", camera.transform, "Cue");
		cue.AddComponent<MeshRenderer>();
		GameObject cuehelp = Make("CueHelp", camera.transform);
		cuehelp.AddComponent<MeshRenderer>();
		foreach (Transform t in new[] { cue.transform, cuehelp.transform })
		{
			t.localPosition = new Vector3(0, 0, 11.2f);
			t.localEulerAngles = new Vector3(0, 270, 0);
		}
		GameObject camtop = Make("camtop");
		// This viewport is the top-right quarter: it starts at 75% of the width and height and
		// covers the remaining 25%.
		camtop.AddComponent<Camera>().rect = new Rect(0.75f, 0.75f, 0.25f, 0.25f);
		GameObject trigono = Make("Trigono");
		trigono.AddComponent<Animation>();
		GameObject whitereset = Make("WhiteReset");
		whitereset.AddComponent<MeshRenderer>();
		// The reset spot and the cue ball's start are the same point; tests expect the ball back
		// there after each rack.
		whitereset.transform.position = new Vector3(-7.9f, 4.5f, -9.2f);

		GameObject cueBall = Make("WhiteBall");
		cueBall.transform.position = new Vector3(-7.9f, 4.5f, -9.2f);
		cueBall.AddComponent<Rigidbody>();
		cueBall.AddComponent<Collider>();
		cueBall.AddComponent<MeshRenderer>();
		cueBall.AddComponent<LineRenderer>();
		WhiteBall white = cueBall.AddComponent<WhiteBall>();
		white.cam = camera.transform;
		white.camtop = camtop;
		white.cue = cue;
		white.cuehelp = cuehelp.transform;
		white.trigono = trigono;
		white.whitereset = whitereset.transform;

		MouseOrbit orbit = camera.AddComponent<MouseOrbit>();
		// Disabled here; tests expect it enabled once practice starts.
		orbit.enabled = false;
		// Must equal the cue's local z of 11.2 so the cue stays at the ball; tests check the
		// camera keeps 11.2 from it.
		orbit.distance = 11.2f;
		orbit.target = cueBall.transform;
		orbit.level_guitexture = touchArea;

		for (int i = 1; i <= 15; i++)
		{
			// Balls 1 to 7 are solids, 8 is the eight ball and 9 to 15 are stripes; tests find the
			// balls by these number names.
			GameObject ball = Make(i.ToString(), null, i < 8 ? "ball_solid" : i == 8 ? "8ball" : "ball_strip");
			ball.AddComponent<Rigidbody>();
			ball.AddComponent<Collider>();
			ball.AddComponent<MeshRenderer>();
			ball.AddComponent<OtherBalls>().ball = white;
		}
		// Tests use abyss as the pocket, room as leaving the table and borders as the cushion.
		foreach (string name in new[] { "abyss", "room", "borders" })
			Make(name).AddComponent<Collider>();

		GameObject hud = Make("GamePlayUI", UIRoot(), "GamePlayUI");
		GamePlay_UIController ui = hud.AddComponent<GamePlay_UIController>();
		ui._shootSpeedSlider = Make("ShootSlider", hud.transform).AddComponent<UISlider>();
		// Indexed by player number, so slot 0 stays null.
		ui.turn_playerNo = new[] { null, Make("Player1Turn", hud.transform), Make("Player2Turn", hud.transform) };
		ui.yourBallsType = new[] { Make("Solids", hud.transform), Make("Stripes", hud.transform), Make("EightBall", hud.transform) };
		// Sixteen slots so ball number i maps to slot i; slot 0 stays null.
		ui._displayBalls = new GameObject[16];
		for (int i = 1; i <= 15; i++)
		{
			ui._displayBalls[i] = Make("BallIcon" + i, hud.transform);
			// Off until its ball is pocketed.
			ui._displayBalls[i].AddComponent<TweenScale>().enabled = false;
		}

		StartGame start = Make("StartGame").AddComponent<StartGame>();
		start.cam = camera;
		start.cue = cue;

		GameObject button = Make("MenuBtns");
		GUITexture picture = button.AddComponent<GUITexture>();
		// A 64-pixel square 16 pixels in from the top-right corner; on an 800 by 480 screen it
		// covers x 720 to 784 and y 400 to 464.
		picture.pixelInset = new Rect(Screen.width - 80, Screen.height - 80, 64, 64);
		button.AddComponent<AudioSource>();
		MenuBtns menuBtns = button.AddComponent<MenuBtns>();
		menuBtns.btn_type = "pause";
		menuBtns.level_guitexture = picture;
		// Seven textures, since a digit btn_type from 0 to 6 selects the texture at that index.
		menuBtns.level_tex2d = new Texture2D[7];
		for (int i = 0; i < 7; i++)
			menuBtns.level_tex2d[i] = new Texture2D { name = "level" + i };
		menuBtns.click_BtnSound = Clip("click");
		menuBtns.whiteballforce = white;
	}
}
