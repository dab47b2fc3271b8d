/*
 * Builds every scene of the game in code when the stub engine asks for it by name. Build always
 * adds the common objects first (camera, analytics, the menu script and the new sign), then the
 * objects of the scene kind. Some scripts read references from inspector fields, and these objects
 * are filled in as they are made. Buttons are wired either to a direct listener or to Engine.Send
 * with a method name, as the inspector would. Blocks and the falling branch are built once and
 * turned into prefabs that stay out of the scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's scenes, made in code: every object, component, inspector value and button that the
/// scripts of a scene look up.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The build order: Application.loadedLevel is an index into this array, so mainMenu is 0,
	/// Level1.1 is 2 and Level2.9 is 19.
	/// </summary>
	public static readonly string[] Levels = {
		"mainMenu", "World1",
		"Level1.1", "Level1.2", "Level1.3", "Level1.4", "Level1.5", "Level1.6", "Level1.7", "Level1.8", "Level1.9",
		"Level2.1", "Level2.2", "Level2.3", "Level2.4", "Level2.5", "Level2.6", "Level2.7", "Level2.8", "Level2.9",
		"CharacterPage", "CoinPage", "EndlessLevel" };

	// One block a character, the final block added at the end: . plain, L/R branch left/right,
	// G gold, f/F frozen left/right, c/C cherry left/right, D drop branch, w/W worm left/right.
	public static readonly Dictionary<string, string> Layouts = new Dictionary<string, string> {
		{ "Level1.1", "..L.R..L.R" },
		{ "Level1.2", "..G..R..L.G." },
		{ "Level1.3", ".f..F.L.R..f." },
		{ "Level1.4", "..c............L..R." },
		{ "Level1.5", ".D.............R..L." },
		{ "Level1.6", "..w..W.L..R." },
		{ "Level1.7", ".L.R.G.f.F.w.W." },
		{ "Level1.8", ".R.L.....C.." },
		{ "Level1.9", ".R.L.D...........L.R." },
		{ "Level2.1", "..F..f..L..R.." },
		{ "Level2.2", ".G.R.L.G.W." },
		{ "Level2.3", ".c............w.R." },
		{ "Level2.4", ".R.L.....D.." },
		{ "Level2.5", ".W.w.L.R.G.." },
		{ "Level2.6", ".C.............R.L." },
		{ "Level2.7", ".f.F.G.L.R.w.W.." },
		{ "Level2.8", "..L.R.L.R.L.R.." },
		{ "Level2.9", ".D.............c.............L.R." } };

	// The endless block prefabs, by the patterns' indices 0-21.
	public const string EndlessBlocks = ".L.R.G.f.FLRcwWDCwWDcC";

	/// <summary>
	/// Replaced by Common on every build. Lambdas that read it at click time reach the current
	/// scene's menu object.
	/// </summary>
	static ButtonFunction menu;

	/// <summary>
	/// Any name not handled below, such as CharacterPage or CoinPage, gets only the common objects.
	/// </summary>
	public static void Build(string name)
	{
		GameObject cam = Common();
		if (name == "mainMenu") MainMenu();
		else if (name == "World1") World1(cam);
		else if (Layouts.ContainsKey(name) || name == "EndlessLevel") Play(name, cam);
	}

	/// <summary>
	/// x and y are world positions. Each new object joins the scene when it is constructed.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		if (parent != null) go.transform.SetParent(parent.transform);
		return go;
	}

	static Image Img(string name, GameObject parent = null)
	{
		return Obj(name, parent).AddComponent<Image>();
	}

	static GameObject Button(string name, Action click, GameObject parent = null)
	{
		GameObject go = Img(name, parent).gameObject;
		go.AddComponent<Button>().onClick.AddListener(click);
		return go;
	}

	// A button that sends a message to a script, as the inspector wires it.
	static GameObject Button(string name, Component target, string method, string arg = null, GameObject parent = null)
	{
		// The target and arg are captured now and sent at click time. A string arg is converted to
		// the method's parameter type, parsed case-insensitively if that type is an enum.
		return Button(name, () => Engine.Send(target.gameObject, method, arg), parent);
	}

	// In every scene: camera, analytics, the menu buttons' script and the new sign.
	static GameObject Common()
	{
		GameObject cam = Obj("Main Camera");
		// The tag lets FindGameObjectWithTag("MainCamera") find this object.
		cam.tag = "MainCamera";
		cam.AddComponent<AudioListener>();
		cam.AddComponent<DisableSound>();
		GameObject ga = Obj("GAv3");
		ga.AddComponent<GoogleAnalyticsV3>();
		ga.AddComponent<GAInit>();
		menu = Obj("Menu").AddComponent<ButtonFunction>();
		Img("newSign");
		return cam;
	}

	static void MainMenu()
	{
		GameObject loading = Obj("LoadingScreen");
		loading.AddComponent<LoadingScreen>().sprites = new[] { new Sprite("loading1"), new Sprite("loading2") };
		Obj("ImageLS", loading).AddComponent<SpriteRenderer>();
		Obj("LoadingImage", loading);
		Obj("LoadingText", loading);
		Obj("AdmobManager").AddComponent<GoogleMobileAdsManager>();
		Obj("PushNot").AddComponent<PushNot>();
		Obj("ClearData").AddComponent<ClearData>();
		GameObject panel = Obj("PanelInputField");
		GameObject field = Obj("InputField", panel);
		field.AddComponent<InputField>();
		// The field object holds both the InputField that the host's type command fills and the
		// inputFieldArea that ConfirmButton calls.
		Button("ConfirmButton", field.AddComponent<inputFieldArea>(), "confirmName", null, panel);
		Button("Play", menu, "Setting");
		Obj("title");
		GameObject sound = Obj("SoundButton");
		Mute mute = sound.AddComponent<Mute>();
		sound.AddComponent<AudioSource>();
		mute.muteButton = Img("muteImage", sound);
		// The mute image starts hidden, so the sound image shows.
		mute.muteButton.enabled = false;
		mute.soundButton = Img("soundImage", sound);
		// This listener calls OnMouseDown directly rather than through a message.
		sound.AddComponent<Button>().onClick.AddListener(mute.OnMouseDown);
		Button("Endless", menu, "EndlessStage");
	}

	// The key of a stage's best fill: "Stage1.1", apart from its unlock key "Level1.1".
	static string StageKey(string level)
	{
		// Drops the five letters of "Level": "Level1.3" gives "Stage1.3". It expects a name of
		// that form and is never given EndlessLevel.
		return "Stage" + level.Substring(5);
	}

	static void World1(GameObject cam)
	{
		cam.AddComponent<swipeFunction>();
		Obj("world1").AddComponent<RectTransform>();
		Obj("world2").AddComponent<RectTransform>().anchoredPosition = new Vector2(450f, 0f);
		Obj("background1");
		Obj("background2", null, 13.51f);
		GameObject manager = Obj("StageManager");
		finalScore score = manager.AddComponent<finalScore>();
		manager.AddComponent<AudioSource>().enabled = false;
		LockScene lockScene = manager.AddComponent<LockScene>();
		ClickEffect click = manager.AddComponent<ClickEffect>();
		// There is one lock image for each of stages 2 to 18, so stage k uses index k - 2, from 0
		// to 16.
		score.UnlockImages = new Image[17];
		// Stage k maps to Levels[k + 1]: k = 1 is "Level1.1" and k = 18 is "Level2.9".
		for (int k = 1; k <= 18; k++)
		{
			// Buttons 1 to 13 send LoadStage1 to LoadStage13, and 14 to 18 send LoadLevel14 to
			// LoadLevel18. method is declared inside the loop, so each lambda keeps its own value.
			string method = (k <= 13 ? "LoadStage" : "LoadLevel") + k;
			Button("ButtonStage" + k, () => { click.ClickSound(); Engine.Send(menu.gameObject, method, null); });
			if (k >= 2) score.UnlockImages[k - 2] = Button("LockStage" + k, lockScene, "LockStageDown").GetComponent<Image>();
			for (int j = 1; j <= 3; j++)
			{
				CheckStar star = Obj("Star" + k + "_" + j).AddComponent<CheckStar>();
				star.StageName = StageKey(Levels[k + 1]);
				star.StarLevel = j;
			}
		}
		// ButtonCloseLock is built as a child of this panel, so it is active only while the panel
		// is.
		lockScene.panelLock = Obj("PanelLock");
		Button("ButtonCloseLock", lockScene, "LockStageUp", null, lockScene.panelLock);
		Button("ButtonBack", menu, "ReturnMainMenu");
		Button("ButtonEndless", menu, "EndlessStage");
	}

	// A stage, or the endless tower.
	static void Play(string name, GameObject cam)
	{
		bool endless = name == "EndlessLevel";
		GameObject manager = Obj("GameManager");
		MonoBehaviour movement;
		if (endless)
		{
			BirdMovementEndless m = manager.AddComponent<BirdMovementEndless>();
			m.scoreValue = 1;
			// The 22 endless blocks take one character each from EndlessBlocks, and equal
			// characters share one prefab.
			m.block = Blocks(EndlessBlocks, true);
			m.breakBranch = Branch(true);
			movement = m;
			HealthBarEndless h = cam.AddComponent<HealthBarEndless>();
			h.valueAdd = 5f;
			h.valueMinus = 0.5f;
		}
		else
		{
			BirdMovement m = manager.AddComponent<BirdMovement>();
			m.scoreValue = 1;
			// The appended X makes the final block the last entry of every stage.
			m.block = Blocks(Layouts[name] + "X", false);
			m.breakBranch = Branch(false);
			m.currentLevelName = name;
			int index = Array.IndexOf(Levels, name);
			// Each stage leads to the next in Levels. Level2.9, at index 19, names itself.
			m.nextLevelName = index < 19 ? Levels[index + 1] : name;
			movement = m;
			HealthBar h = cam.AddComponent<HealthBar>();
			h.stageName = StageKey(name);
			h.valueAdd = 5f;
			h.valueMinus = 0.5f;
		}
		manager.AddComponent<AudioSource>();
		// The bird starts at x = -1.5, on the left of the trunk.
		GameObject bird = Obj("BirdCharacter", null, -1.5f);
		bird.tag = "Player";
		if (endless) bird.AddComponent<BirdMotionEndless>(); else bird.AddComponent<BirdMotion>();
		bird.AddComponent<Animator>();
		bird.AddComponent<BoxCollider2D>();
		// The left and right buttons send buttonClicked with "left" or "right", and each holds its
		// text object as a child.
		Obj("LeftText", Button("ButtonLeft", movement, "buttonClicked", "left"));
		Obj("RightText", Button("ButtonRight", movement, "buttonClicked", "right"));
		if (!endless)
		{
			// These game-over, clear, bonus and time-up panels exist only in stages.
			foreach (string panel in new[] { "PanelGameOverHitBranch", "PanelGameOverHitGold", "PanelGameOverHitWorm",
				"PanelGameOverDropBranch", "PanelStageClear", "PanelBonus", "PanelTimeUp" })
				Obj(panel);
		}
		Obj("PanelScore");
		GameObject health = Obj("HealthBar");
		Img("Image", health);
		if (!endless)
		{
			Img("StarLeft", health);
			Img("StarCenter", health);
			Img("StarRight", health);
		}
		Obj("scoreValueBack", null, 0f, 4f);
		GameObject pause = Obj("PauseButton");
		PauseButton pauseButton = pause.AddComponent<PauseButton>();
		pause.AddComponent<Image>();
		// Pausing calls PausePause directly. Resuming goes through ButtonResume, which is a child
		// of PanelPause.
		pause.AddComponent<Button>().onClick.AddListener(pauseButton.PausePause);
		Button("ButtonResume", pauseButton, "PlayPause", null, Obj("PanelPause"));
		Obj("BreakWoodSound").AddComponent<AudioSource>();
		Obj("BreakGoldSound").AddComponent<AudioSource>();
		Obj("IncreaseOpacity");
		Img("alertSign").gameObject.AddComponent<RectTransform>();
		Obj("Score").AddComponent<Text>().gameObject.AddComponent<ScoreAdding>();
		if (!endless)
		{
			// The bonus panel spins and slides to this object's x when an animation calls it.
			GameObject bonus = Obj("Bonus", null, 1f);
			rotate r = bonus.AddComponent<rotate>();
			r.BonusPanel = Obj("BonusPanel", bonus);
			r.BonusText = Obj("BonusText", bonus);
		}
		GameObject background = Obj("Background");
		background.AddComponent<Animator>();
		// Level1 stages get the forest background; every other name, Level2 stages and
		// EndlessLevel included, gets snow.
		background.AddComponent<backgroundChange>().background = name.StartsWith("Level1.") ? "forestBackground" : "snowBackground";
		GameObject revive = Obj("Revive");
		ReviveScript reviveScript = revive.AddComponent<ReviveScript>();
		reviveScript.revivePanel = Obj("PanelRevive", revive);
		// ButtonRevive lives under PanelRevive, so it is active only while that panel is.
		Button("ButtonRevive", reviveScript, "reviveBuy", null, reviveScript.revivePanel);
		reviveScript.gameOverPanel = Obj("PanelGameOver", revive);
		Button("ButtonReplay", menu, "Replay");
		Button("ButtonStages", menu, "Stage_Level_Menu");
		Button("ButtonMenu", menu, "ReturnMainMenu");
	}

	/// <summary>
	/// The endless and stage branches differ only in tag and script.
	/// </summary>
	static GameObject Branch(bool endless)
	{
		GameObject branch = Obj("breakBranch");
		branch.tag = endless ? "crackedBranchEndless" : "crackedBranch";
		if (endless) branch.AddComponent<fallingBranchEndless>(); else branch.AddComponent<fallingBranch>();
		branch.AddComponent<BoxCollider2D>();
		// As a prefab the branch leaves Engine.objects, so it is neither found, awoken nor updated
		// until it is instantiated.
		return Engine.Prefab(branch);
	}

	/// <summary>
	/// Builds one prefab per distinct character and reuses it: "..L.R" makes three prefabs for five
	/// entries, and entries 0, 1 and 3 are the same object.
	/// </summary>
	static GameObject[] Blocks(string layout, bool endless)
	{
		Dictionary<char, GameObject> prefabs = new Dictionary<char, GameObject>();
		GameObject[] blocks = new GameObject[layout.Length];
		for (int i = 0; i < layout.Length; i++)
		{
			if (!prefabs.ContainsKey(layout[i])) prefabs[layout[i]] = Block(layout[i], endless);
			blocks[i] = prefabs[layout[i]];
		}
		return blocks;
	}

	// A block prefab: its tag, side (0 left, 1 right, 2 none) and children by kind.
	static GameObject Block(char kind, bool endless)
	{
		// Any other character, such as '.', keeps these defaults: a plain "block" on neither side.
		string tag = "block";
		int side = 2;
		string child = null;
		switch (kind)
		{
			case 'L': tag = "branchLeft"; side = 0; break;
			case 'R': tag = "branchRight"; side = 1; break;
			case 'G': tag = "goldBlock"; side = 0; break;
			case 'f': tag = "frozenBlockLeft"; break;
			case 'F': tag = "frozenBlockRight"; break;
			case 'c': tag = "cherryBlockLeft"; break;
			case 'C': tag = "cherryBlockRight"; break;
			case 'D': tag = "dropBranch"; break;
			case 'w': tag = "wormLeftBlock"; side = 0; child = "worm-left"; break;
			case 'W': tag = "wormRightBlock"; side = 1; child = "worm-right"; break;
			case 'X': tag = "finalBlock"; child = "bonusbricks"; break;
		}
		// The object is named after its tag.
		GameObject go = Obj(tag);
		go.tag = tag;
		go.AddComponent<SpriteRenderer>().sprite = new Sprite("wood");
		go.AddComponent<Animator>();
		if (child != null) Obj(child, go).AddComponent<Animator>();
		// Only gold gets damage sprites. In tileEndless an empty texture breaks a block on its
		// first hit, since index 0 equals Length 0. Gold shows two cracks and breaks on the third
		// hit.
		Sprite[] texture = kind == 'G' ? new[] { new Sprite("goldCrack1"), new Sprite("goldCrack2") } : new Sprite[0];
		if (endless)
		{
			tileEndless t = go.AddComponent<tileEndless>();
			// The side number becomes the enum value, so 0, 1 and 2 map to its first, second and
			// third members.
			t.block_position = (BLOCK_POSITION_ENDLESS)side;
			t.texture = texture;
		}
		else
		{
			tile t = go.AddComponent<tile>();
			t.block_position = (BLOCK_POSITION)side;
			t.texture = texture;
			// Only a stage's final block gets a breakPieces prefab.
			if (kind == 'X')
			{
				GameObject pieces = Obj("breakPieces");
				pieces.AddComponent<Animator>();
				t.breakPieces = Engine.Prefab(pieces);
			}
		}
		// The finished block and its child leave the scene as a prefab.
		return Engine.Prefab(go);
	}
}
