using UnityEngine;

/// <summary>
/// Holds the run's forward speeds and hands achievement progress on to the AchievementManager.
/// </summary>
public class StageBuilder : MonoBehaviour {

	public int SpeedForward;
	public int SpeedForward2;
	public AchievementManager AchievementManager;

	public void AchievementAdd(string name, int points){
		AchievementManager.AddProgressToAchievement(name, points);
	}
}
