/*
 * Drives the game through a stepped host and checks the player-facing flows end to end: first
 * launch and profile loading, hangar purchases, pickups, hits, game over and continue, boosts,
 * enemy waves, sound, camera, tilt, buttons and environments. Tests change PlayerPrefs, message
 * scene objects or touch colliders. They then advance time with Host.Step or Host.Run and read
 * back labels, prefs, component fields and the log. Order inside a test matters: timers are probed
 * just before and just after their thresholds, and debug-only keys are pressed once with
 * Debug.isDebugBuild off and once with it on.
 */
using UnityEngine;
using Xunit;

/// <summary>One short test a job of ../shared/JOBS.md, through the scripts as the start lays them out.</summary>
public class JobTests : GameTest {
	[Fact]
	public void FirstLaunchTakesANameAndEveryLaunchLoadsTheProfile() {
		// Clearing every pref before rebuilding makes this a first launch, so the name window
		// shows and the menu stays hidden until a name is entered.
		PlayerPrefs.DeleteAll();
		Scene.Build();
		Host.Step();
		Assert.False(GameObject.Find("UIMENU"));
		Assert.Contains("    Enter Your Name", Host.labels);
		// The typed text and the clicked button label take effect on the next step. Entering a
		// name is expected to also write the defaults checked below: P04 1, SetPower 3 and fx
		// volume 0.7.
		Host.typed = "Bo";
		Host.click = "Enter";
		Host.Step();
		Assert.True(GameObject.Find("UIMENU"));
		Assert.Equal("Bo", PlayerPrefs.GetString("username"));
		Assert.Equal(1, PlayerPrefs.GetInt("P04"));
		Assert.Equal(3, PlayerPrefs.GetInt("SetPower"));
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("AudioFxVolume"));

