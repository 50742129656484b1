using UnityEngine;

public class EnableOnStart : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void Awake () {
		gameObject.SetActive(true);
	}
}
