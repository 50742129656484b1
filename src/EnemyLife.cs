/*
 * Gives each spawned enemy one of three random roles in Start: a large mine-dropping bomber, a
 * hidden coin-dropping ship, or an ordinary ship that drops mines now and then. Each role lives
 * for a fixed time. Only the ordinary role later sets EnableToDestroy, which is what lets
 * OnTriggerEnter react to bullets. A kill plays a sound, spawns an explosion and a points popup,
 * adds score, and bumps a saved counter and six achievements.
 */
using UnityEngine;

public class EnemyLife : MonoBehaviour {
	
	public int EnemyLifePoints;
	public GameObject Explosion;
	public GameObject mine;
	public GameObject Coin;
	public bool mineplacerthrower;
	public AchievementManager AchievementManager;
	
	/// <summary>
	/// Starts false and is set true only by EnableThisToDestroy, five seconds after Start, in the
	/// ordinary-ship branches.
	/// </summary>
	private bool EnableToDestroy;
	
	public GameObject CoinHde1;
	
	public GameObject PointsIngame;
	
	void Start () {
		EnableToDestroy = false;

		// Gives 0 to 19. 0–1 makes a bomber (2 in 20), 3–6 tries for a coin ship (4 in 20), and 2
		// or 7–19 falls to the last branch.
		int RandomChoice = Random.Range(0,20);
		if(RandomChoice == 0 || RandomChoice == 1){
			// The integer Range(2,3) always returns 2, and the float range always returns 0.2, so
			// mines start at 2 s and repeat every 0.2 s.
			InvokeRepeating("ReleaseMine",Random.Range(2,3),Random.Range(0.2f,0.2f));
			transform.localScale = (transform.localScale * 2.0f);
			Debug.Log("BOMBER");
			Destroy(gameObject,10);
		} else if(RandomChoice == 3 || RandomChoice == 4 || RandomChoice == 5 || RandomChoice == 6){
			// The rename on the next line lets this Find see an existing coin ship, so only one
			// exists at a time; later draws become ordinary ships.
			if(!GameObject.Find("CoinSpaceShip")){
				name = "CoinSpaceShip";
				// Coins start after 6–9 s and then come every 0.09 s.
				InvokeRepeating("ReleaseCoin",Random.Range(6,10),0.09f);
				renderer.enabled = false;
				CoinHde1.SetActive(false);
				Debug.Log("Coin");
				Destroy(gameObject,18);
			} else {
				Invoke("EnableThisToDestroy",5);
				InvokeRepeating("ReleaseMine",Random.Range(4,20),Random.Range(5,15));
				if(gameObject){ Destroy(gameObject,15); }
			}
		} else {
			Invoke("EnableThisToDestroy",5);
			InvokeRepeating("ReleaseMine",Random.Range(4,20),Random.Range(5,15));
			if(gameObject){ Destroy(gameObject,25); }
		}
	}
	
	void OnTriggerEnter (Collider other){
		if(other.tag == "Bullet" && EnableToDestroy == true){
			GameObject.Find("_AudioFx").GetComponent<AudioPlayerFx>().AudioPlayer(5);
			GameObject goExp = Instantiate(Explosion,transform.position,Quaternion.identity) as GameObject;
			goExp.transform.eulerAngles = GameObject.Find("_BoostHolder").transform.eulerAngles;
			int num = Random.Range(0,500);
			// Picks one of 500 names and skips the popup if an object with that name already
			// exists.
			if(!GameObject.Find("Num"+num)){
				var goNum = Instantiate(PointsIngame, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity) as GameObject;
				goNum.name = "Num"+num;
				goNum.transform.parent = GameObject.FindGameObjectWithTag("Player").transform;
			}
			GameObject.FindGameObjectWithTag("Player").SendMessage("Score");
			PlayerPrefs.SetInt("LocalDestroyss",PlayerPrefs.GetInt("LocalDestroyss")+1);
			GameObject.Find("_StageBuilder").GetComponent<StageBuilder>().AchievementAdd("Red Baron I",1);
			GameObject.Find("_StageBuilder").GetComponent<StageBuilder>().AchievementAdd("Red Baron II",1);
			GameObject.Find("_StageBuilder").GetComponent<StageBuilder>().AchievementAdd("Red Baron III",1);
			GameObject.Find("_StageBuilder").GetComponent<StageBuilder>().AchievementAdd("Red Baron IV",1);
			GameObject.Find("_StageBuilder").GetComponent<StageBuilder>().AchievementAdd("Red Baron V",1);
			GameObject.Find("_StageBuilder").GetComponent<StageBuilder>().AchievementAdd("Red Baron VI",1);
			Destroy(gameObject);
		}	
	}
	
	void OnBecameVisible(){
		// Each time the ship becomes visible again, another delayed sound is scheduled.
		Invoke("PlaySoundFx",1.5f);
	}
	
	void PlaySoundFx(){
		GameObject.Find("_AudioFx").GetComponent<AudioPlayerFx>().AudioPlayer(1);
	}
	
	void EnableThisToDestroy(){
		EnableToDestroy = true;
	}
	
	void ReleaseMine(){
		Instantiate(mine, gameObject.transform.position, Quaternion.identity);
	}
	
	void ReleaseCoin(){
		var goClone = Instantiate(Coin, gameObject.transform.position, Quaternion.identity) as GameObject;
		goClone.transform.eulerAngles = new Vector3(270f,90f,0f);
	}
	
}
