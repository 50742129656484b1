// Stand-in for the game's online score table, a server that can't be had here: it keeps and logs
// the entries it is sent.
using System.Collections.Generic;
using UnityEngine;

public class Highscore : MonoBehaviour {
	public List<string> Entries = new List<string>();

	public void SendScoreV(string name, int score) {
		Entries.Add(name + " " + score);
		Debug.Log("Highscore sent: " + name + " " + score);
	}
}
