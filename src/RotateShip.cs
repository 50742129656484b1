/*
 * Moves the object in local space from device tilt each physics step when enabled, at up to speed
 * units per second.
 */
using UnityEngine;

public class RotateShip : MonoBehaviour {
	public bool AccelEnable=false;
	public float speed = 10.0f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		if(AccelEnable){
			Vector3 v = Vector3.zero;
			v.y = -Input.acceleration.y;
			v.x =Input.acceleration.x;
			// Caps the tilt vector at length 1 so strong or diagonal tilt never exceeds speed.
			if (v.sqrMagnitude > 1)
				v.Normalize();
			
			v *= Time.deltaTime;
			
			transform.Translate(v * speed);
		}
	
	}
}
