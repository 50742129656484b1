/*
 * Sends a Boost message to any object tagged Player that enters this trigger.
 */
using UnityEngine;

public class EventCollider : MonoBehaviour {

    void Start () {
	
	}
	
	void Update () {
	
	}


    void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player")
        {
            other.gameObject.SendMessage("Boost");
        }
	}

}