		// Second launch: these prefs stand for a saved profile, and rebuilding the scene must copy
		// them into UserData.
		PlayerPrefs.SetInt("SimpleCoins", 50);
		PlayerPrefs.SetInt("SpecialCoins", 5);
		PlayerPrefs.SetInt("userbestdistance", 9);
		PlayerPrefs.SetInt("SpaceShipStat23Extra", 4);
		Scene.Build();
		Host.Step();
		var user = Get<UserData>("_UserData");
		Assert.Equal("Bo", user.username);
		Assert.Equal(50, user.simplecoin);
		Assert.Equal(5, user.supercoins);
		Assert.Equal(9, user.UserBestDistance);
		// SpaceShipStat23Extra is read into SpaceShip2Extra at index 2. SpaceShipStat21 is
		// expected to read 4 after the reload, although this test never sets it.
		Assert.Equal(4, user.SpaceShip2Extra[2]);
		Assert.Equal(4, PlayerPrefs.GetInt("SpaceShipStat21"));
		Assert.True(GameObject.Find("UIMENU"));
	}

	[Fact]
	public void HangarShowsPricesBuysALevelAndShowsTheSelectedShipsStats() {
		// With ship 1 and 1000 coins the four labels show the next-level prices. Buying stat 2
		// spends its price of 300, leaving 700.
		PlayerPrefs.SetInt("ShipID", 1);
		PlayerPrefs.SetInt("SimpleCoins", 1000);
		Host.Step();
		Assert.Equal(new[] { "500", "300", "500", "400" }, Host.labels);
		GameObject.Find("_Hangar").SendMessage("AddStats2");
		Assert.Equal(700, PlayerPrefs.GetInt("SimpleCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("SpaceShipStat22Extra"));
		// After 0.1 s the hangar refreshes: the stat 2 price label becomes 400, and the bars show
		// the selected ship's values.
		Host.Run(0.1f);
		Assert.Equal("400", Host.labels[1]);
		Assert.Equal(3, Get<EnergyBar>("Bar2").valueCurrent);
		Assert.Equal(4, Get<EnergyBar>("Bar1").valueCurrent);
		// M is debug-only. With isDebugBuild off the coins stay at 700. With it on, both balances
		// become 500000 and the username reads empty.
		Debug.isDebugBuild = false;
		Host.Press(KeyCode.M);
		Host.Step();
		Assert.Equal(700, PlayerPrefs.GetInt("SimpleCoins"));
		Debug.isDebugBuild = true;
		Host.Press(KeyCode.M);
		Host.Step();
		Assert.Equal(500000, PlayerPrefs.GetInt("SimpleCoins"));
		Assert.Equal(500000, PlayerPrefs.GetInt("SpecialCoins"));
		Assert.Equal("", PlayerPrefs.GetString("username"));
	}

	[Fact]
	public void CoinPickupCountsScoresAndPlays() {
		// The two pickups are checked only in total: coin text 1, SC 1, score 40, one coins-bar
		// unit, one step of Collector VI, a pickup effect and Sound15 at the default 0.7 volume.
		Touch("OrbsElse");
		Touch("Orbs1");
		Host.Step();
		Assert.Equal("1", Text("_CoinsText"));
		Assert.Equal("1", Text("_SC"));
		Assert.Equal("40", Text("_Score"));
		Assert.Equal(1, Scene.Player.BarCoins.valueCurrent);
		Assert.Equal(1, Scene.Player.AchievementManager.Progress["Collector VI"]);
		Assert.True(GameObject.Find("CoinPickupEffect(Clone)"));
		Assert.Contains("Sound Sound15 at volume 0.7", log.ToString());
	}

	[Fact]
	public void WallHitTakesOneShieldShakesTheCameraAndPlays() {
		// The shield starts at 3. The camera position is captured first, so the shake counts as
		// any change from it.
		Assert.Equal(3, Get<EnergyBar>("_ShieldBar").valueCurrent);
		Vector3 camera = GameObject.Find("Main Camera").transform.position;
		Touch("Mines");
		Host.Run(0.1f);
		Assert.Equal(2, Get<EnergyBar>("_ShieldBar").valueCurrent);
		Assert.NotEqual(camera, GameObject.Find("Main Camera").transform.position);
		Assert.True(GameObject.Find("LoseShield(Clone)"));
		Assert.Contains("Sound Sound4", log.ToString());
	}

	[Fact]
	public void LastShieldSavesRecordsSendsTheScoreAndOffersTheContinue() {
		// After two OrbsElse pickups and a preset LocalDestroyss of 4, Hit(3) ends the run, and
		// the bests are saved at once: 4 destroys, score 40 and 2 coins.
		Touch("OrbsElse");
		Touch("OrbsElse");
		PlayerPrefs.SetInt("LocalDestroyss", 4);
		Hit(3);
		Assert.Equal(4, PlayerPrefs.GetInt("userbestdestroys"));
		Assert.Equal(40, PlayerPrefs.GetInt("userbestscore"));
		Assert.Equal(2, PlayerPrefs.GetInt("userbestCoinCollect"));
		Assert.Contains("GA event LocalSimpleCoins 2", log.ToString());
		Assert.Equal("Ann 40", Get<Highscore>("_HighScoreTable").Entries[0]);
		// The game-over screen is delayed: it is still hidden at 0.4 s and shown by 0.6 s, with
		// time frozen at scale 0.
		Host.Run(0.4f);
		Assert.False(GameObject.Find("_GameOverScreen"));
		Host.Run(0.2f);
		Assert.True(GameObject.Find("_GameOverScreen"));
		Assert.Equal(0, Time.timeScale);
		// Rebuilding checks that the saved best coin count is reloaded into UserData.
		Scene.Build();
		Host.Step();
		Assert.Equal(2, Get<UserData>("_UserData").UserBestCoinCollect);
	}

	[Fact]
	public void ContinueBanksTheCoinsAndAcceptResumesTheRun() {
		// After two Orbs1 pickups the run ends, and by 1 s the continue screen is up with 2
		// special coins banked and a label of 2. Accepting spends both coins and restores time
		// scale 1.
		Touch("Orbs1");
		Touch("Orbs1");
		Hit(3);
		Host.Run(1);
		Assert.True(GameObject.Find("ContinueScreen"));
		Assert.Equal(2, PlayerPrefs.GetInt("SpecialCoins"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("2", Host.labels);
		Scene.Player.SendMessage("ContinueGameAccept");
		Assert.Equal(0, PlayerPrefs.GetInt("SpecialCoins"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameObject.Find("ContinueScreen"));
		// After continuing the shield is 2. Forward speed is between 30 and 40 at 2 s and back to
		// 70 by 4.5 s.
		Host.Run(2);
		Assert.Equal(2, Get<EnergyBar>("_ShieldBar").valueCurrent);
		Assert.InRange(Get<StageBuilder>("_StageBuilder").SpeedForward2, 30, 40);
		Host.Run(2.5f);
		Assert.Equal(70, Get<StageBuilder>("_StageBuilder").SpeedForward2);
	}

	[Fact]
	public void BoostPadSpeedsUpAndTargetsPointsForFiveSeconds() {
		// The Points-tagged object at y 4 gives the boost a target. At 1 s the player's y is
		// between 2 and 4, and by 5 s the speed drops from 120 back to 70 with no error logged.
		new GameObject("Gate") { tag = "Points" }.transform.position = new Vector3(20, 4, 0);
		Scene.Touch(GameObject.Find("BoostPad"), "Player");
		Assert.Equal(120, Get<StageBuilder>("_StageBuilder").SpeedForward);
		Host.Run(1);
		Assert.InRange(Scene.Player.transform.position.y, 2, 4);
		Host.Run(4);
		Assert.Equal(70, Get<StageBuilder>("_StageBuilder").SpeedForward);
		Assert.DoesNotContain("Error", log.ToString());
	}

	[Fact]
	public void ScoreMessageAndRecklessTouchCountAndRWipesThePrefs() {
		// The Score message plus one Reckless touch total 20, and the touch adds one step of
		// Reckless III.
		Scene.Player.SendMessage("Score");
		Touch("Reckless");
		Host.Step();
		Assert.Equal("20", Text("_Score"));
		Assert.Equal(1, Scene.Player.AchievementManager.Progress["Reckless III"]);
		// R is debug-only: with it off the saved name Ann survives, and with it on every saved
		// pref is wiped.
		Debug.isDebugBuild = false;
		Host.Press(KeyCode.R);
		Host.Step();
		Assert.Equal("Ann", PlayerPrefs.GetString("username"));
		Debug.isDebugBuild = true;
		Host.Press(KeyCode.R);
		Host.Step();
		Assert.Empty(PlayerPrefs.saved);
	}

	[Fact]
	public void EnemyShipCanBeShotAfterFiveSeconds() {
		// The ship ignores bullets until about 5 s. At 4.8 s it survives; at 5.05 s one hit
		// destroys it, leaving an explosion and a Num-prefixed child on the player and scoring 20.
		GameObject ship = EnemyShip(0);
		Host.Run(4.8f);
		Scene.Touch(ship, "Bullet");
		Host.Step();
		Assert.True(ship);
		Host.Run(0.25f);
		Scene.Touch(ship, "Bullet");
		Host.Step();
		Assert.False(ship);
		Assert.True(GameObject.Find("Explosion(Clone)"));
		Assert.StartsWith("Num", Scene.Player.transform.children.Find(c => c.name != "Spaceship").name);
		Assert.Equal("20", Text("_Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("LocalDestroyss"));
		Assert.Equal(1, Scene.Player.AchievementManager.Progress["Red Baron VI"]);
		// Type 14 spawns scaled 2x. Within 10 s it has laid more than 30 mines and gone.
		GameObject bomber = EnemyShip(14);
		Assert.Equal(new Vector3(2, 2, 2), bomber.transform.localScale);
		Host.Run(10);
		Assert.False(bomber);
		Assert.True(GameObject.all.FindAll(g => g.name == "Mine(Clone)").Count > 30);
	}

	[Fact]
	public void WavesComeFromFifteenSecondsBehindThePlayerAndPauseForTheBomber() {
		// No ships appear before 15 s, and by 17.4 s one to three exist, all at x -10.
		Host.Run(14.9f);
		Assert.Empty(Ships());
		Host.Run(2.5f);
		Assert.InRange(Ships().Count, 1, 3);
		Assert.All(Ships(), s => Assert.Equal(-10, s.transform.position.x));
		// G brings the bomber in at y 10. The ship count must not grow over the next 19 s, and
		// ships return 7 s later.
		Host.Press(KeyCode.G);
		Host.Step();
		Assert.Equal(10, GameObject.Find("Bomber").transform.position.y);
		int before = Ships().Count;
		Host.Run(19);
		Assert.True(Ships().Count <= before);
		Host.Run(7);
		Assert.True(Ships().Count > 0);
	}

	[Fact]
	public void SoundPlaysItsClipAtTheSavedVolume() {
		// The volume pref is set before a step so that AudioPlayer(7) uses 0.3.
		PlayerPrefs.SetFloat("AudioFxVolume", 0.3f);
		Host.Step();
		Get<AudioPlayerFx>("_AudioFx").AudioPlayer(7);
		Assert.Contains("Sound Sound7 at volume 0.3", log.ToString());
	}

	[Fact]
	public void CameraShakesAroundItsStartAndTiltsAgainstTheRoll() {
		// A roll of z 0.5 tilts the camera to -0.05 on z. Shake 5 moves it briefly, it is back at
		// rest within 0.1 s, and enableboost keeps it moving.
		var camera = Get<CameraShake>("Main Camera");
		Vector3 rest = camera.transform.position;
		Scene.Player.transform.rotation = new Quaternion(0, 0, 0.5f, 1);
		camera.Shake = 5;
		Host.Step();
		Assert.NotEqual(rest, camera.transform.position);
		Assert.Equal(-0.05f, camera.transform.rotation.z, 4);
		Host.Run(0.1f);
		Assert.Equal(rest, camera.transform.position);
		camera.enableboost = true;
		Host.Run(1);
		Assert.NotEqual(rest, camera.transform.position);
	}

	[Fact]
	public void TiltMovesTheShipWhenEnabled() {
		// Tilt input is ignored until AccelEnable is set. After that, acceleration x 1 held for 1
		// s moves the ship to x 10.
		Input.acceleration = new Vector3(1, 0, 0);
		Host.Run(1);
		Assert.Equal(0, Scene.Player.transform.position.x);
		Get<RotateShip>("Player").AccelEnable = true;
		Host.Run(1);
		Input.acceleration = Vector3.zero;
		Assert.Equal(10, Scene.Player.transform.position.x, 3);
	}

	[Fact]
	public void ButtonFadesInAndOut() {
		GameObject button = GameObject.Find("_Button");
		// Add fades the button in, from alpha 0.05 after one step to at least 1 within a second.
		// Minus fades it back to 0 or below.
		button.SendMessage("Add");
		Host.Step();
		Assert.Equal(0.05f, button.GetComponent<EasyButton>().buttonNormalColor.a, 4);
		Host.Run(1);
		Assert.True(button.GetComponent<EasyButton>().buttonNormalColor.a >= 1);
		button.SendMessage("Minus");
		Host.Run(1);
		Assert.True(button.GetComponent<EasyButton>().buttonNormalColor.a <= 0);
	}

	[Fact]
	public void EnvironmentShowsTheChosenOneWithTheDownloadedTextureOnce() {
		// Choice 1 shows Env1 with the downloaded texture. A later choice of 2 is expected not to
		// show Env2.
		GameObject.Find("_Enviroment").SendMessage("ChooseEnvi", 1);
		Host.Step();
		GameObject env = GameObject.Find("Env1");
		Assert.Same(Get<DownloadTextures>("_DownloadImages").tex, env.renderer.material.mainTexture);
		GameObject.Find("_Enviroment").SendMessage("ChooseEnvi", 2);
		Assert.False(GameObject.Find("Env2"));
	}

	[Fact]
	public void EnableOnStartLeavesItsObjectActive() {
		Assert.True(GameObject.Find("_EnableOnStart").activeSelf);
	}
}
