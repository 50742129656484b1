using UnityEngine;

public class EventCollider : MonoBehaviour {

    void Start () {
	
	}
	
	void Update () {
	
	}


    void OnTriggerEnter(Collider other) {
		// A Player-tagged object lacking a BoostSpaceV method makes SendMessage report an error.
		if(other.gameObject.tag == "Player")
        {
            other.gameObject.SendMessage("BoostSpaceV");
        }
	}

}
