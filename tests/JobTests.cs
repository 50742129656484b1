using UnityEngine;
using Xunit;

/// <summary>One short test a job of ../shared/JOBS.md, through the scripts as the start lays them out.</summary>
public class JobTests : GameTest {
	[Fact]
	public void CoinPickupCountsScoresAndPlays() {
		Touch("OrbsElse");
		Host.Step();
		Assert.Equal("1", Text("_CoinsText"));
		Assert.Equal("20", Text("_Score"));
		Assert.Equal(1, Scene.Player.BarCoins.valueCurrent);
		Assert.Equal(1, Scene.Player.AchievementManager.Progress["Collector VI"]);
		Assert.Contains("Sound Sound15", log.ToString());
	}
}
