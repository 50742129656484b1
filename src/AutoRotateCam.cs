using UnityEngine;

/// <summary>
/// Empty placeholder; attaching it adds no behaviour to its object.
/// </summary>
public class AutoRotateCam : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	
	
	}

	
	// Update is called once per frame
	void Update () {
	
	
	
	}
	
	
}
