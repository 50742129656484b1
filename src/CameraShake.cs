/*
 * Jitters the camera around the position it had at Start while Shake counts down, refilling Shake
 * to 50 each frame enableboost is set, and tilts the camera's z component opposite the Player
 * object's.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	
	public int  Shake;
	private Vector3 CameraPosition;
	private GameObject Player;
	
	public bool enableboost;
   
	
	
	

	void Start () {
		CameraPosition = transform.position;
		
		Player = GameObject.Find("Player");
	}
	
	void Update () {
		
		
		if (enableboost){
			
			Shake = 50 ;
		}
		
		
		if( Shake>0)
		{ 
			
			Shake--;
			transform.position = CameraPosition + new Vector3 (Random.value-.5f,Random.value-.5f,Random.value-.5f)*Shake*.002f;
		}
		
		if(Player)
		{
			
			transform.rotation= new Quaternion(transform.rotation.x, transform.rotation.y,Player.transform.rotation.z*-.1f, transform.rotation.w);
			
		}
		
	}
}
