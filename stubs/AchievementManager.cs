// Stand-in for the achievements plug-in: it keeps each achievement's progress by name, adding what
// it is given.
using System.Collections.Generic;
using UnityEngine;

public class AchievementManager : MonoBehaviour {
	public Dictionary<string, int> Progress = new Dictionary<string, int>();

	public void AddProgressToAchievement(string achievementName, int progressAmount) {
		int now;
		Progress.TryGetValue(achievementName, out now);
		Progress[achievementName] = now + progressAmount;
	}
}
