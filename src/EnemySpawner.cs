/*
 * Spawns enemy ships near the object tagged Player. Starting 15 s in, a repeating timer sends 1–3
 * ships at a time, unless EventIsOn is set or BomberEnabled blocks them. The public event methods
 * set EventIsOn while they run: BomberEvent keeps it set until BomberEventEnd is called, and the
 * 50-ship event clears it when it finishes.
 */
using UnityEngine;
using System.Collections;

public class EnemySpawner : MonoBehaviour {
	
	public GameObject EnemyShip;
	public GameObject Bomber;
	public bool BomberEnabled;
	public bool EventIsOn;
	public int result;

	private bool EnableThis;
	private int ShipsNum;
	
	void Start () {
		// The repeat interval is drawn once, from 4 to 6 seconds, and stays fixed for the whole
		// game.
		InvokeRepeating("SpawnShipss",15,Random.Range(4,7));
	}
	
	public void BomberEvent(){
		EventIsOn = true;
		StartCoroutine(SpawnBomber());
	}
	
	public void BomberEventEnd(){
		EventIsOn = false;
	}
	
	void SpawnShipss(){
		if(EventIsOn == false){
			// Stored in a field that SpawnShip reads, so it must be set before the coroutine
			// starts.
			ShipsNum = Random.Range(1,4);
			StartCoroutine(SpawnShip());
		}
	}
	
	IEnumerator SpawnShip() {	
		if(BomberEnabled == false){
			for (int i = 0; i < ShipsNum; i ++) {
				// Ships appear 10 units behind the player in x, with whole-number y and z offsets
				// from -3 to 2.
				GameObject clone = Instantiate(EnemyShip, GameObject.FindGameObjectWithTag("Player").transform.position - new Vector3(10f,Random.Range(-3,3),Random.Range(-3,3)), GameObject.FindGameObjectWithTag("Player").transform.rotation) as GameObject;
				clone.BroadcastMessage("StartBoost",SendMessageOptions.DontRequireReceiver);
				clone.transform.eulerAngles = new Vector3(270f,90f,0f);
				yield return new WaitForSeconds(Random.Range(0.2f,1.0f));
			}
		}
	}
	
	IEnumerator SpawnBomber() {
		// Uses the player's x but the spawn point's y and z, then moves 10 units back in x.
		GameObject clone = Instantiate(Bomber, new Vector3(GameObject.FindGameObjectWithTag("Player").transform.position.x,GameObject.Find("_BomberSpawnPoint").transform.position.y,GameObject.Find("_BomberSpawnPoint").transform.position.z) - new Vector3(10f,0,0), GameObject.FindGameObjectWithTag("Player").transform.rotation) as GameObject;
		clone.BroadcastMessage("StartBoost",SendMessageOptions.DontRequireReceiver);
		clone.name = "Bomber";
		clone.transform.eulerAngles = new Vector3(0f,90f,0f);
		yield return new WaitForSeconds(4.5f);
		clone.BroadcastMessage("EndBoost",SendMessageOptions.DontRequireReceiver);
	}
	
	public void SimpleSpaceShipsEvent(){
		StartCoroutine(SimpleSpawnShipsEvent());
	}
	
	IEnumerator SimpleSpawnShipsEvent() {
		EventIsOn = true;
		for (int i = 0; i < 50; i ++) {
			GameObject clone = Instantiate(EnemyShip, GameObject.FindGameObjectWithTag("Player").transform.position - new Vector3(10f,Random.Range(-3,3),Random.Range(-3,3)), GameObject.FindGameObjectWithTag("Player").transform.rotation) as GameObject;
			clone.BroadcastMessage("StartBoost",SendMessageOptions.DontRequireReceiver);
			clone.transform.eulerAngles = new Vector3(270f,90f,0f);
			yield return new WaitForSeconds(Random.Range(0.7f,1.3f));
		}
		// Also clears a flag set by BomberEvent if that event is still running.
		EventIsOn = false;
	}
}
