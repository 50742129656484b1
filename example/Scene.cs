/*
 * Build empties the Host, then creates every object and fills its fields in an order where each
 * reference is made before it is assigned; no script method runs until the Host's next Step wakes
 * and starts them. Prefab objects serve only as templates for Instantiate. Touch imitates a
 * collision by messaging OnTriggerEnter, and Player keeps the newest ship's ColliderWalls for
 * callers outside the world.
 */
using UnityEngine;

/// <summary>
/// Lays out the objects that the scripts find by name or tag and fills their inspector fields, as
/// the game's scenes would; the menu, the hangar and the play objects share one world. Art and
/// sounds are blank placeholders.
/// </summary>
public static class Scene {
	public static ColliderWalls Player;

	/// <summary>
	/// A parent passed here makes the object live only while that parent is, which Find and the
	/// frame loop both check.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, string tag = "Untagged", bool active = true) {
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The object is already in the world list; the flag hides it from Find and frames, and
	/// Instantiate clears it on each clone.
	/// </summary>
	static GameObject Prefab(string name, string tag = "Untagged") {
		var go = Make(name, null, tag);
		go.prefab = true;
		return go;
	}

	/// <summary>
	/// What physics would report: the object's OnTriggerEnter gets the collider of the object named
	/// other, or else of a new object tagged other.
	/// </summary>
	public static void Touch(GameObject go, string other) {
		// The first Touch with "Walls" makes an active object named and tagged Walls, so later
		// touches find that one by name and reuse its collider.
		GameObject with = GameObject.Find(other) ?? new GameObject(other) { tag = other };
		// ?? works because GetComponent returns a plain null; a missing OnTriggerEnter is no
		// error.
		go.SendMessage("OnTriggerEnter", with.GetComponent<Collider>() ?? with.AddComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>A new launch: the world is laid anew, the saved prefs stay.</summary>
	public static void Build() {
		// Clearing first resets time and the object list, so a second Build doesn't leave two
		// objects of each name for Find to choose between.
		Host.Clear();
		var fx = Make("_AudioFx").AddComponent<AudioPlayerFx>();
		fx.Sounds = new AudioClip[16];
		for (int i = 0; i < 16; i++) fx.Sounds[i] = new AudioClip { name = "Sound" + i };

		GameObject stageObject = Make("_StageBuilder");
		var achievements = stageObject.AddComponent<AchievementManager>();
		var stage = stageObject.AddComponent<StageBuilder>();
		// The same AchievementManager also goes to the player and the enemy-ship prefab below, so
		// progress from all three adds up in one dictionary.
		stage.AchievementManager = achievements;
		stage.SpeedForward = stage.SpeedForward2 = 70;

		GameObject hud = Make("HUDUI");
		Make("_ShieldBar", hud.transform).AddComponent<EnergyBar>();
		var coinsBar = Make("_CoinsBar", hud.transform).AddComponent<EnergyBar>();
		foreach (string text in new[] { "_CoinsText", "_SC", "_Score" }) Make(text, hud.transform).AddComponent<GUIText>();
		Make("_HighScoreTable").AddComponent<Highscore>();
		Make("_BoostHolder");
		Make("_BomberSpawnPoint").transform.position = new Vector3(0, 10, 0);
		Make("_DownloadImages").AddComponent<DownloadTextures>();

		GameObject player = Make("Player", null, "Player");
		player.AddComponent<Collider>();
		player.AddComponent<RotateShip>();
		Player = player.AddComponent<ColliderWalls>();
		// These screens start inactive, so Find can't see them; scripts reach them only through
		// these fields.
		Player.TopBar = Make("TopBar", null, "Untagged", false);
		Player.ContinueScreen = Make("ContinueScreen", null, "Untagged", false);
		Player.GameOverScreen = Make("_GameOverScreen", null, "Untagged", false);
		Player.HUDUI = hud;
		Player.SpaceShipMesh = Make("Spaceship", player.transform);
		Player.AchievementManager = achievements;
		Player.BarCoins = coinsBar;
		Player.minDistance = 50;
		Player.smooth = 2;
		Make("Main Camera").AddComponent<CameraShake>();

		GameObject ship = Prefab("EnemyShip");
		ship.AddComponent<Renderer>();
		ship.AddComponent<Collider>();
		var life = ship.AddComponent<EnemyLife>();
		life.Explosion = Prefab("Explosion");
		life.mine = Prefab("Mine", "Mines");
		life.Coin = Prefab("Coin", "OrbsElse");
		life.PointsIngame = Prefab("PointsIngame");
		// A child of the prefab, so Instantiate points each clone's CoinHde1 at the clone's own
		// copy.
		life.CoinHde1 = Make("CoinHde1", ship.transform);
		life.AchievementManager = achievements;
		GameObject bomber = Prefab("Bomber");
		bomber.AddComponent<Renderer>();
		var spawner = Make("_EnemySpawner").AddComponent<EnemySpawner>();
		spawner.EnemyShip = ship;
		spawner.Bomber = bomber;
		Make("_EventInGame").AddComponent<EventInGame>().EnemySpawnerScript = spawner;

		var user = Make("_UserData").AddComponent<UserData>();
		user.UIMENU = Make("UIMENU");
		user.SpaceShip1 = new[] { 3, 3, 3, 3 };
		user.SpaceShip2 = new[] { 4, 2, 4, 3 };
		user.SpaceShip3 = new[] { 2, 5, 3, 4 };
		user.SpaceShip1Extra = new int[4];
		user.SpaceShip2Extra = new int[4];
		user.SpaceShip3Extra = new int[4];

		var hangar = Make("_Hangar").AddComponent<UpgradeSPaceShipStats>();
		hangar.Prices = new[] { 100, 200, 300, 400, 500, 600, 700, 800, 900 };
		hangar.PricesSpaces = new[] { 40f, 80f, 120f };
		ChangeValueStats[] bars = new ChangeValueStats[4];
		GameObject[] buttons = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			GameObject bar = Make("Bar" + (i + 1));
			bar.AddComponent<EnergyBar>();
			bars[i] = bar.AddComponent<ChangeValueStats>();
			buttons[i] = Make("Buttons" + (i + 1));
		}
		hangar.Bar1 = bars[0]; hangar.Bar2 = bars[1]; hangar.Bar3 = bars[2]; hangar.Bar4 = bars[3];
		hangar.Buttons1 = buttons[0]; hangar.Buttons2 = buttons[1]; hangar.Buttons3 = buttons[2]; hangar.Buttons4 = buttons[3];

		Make("BoostPad").AddComponent<EventCollider>();
		var environments = Make("_Enviroment").AddComponent<EnviromentChoose>();
		environments.enableweb = true;
		environments.Env = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			environments.Env[i] = Make("Env" + i, null, "Untagged", false);
			environments.Env[i].AddComponent<Renderer>();
		}
		GameObject button = Make("_Button");
		// buttonNormalColor is a field, so setting its alpha changes the stored Color, not a copy.
		button.AddComponent<EasyButton>().buttonNormalColor.a = 0;
		button.AddComponent<AlphaUISetUp>();
		Make("_EnableOnStart").AddComponent<EnableOnStart>();
	}
}
