/*
 * Checks the edge cases behind the flows: empty names, top stat level and unaffordable purchases,
 * multiplier timing, coin bar and shield limits, continue cost, ship timers and the length of the
 * multi-destroy event. Timings are probed just either side of each threshold.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest {
	[Fact]
	public void EmptyNameKeepsTheWindowOpen() {
		PlayerPrefs.DeleteAll();
		Scene.Build();
		Host.Step();
		// An empty name must neither be saved nor close the window.
		Host.typed = "";
		Host.click = "Enter";
		Host.Step();
		Assert.Contains("    Enter Your Name", Host.labels);
		Assert.False(GameObject.Find("UIMENU"));
		Assert.Equal("", PlayerPrefs.GetString("username"));
	}

	[Fact]
	public void LevelNineHidesTheBuyButtonAndAPurchaseNeedsTheCoins() {
		// An extra of 6 on stat 1 is treated as the top level, so its label is "-" and its button
		// is hidden. With 150 coins, buying stat 2 at 400 changes neither the coins nor the level.
		PlayerPrefs.SetInt("SpaceShipStat11Extra", 6);
		PlayerPrefs.SetInt("SimpleCoins", 150);
		Host.Step();
		Assert.Equal(new[] { "-", "400", "400", "400" }, Host.labels);
		Assert.False(GameObject.Find("Buttons1"));
		Assert.True(GameObject.Find("Buttons2"));
		GameObject.Find("_Hangar").SendMessage("AddStats2");
		Assert.Equal(150, PlayerPrefs.GetInt("SimpleCoins"));
		Assert.Equal(0, PlayerPrefs.GetInt("SpaceShipStat12Extra"));
	}

	[Fact]
	public void MultiplierDoublesPickupsForTwentyPlusFivePerP04Seconds() {
		// With P04 at 2 the doubling lasts 20 + 5 × 2 = 30 s. At 29.8 s an OrbsElse pickup still
		// adds 2 coins (2 to 4); at 30 s it adds only 1 (4 to 5).
		PlayerPrefs.SetInt("P04", 2);
		Scene.Player.SendMessage("EnableMultiplier");
		Touch("OrbsElse");
		Touch("Orbs1");
		Host.Step();
		Assert.Equal("2", Text("_CoinsText"));
		Assert.Equal("2", Text("_SC"));
		Assert.Equal("80", Text("_Score"));
		Assert.Equal(2, Scene.Player.BarCoins.valueCurrent);
		Host.Run(29.8f);
		Touch("OrbsElse");
		Assert.Equal("4", Text("_CoinsText"));
		Host.Run(0.2f);
		Touch("OrbsElse");
		Assert.Equal("5", Text("_CoinsText"));
	}

	[Fact]
	public void CoinsBarEmptiesAtExactlyHundred() {
		// ResetCoinss empties the bar only when it holds exactly 100; at 99 it is left alone.
		Scene.Player.BarCoins.valueCurrent = 99;
		Scene.Player.SendMessage("ResetCoinss");
		Assert.Equal(99, Scene.Player.BarCoins.valueCurrent);
		Scene.Player.BarCoins.valueCurrent = 100;
		Scene.Player.SendMessage("ResetCoinss");
		Assert.Equal(0, Scene.Player.BarCoins.valueCurrent);
	}

	[Fact]
	public void ShieldStopsAtTenAndOnlyTheHitToZeroEndsTheRun() {
		// Nine AddShield messages on top of the starting 3 stop at 10. After Hit(2) with MaxShield
		// 1, the log must show exactly one Highscore sent.
		for (int i = 0; i < 9; i++) Scene.Player.SendMessage("AddShield");
		Host.Step();
		Assert.Equal(10, Get<EnergyBar>("_ShieldBar").valueCurrent);
		Scene.Player.MaxShield = 1;
		Hit(2);
		Host.Run(1);
		Assert.Single(Regex.Matches(log.ToString(), "Highscore sent"));
	}

	[Fact]
	public void ContinueCostDoublesLessP03NeverUnderTwoAndDeclineEndsTheGame() {
		ColliderWalls player = Scene.Player;
		PlayerPrefs.SetInt("P03", 3);
		// With P03 at 3 and no special coins the cost is 2 and game over shows, and a second call
		// keeps it at 2. With 5 special coins the cost is 5 and the continue screen shows instead.
		player.CheckSpecialCoinsForContinue();
		Assert.Equal(2, player.totalcost);
		Assert.True(player.GameOverScreen.activeSelf);
		Assert.False(player.ContinueScreen.activeSelf);
		player.CheckSpecialCoinsForContinue();
		Assert.Equal(2, player.totalcost);
		PlayerPrefs.SetInt("SpecialCoins", 5);
		player.CheckSpecialCoinsForContinue();
		Assert.Equal(5, player.totalcost);
		Assert.True(player.ContinueScreen.activeSelf);
		Assert.False(player.GameOverScreen.activeSelf);
		// Declining shows game over with time running. LoadHangar then LoadMenu load levels 3 and
		// 1, in that order.
		player.SendMessage("ContinueGameDontAccept");
		Assert.True(player.GameOverScreen.activeSelf);
		Assert.Equal(1, Time.timeScale);
		player.SendMessage("LoadHangar");
		player.SendMessage("LoadMenu");
		Assert.Contains("LoadLevel 3\nLoadLevel 1", log.ToString().Replace("\r", ""));
	}

	[Fact]
	public void CoinShipIsOneAtATimeHidesDropsCoinsAndLeavesAfterEighteenSeconds() {
		// Type 1 becomes a coin ship only when none exists, so the second request is a plain
		// enemy. The coin ship starts hidden with its first child inactive and drops coins at
		// angles 270, 90, 0. It survives a bullet and leaves between 18.1 and 21.1 s, after the
		// other ship.
		GameObject coinShip = EnemyShip(1);
		Assert.Equal("CoinSpaceShip", coinShip.name);
		Assert.False(coinShip.renderer.enabled);
		Assert.False(coinShip.transform.children[0].gameObject.activeSelf);
		GameObject other = EnemyShip(1);
		Assert.Equal("EnemyShip(Clone)", other.name);
		Host.Run(10);
		Assert.Equal(new Vector3(270, 90, 0), GameObject.Find("Coin(Clone)").transform.eulerAngles);
		Scene.Touch(coinShip, "Bullet");
		Host.Run(5.1f);
		Assert.False(other);
		Assert.True(coinShip);
		Host.Run(3);
		Assert.False(coinShip);
	}

	[Fact]
	public void EnemyShipDropsMinesLeavesAfterTwentyFiveSecondsAndSoundsWhenSeen() {
		// Once seen, the ship plays Sound1 between 1.4 and 1.6 s, drops a mine at x 5, and leaves
		// between 24.9 and 25.1 s.
		GameObject ship = EnemyShip(0);
		ship.SendMessage("OnBecameVisible");
		Host.Run(1.4f);
		Assert.DoesNotContain("Sound Sound1 ", log.ToString());
		Host.Run(0.2f);
		Assert.Contains("Sound Sound1 ", log.ToString());
		Host.Run(23.3f);
		Assert.True(ship);
		Assert.Contains(GameObject.all, g => g.name == "Mine(Clone)" && g.transform.position.x == 5);
		Host.Run(0.2f);
		Assert.False(ship);
	}

	[Fact]
	public void MultiDestroyEventStreamsShipsForThirtyFiveToSixtyFiveSeconds() {
		var spawner = Get<EnemySpawner>("_EnemySpawner");
		// The event yields 12 to 22 ships within 14.9 s. EventIsOn still holds at 34.9 s and is
		// cleared by 65.9 s.
		GameObject.Find("_EventInGame").SendMessage("StartMultiDestroySpaceShips");
		Host.Run(14.9f);
		Assert.InRange(Ships().Count, 12, 22);
		Host.Run(20);
		Assert.True(spawner.EventIsOn);
		Host.Run(31);
		Assert.False(spawner.EventIsOn);
	}
}
