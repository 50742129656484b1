/*
 * Runs timed in-game events through the enemy spawner. A bomber event starts from the G key or
 * from EnableBomber, and after twenty seconds the spawner is told to end it. A private helper
 * passes a simple space-ship event to the spawner.
 */
using UnityEngine;
using System.Collections;

public class EventInGame : MonoBehaviour {

    public EnemySpawner EnemySpawnerScript;
    public GUISkin Skin;

    public string[] EventsNames;
    public string[] EventPerigragi;
    public int[] CounterEachEvent;
    public int CurrentEvent;
    public int SuccessEvent;
    public int FailedEvent;
    public int SuccessEventString;
    public int FailedEventString;
    public int CurrentEventCount;


	void Start () {
	
	}
	
	void Update () {

        // GetKeyUp fires once on release, so each press starts one bomber event.
        if (Input.GetKeyUp(KeyCode.G))
        {
            StartCoroutine(BomberEvent());
        }
	}

    void StartMultiDestroySpaceShips()
    {
        EnemySpawnerScript.SimpleSpaceShipsEvent();
    }


    public void EnableBomber()
    {
        StartCoroutine(BomberEvent());
    }

    IEnumerator BomberEvent()
    {
        EnemySpawnerScript.BomberEvent();
        yield return new WaitForSeconds(20);
        EnemySpawnerScript.BomberEventEnd();
    }

}
