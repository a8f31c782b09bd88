/*
 * Builds each scene's objects in code and registers one builder per scene name with PlayerLoop,
 * which runs the builder when that scene loads. Mission builds one scene for all twelve levels:
 * every level's layout, spawn point and bombs exist at once, and PlayerInitlize gets the
 * twelve-slot arrays. Scripts get Awake and Start in the order they are added here, because
 * PlayerLoop walks its behaviours list in insertion order. Objects made inactive get no Awake
 * until they are shown.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes each scene's objects as the scene files would, with every inspector field the scripts use, and
/// registers the builders with the engine's stand-in in build order.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Build order sets the indices that Application.LoadLevel(int) and loadedLevel use: MainMenu
	/// 0, WeaponSelection 1, LevelSelection 2, and Level1 to Level5 at 3 to 7. The first two have
	/// no builder and load empty, and all five Level scenes share the Mission builder.
	/// </summary>
	public static void Register () {
		PlayerLoop.AddScene("MainMenu", null);
		PlayerLoop.AddScene("WeaponSelection", null);
		PlayerLoop.AddScene("LevelSelection", LevelSelection);
		for (int i = 1; i <= 5; i++) PlayerLoop.AddScene("Level" + i, Mission);
	}

	/// <summary>
	/// The parent is set before the active flag because activeInHierarchy follows the parent chain.
	/// An object made inactive here has its scripts skipped by the frame's Awake pass until it and
	/// its parents are shown. With no parent the object stays at the root.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static T Add<T> (string name, GameObject parent = null) where T : Component, new() {
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Always makes twelve objects, numbered from 1, such as Lock 1 to Lock 12, so index i serves
	/// level i + 1; for example, lockImg[3] is level 4's lock in MenuTests.
	/// </summary>
	static GameObject[] Row (string name, GameObject parent = null) {
		GameObject[] row = new GameObject[12];
		for (int i = 0; i < 12; i++) row[i] = Make(name + " " + (i + 1), parent);
		return row;
	}

	/// <summary>
	/// The AudioSource goes on before AudioManager, so GetComponent&lt;AudioSource&gt;() on the
	/// manager's object finds this one, and the tests count one-shot clips there. The music source
	/// is on its own object in adSource[0], and the pause test reads its volume. Both scene
	/// builders call this because unloading a scene destroys the previous manager.
	/// </summary>
	static void Audio () {
		GameObject go = Make("AudioManager");
		go.AddComponent<AudioSource>();
		AudioManager audio = go.AddComponent<AudioManager>();
		audio.adSource = new[] { Add<AudioSource>("Music") };
		audio.ButtonClick = new AudioClip("click");
		audio.ButtonClick1 = new AudioClip("click1");
		audio.LevelFialSound = new AudioClip("fail");
		audio.LevelCompleteSound = new AudioClip("complete");
		audio.textSound = new AudioClip("text");
		audio.enemyDiedSound = new AudioClip("enemy died");
	}

	/// <summary>
	/// The first-run scripts come first, and MenuTests expects them to write default prefs and fill
	/// UserPreferences. The sounds follow, then LevelManager, whose arrays and button are all
	/// filled before any frame runs.
	/// </summary>
	static void LevelSelection () {
		GameObject first = Make("First Run");
		first.AddComponent<VariableIntilize>();
		first.AddComponent<UserPreferences>();
		Audio();
		GameObject next = Make("Next");
		next.AddComponent<Button>();
		GameObject[] level = Row("Level");
		LevelManager menu = Make("Level Manager").AddComponent<LevelManager>();
		menu.level = level;
		menu.lockImg = Row("Lock");
		menu.replaceImage = Row("Highlight");
		menu.loading = Make("Loading");
		// The dialog starts hidden; tapping a locked level shows it, as LockedLevelTurnsTheTapAway
		// expects.
		menu.dialog = Make("Dialog", null, false);
		menu._next = next;
	}

	static void Mission () {
		GameObject player = Make("FPS Player");
		player.tag = "Player";
		player.AddComponent<InputControl>();
		player.AddComponent<FPSPlayer>();
		player.AddComponent<CapsuleCollider>();
		GameObject cam = Make("Main Camera", player);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<SmoothMouseLook>();
		cam.AddComponent<ChangeAimColor>();
		Add<GUITexture>("Crosshair(Clone)");
		Audio();

		// Twelve layouts, each with its level's enemies in a row 10 units ahead of the camera, its spawn
		// point and its bombs, out of the camera's line.
		GameObject[] layouts = Row("Layout"), spawns = Row("Spawn"), bombs = Row("Bombs");
		// For level i, Constant.enemyArr[i] enemies stand at x = 2e, z = 10, so level 1's first
		// enemy is at (0, 0, 10) and its fourth at (6, 0, 10). The Flesh tag is what the crosshair
		// test expects red over.
		for (int i = 0; i < 12; i++) {
			for (int e = 0; e < Constant.enemyArr[i]; e++) {
				GameObject enemy = Make("Enemy " + (i + 1) + "." + (e + 1), layouts[i]);
				enemy.tag = "Flesh";
				enemy.transform.position = new Vector3(2 * e, 0, 10);
				enemy.AddComponent<CapsuleCollider>();
			}
			// Spawn i gets position (5(i+1), 0, 0) and yaw 15(i+1). Level 2 therefore spawns at
			// (10, 0, 0) facing 30 degrees, the values MissionSetsUpTheCurrentLevel reads back.
			spawns[i].transform.position = new Vector3(5 * (i + 1), 0, 0);
			spawns[i].transform.eulerAngles = new Vector3(0, 15 * (i + 1), 0);
			// Bombs stand at x = -20, 5 units apart along z. A defused bomb switches off its
			// collider, its MapMarker and the Bomb Model, which must be its first child because
			// the tests read it with GetChild(0).
			for (int b = 0; b < Constant.BombArr[i]; b++) {
				GameObject bomb = Make("Bomb " + (i + 1) + "." + (b + 1), bombs[i]);
				bomb.transform.position = new Vector3(-20, 0, 5 * b);
				bomb.AddComponent<DifuseBombScript>();
				bomb.AddComponent<CapsuleCollider>();
				bomb.AddComponent<MapMarker>();
				Make("Bomb Model", bomb);
			}
		}
		// The three arrays are indexed by level minus one, as the demo's level[level - 1] and
		// BombObj[level - 1] show.
		PlayerInitlize init = Make("Player Initlize").AddComponent<PlayerInitlize>();
		init.fpsPlayer = player;
		init.fpsCamera = cam;
		init.level = layouts;
		init.playerPos = spawns;
		init.BombObj = bombs;

		// The objective text starts before GameController hides its panel, so that it types once the
		// panel is open.
		GameObject objective = Make("Objective Panel");
		// Text is added before UITextTypeWriter on the same object, so the writer's
		// GetComponent<Text>() finds it. The OK button starts hidden and is expected to appear
		// when typing ends.
		UITextTypeWriter writer = Add<Text>("Objective Text", objective).gameObject.AddComponent<UITextTypeWriter>();
		writer.OkButton = Make("OK", objective, false);
		GameObject congratx = Make("Congratx Panel", null, false);
		GameObject rate = Make("Rate Dialog", null, false);
		rate.AddComponent<RateUsScript>();
		GameController game = Make("Game Controller").AddComponent<GameController>();
		game.objectivePanel = objective;
		game.pausePanel = Make("Pause Panel", null, false);
		game.congratxPanel = congratx;
		// The fail and complete panels sit under the hidden congratx panel, so the tests check
		// activeInHierarchy, which needs both the panel and its parent shown.
		game.gFailPanel = Make("Fail Panel", congratx, false);
		game.gCompletePanel = Make("Complete Panel", congratx, false);
		// _next stays active in itself while its panel is hidden. The demo reads activeSelf to
		// stop after the last level, and at level 12 the test expects it off.
		game._next = Make("Next", game.gCompletePanel);
		game.RateDialog = rate;
		game.mainPanel = Make("Main Panel");
		game.bombBar = Add<Image>("Bomb Bar", game.mainPanel);
		game.Healthbar = Add<Image>("Health Bar", game.mainPanel);
		game.lblEnemy = Add<Text>("Enemies", game.mainPanel);
		game.lblTime = Add<Text>("Time", game.mainPanel);
		// Slot order matters: 0 gets the kill count, 1 the time and 2 the reward, such as "$ 1200"
		// after level 1.
		game.infoLbl = new[] { Add<Text>("Kills", congratx), Add<Text>("Time Taken", congratx), Add<Text>("Reward", congratx) };
		Make("Controls").AddComponent<InputMobile>();
	}
}
