using UnityEngine;
using System.Collections;
using Holoville.HOTween;

/// <summary>
/// Spaceship collide walls.
/// </summary>
public class ColliderWalls : MonoBehaviour
{
	#region palceholders
	public GameObject explosion;
	public GameObject[]PointsAll;
	public bool DistanceReached;
	public float smooth;
	public GameObject Particlesorbs;


	public int CollectivesCoins;  //collectibles collected
	public int CollectivesSpecialCoins;  //collectibles collected	
	public int ScoreInt;  //collectibles collected	

	private GameObject pickupeffect;
	private GameObject ShieldColapseParticle;
	private GameObject GoodCoinsEffect;
	public AchievementManager AchievementManager;
	public AudioClip coinsCollectAdudio;

	int CheckCoins;
	int CheckDistance;
	int CheckScore;
	int CheckDestroy;

	public GameObject TopBar;
	public GameObject ContinueScreen;
	public GameObject GameOverScreen;
	public GameObject HUDUI;

	public int SpeedLocal;
	public int SpeedLocalUp;
	public int totalcost;
	
	bool enableIncreaseSpeed;
	public GameObject SpaceShipMesh;

	int PowerCoinsEnable;
	public GameObject SpaceshipObjHit;
	public int SpecialCoinsCost = 1;

	public int MaxShield;

	public bool EnablemultiCollect;
	#endregion

	#region Orb Textures
	//tex
	public float alphaOrbTex;
	public float mainOrbTex;
	public float HitOrbTex;
	public float ChangeColorOrbTex;
	
	Texture2D hit1;
	Texture2D hit2;
	Texture2D hit3;
	Texture2D hit4;
	#endregion

	public GUISkin SKINN;
	public Rect CostRect;
	public bool enablesContinuescore;

	void  Start (){		
		HOTween.Init(true, true, true);
		
		ShieldColapseParticle = Resources.Load("LoseShield") as GameObject;
		pickupeffect = Resources.Load("CoinPickupEffect") as GameObject;

		//tex
		hit1 = Resources.Load("HtiGraphicOrbBasic") as Texture2D;
		hit2 = Resources.Load("HtiGraphicOrb") as Texture2D;
		hit3 = Resources.Load("HtiGraphicOrbHITT") as Texture2D;
		hit4 = Resources.Load("ChangeColorWhite") as Texture2D;

		GoodCoinsEffect = Resources.Load("SpecialCoindPart") as GameObject;
		
		CheckDistance = PlayerPrefs.GetInt("userbestdistance");
		CheckScore = PlayerPrefs.GetInt("userbestscore");
		CheckDestroy = PlayerPrefs.GetInt("userbestdestroys");
		CheckCoins = PlayerPrefs.GetInt("userbestCoinCollect");
				
		SetupShield();
	}
	
	/// <summary>
	/// Check Special Coins For Continue
	/// </summary>
	public void CheckSpecialCoinsForContinue(){
		// Moves this run's coins into the saved totals and zeroes the run counters. The HUD shows
		// saved total plus run counter, so keeping both would count the coins twice. SendScore
		// reports the run counters before it calls this.
		PlayerPrefs.SetInt("SpecialCoins",PlayerPrefs.GetInt("SpecialCoins") + CollectivesSpecialCoins);
		CollectivesSpecialCoins = 0;
		PlayerPrefs.SetInt("SimpleCoins",PlayerPrefs.GetInt("SimpleCoins") + CollectivesCoins);	
		CollectivesCoins = 0;

		// Pauses the game. It stays paused until a button handler sets timeScale back to 1.
		Time.timeScale = 0;
		HUDUI.SetActive(false);
		TopBar.SetActive(true);
		SpaceShipMesh.SetActive(false);
		// Stores the current forward speed before zeroing it, so that ContinueGameAccept can tween
		// back up to it.
		SpeedLocal = GameObject.Find("_StageBuilder").GetComponent<StageBuilder>().SpeedForward2;
		GameObject.Find("_StageBuilder").GetComponent<StageBuilder>().SpeedForward2 = 0;

		//CHECK SPECIAL COINS COST
		if (SpecialCoinsCost == 1){
			SpecialCoinsCost++;
			totalcost = SpecialCoinsCost;			
		}else{
			// The price doubles on every continue after the first: 1 becomes 2 (total 2), then 4,
			// then 8. From the second continue on, P03 is subtracted and the total is kept at 2 or
			// more. For example, 8 with P03 = 3 gives 5, and 4 with P03 = 3 gives 2.
			SpecialCoinsCost = SpecialCoinsCost + SpecialCoinsCost;
			totalcost = (SpecialCoinsCost - PlayerPrefs.GetInt("P03"));
			if (totalcost < 2){
				totalcost = 2;
			}
		}

		

		enablesContinuescore = true;



		// Compares against the saved balance, which already includes this run's special coins.
		if (PlayerPrefs.GetInt("SpecialCoins") >= totalcost){
			GameOverScreen.SetActive(false);
			ContinueScreen.SetActive(true);
		}else{
			ContinueScreen.SetActive(false);
			GameOverScreen.SetActive(true);
		}
	}

	/// <summary>
	/// Continue game with special coins.
	/// </summary>
	public void ContinueGameAccept(){
		enablesContinuescore = false;
		TopBar.SetActive(false);
		
		SpaceShipMesh.transform.position = new Vector3(SpaceShipMesh.transform.position.x + 2, SpaceShipMesh.transform.position.y, SpaceShipMesh.transform.position.z); //Allows to wait the camera return to "zone"		
		HUDUI.SetActive(true);
		PlayerPrefs.SetInt("SpecialCoins",PlayerPrefs.GetInt("SpecialCoins") - totalcost);
		// A continue always restarts with a shield of 2, whatever the ship's normal maximum is.
		GameObject.Find("_ShieldBar").GetComponent<EnergyBar>().valueCurrent = 2;
		MaxShield = 2;
		//enable
		SpaceShipMesh.SetActive(true);	
		ContinueScreen.SetActive(false);
		IncreaseSpaceShipSpeed();
	}
	
	/// <summary>
	/// Continues the game.
	/// </summary>
	/// <returns>The game.</returns>
	IEnumerator ContinueGame(){  //waits to camera and make continue to game.
		enablesContinuescore = false;
		
		Time.timeScale = 1;
		yield return new WaitForSeconds(2f);
		Time.timeScale = 1;
		
	}
	
	/// <summary>
	/// Increases the spaceship speed.
	/// </summary>
	void IncreaseSpaceShipSpeed (){ //Increase spaceship speed after continue button. (to super fast)
		Time.timeScale = 1;
		enableIncreaseSpeed = true;
		// Runs 0.1 s after the 4 s tween ends, so the tween reaches SpeedLocal before Update stops
		// copying. Invoke uses scaled time, so timeScale must already be 1 here.
		Invoke("StopIncreaseSpeed", 4.1f);
		// HOTween drives the SpeedLocalUp field by name toward SpeedLocal over 4 seconds. Update
		// copies SpeedLocalUp into SpeedForward2 only while enableIncreaseSpeed is set.
		TweenParms parms = new TweenParms().Prop("SpeedLocalUp", SpeedLocal).Ease(EaseType.Linear);
		HOTween.To(this, 4, parms);
	}
	
	/// <summary>
	/// Stops the increase speed.
	/// </summary>
	void StopIncreaseSpeed(){ //Finish speed up effect
		// Resets to 0 so the next continue tweens up from 0 again. After this, SpeedForward2 keeps
		// the last value Update copied into it.
		SpeedLocalUp = 0;
		enableIncreaseSpeed = false;
	}
	
	/// <summary>
	/// Continues the game dont accept.
	/// </summary>
	public void ContinueGameDontAccept(){ //continue to game over screen
		enablesContinuescore = false;
		// Restores normal time, which CheckSpecialCoinsForContinue set to 0.
		Time.timeScale = 1;
	
		ContinueScreen.SetActive(false);
		GameOverScreen.SetActive(true);
		enablesContinuescore = false;
	}
	
	/// <summary>
	/// Loads the hangar.
	/// </summary>
	public void LoadHangar(){		
		// timeScale is global and carries across scene loads, so it is reset before loading.
		Time.timeScale = 1;	
		Application.LoadLevel(3);
		
	}
	
	/// <summary>
	/// Loads the menu.
	/// </summary>
	public void LoadMenu(){		
		Time.timeScale = 1;
		Application.LoadLevel(1); 		
	}
	
	/// <summary>
	/// Saves the records and sends the score, then checks the continue option after 1/2 seconds.
	/// </summary>
	/// <returns>The score.</returns>
	IEnumerator SendScore(){
			
		///////////////////////// Save local distance record./////////////////////////
		if (PlayerPrefs.GetInt("userbestdistance") < PlayerPrefs.GetInt("LocalDistance")){
			PlayerPrefs.SetInt("userbestdistance",PlayerPrefs.GetInt("LocalDistance"));	
			Debug.Log ("Best Distance");		
		}
		
		///////////////////////// Save local score record./////////////////////////
		if (PlayerPrefs.GetInt("userbestscore") < ScoreInt){
			PlayerPrefs.SetInt("userbestscore",ScoreInt);	
			Debug.Log ("Best Score");			
		}
		
		///////////////////////// Save local destroyed record./////////////////////////			
		if (PlayerPrefs.GetInt("userbestdestroys") < PlayerPrefs.GetInt("LocalDestroyss")){	
			PlayerPrefs.SetInt("userbestdestroys",PlayerPrefs.GetInt("LocalDestroyss"));	
			Debug.Log ("Best Destroy");			
		}
		
		///////////////////////// Save local coin collected record./////////////////////////
		if (PlayerPrefs.GetInt("userbestCoinCollect") < CollectivesCoins){
			PlayerPrefs.SetInt("userbestCoinCollect",CollectivesCoins);	
			Debug.Log ("Best Coin Collect");		
		}

		/////////////////////////Send the score to internet Game Analytics/////////////////////////
		GA.API.Design.NewEvent("Score",ScoreInt);
		GA.API.Design.NewEvent("LocalSpecialCoins",CollectivesSpecialCoins);
		GA.API.Design.NewEvent("LocalSimpleCoins",CollectivesCoins);
		GA.API.Design.NewEvent("TotalSpecialCoins",PlayerPrefs.GetInt("SpecialCoins"));
		GA.API.Design.NewEvent("TotalSimpleCoins",PlayerPrefs.GetInt("SimpleCoins"));

		///////////////////////// Send the score to our internet table/////////////////////////
		GameObject.Find("_HighScoreTable").GetComponent<Highscore>().SendScoreV(PlayerPrefs.GetString("username"),ScoreInt);

		// The wait uses scaled time, so it must run before CheckSpecialCoinsForContinue sets
		// timeScale to 0.
		yield return new WaitForSeconds(.5f);
		SpaceShipMesh.SetActive(false);
		CheckSpecialCoinsForContinue();
	}
	
	/// <summary>
	/// Setups the shield.
	/// </summary>
	public void SetupShield(){
		////////////////////////////Check Spaceship Shield//////////////////////////
		
		
		int ID = (PlayerPrefs.GetInt("ShipID") + 1);		
		// Keys are built from ShipID + 1. For example, ShipID 0 reads "SpaceShipStat12" plus
		// "SpaceShipStat12Extra". Keys that are not set read as 0.
		MaxShield = (PlayerPrefs.GetInt("SpaceShipStat"+ID+"2") + PlayerPrefs.GetInt("SpaceShipStat"+ID+"2Extra"));
		Debug.Log ("STTAAAAAAT" +MaxShield);
		if (GameObject.Find("_ShieldBar")){
			GameObject.Find("_ShieldBar").GetComponent<EnergyBar>().valueCurrent = MaxShield;
		}
	}
	
	/// <summary>
	/// Collects the simple coins.
	/// </summary>
	public void CollectSimpleCoins(){ //Collect simple coins
		CollectivesCoins++; 
		GameObject.Find("_CoinsText").GetComponent<GUIText>().text = (PlayerPrefs.GetInt("SimpleCoins") + CollectivesCoins).ToString();
	}
	
	
	/// <summary>
	/// Collects the special orbs.
	/// </summary>
	public void CollectSpecialOrbs(){  //Collect Special Coins
		CollectivesSpecialCoins++;
		GameObject.Find("_SC").GetComponent<GUIText>().text = (PlayerPrefs.GetInt("SpecialCoins") + CollectivesSpecialCoins).ToString();
	}
	
	/// <summary>
	/// Score for moving.
	/// </summary>
	public void Score(){
		ScoreInt = ScoreInt +20;
		GameObject.Find("_Score").GetComponent<GUIText>().text = (ScoreInt).ToString();
	}
	
	/// <summary>
	/// Score for collecting coins.
	/// </summary>
	public void ScoreCoins(){
		ScoreInt = ScoreInt +20;
		GameObject.Find("_Score").GetComponent<GUIText>().text = (ScoreInt).ToString();
	}
	
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="other">Other.</param>
	void  OnTriggerEnter ( Collider other  ){
		if (other.tag == "Walls" || other.tag == "Mines") { //Collide with walls or mines
			GameObject.Find("_AudioFx").GetComponent<AudioPlayerFx>().AudioPlayer(4);
		
		// The shield only drops while a "_ShieldBar" object is found.
		if (GameObject.Find("_ShieldBar")){
			MaxShield = MaxShield -1;
			GameObject.Find("_ShieldBar").GetComponent<EnergyBar>().valueCurrent = MaxShield;
			// Only the hit that brings the shield to exactly zero starts SendScore. Later hits
			// push it below zero without starting it again.
			if (MaxShield == 0){
				StartCoroutine(SendScore());	
			}
		}
		GameObject Shield = Instantiate(ShieldColapseParticle, GameObject.Find("Spaceship").transform.position,Quaternion.identity) as GameObject; //lose Shield effect
		Shield.transform.parent = GameObject.Find("Spaceship").transform;
			//tex
			HitGetTex();
		}
		
		if (other.tag == "Orbs1") { //Collect special coins.
			GameObject pickup1 = Instantiate(GoodCoinsEffect, transform.position, Quaternion.identity) as GameObject; //Colect effect.
			pickup1.transform.parent = gameObject.transform;
			// Each call runs twice: one special orb gives 2 coins and 40 points, instead of 1 coin
			// and 20 points.
			if (EnablemultiCollect){ //Check if double collect is enable go bla bla.
				CollectSpecialOrbs();
				ScoreCoins();
				CollectSpecialOrbs();
				ScoreCoins();

			}else{
				CollectSpecialOrbs();
				ScoreCoins();
			}
			alphaOrbTex = 1;
			Destroy(other.gameObject); //destroy.			
			GameObject.Find("_AudioFx").GetComponent<AudioPlayerFx>().AudioPlayer(15);//sound effect
		}
		
		if (other.tag == "OrbsElse") { //Collect simple coins
			GameObject pickup = Instantiate(pickupeffect, transform.position, Quaternion.identity) as GameObject; //collect effect.
			pickup.transform.parent = gameObject.transform;
			AchievementManager.AddProgressToAchievement("Collector I",1); //Add achievements points
			AchievementManager.AddProgressToAchievement("Collector II",1);
			AchievementManager.AddProgressToAchievement("Collector III",1);
			AchievementManager.AddProgressToAchievement("Collector IV",1);
			AchievementManager.AddProgressToAchievement("Collector V",1);
			AchievementManager.AddProgressToAchievement("Collector VI",1);
			//tex
			mainOrbTex = 1f;
			
			// One simple coin then gives 2 coins, 40 points and +2 on the coins bar.
			if (EnablemultiCollect){ //Check if double collect is enable go bla bla.
				OrbGetTex();
				CollectSimpleCoins();
				ScoreCoins();
				BarCoins.valueCurrent = BarCoins.valueCurrent + 1;
				
				OrbGetTex();
				CollectSimpleCoins();
				ScoreCoins();
				BarCoins.valueCurrent = BarCoins.valueCurrent + 1;
				
			}else{
			OrbGetTex();
			CollectSimpleCoins();
			ScoreCoins();
			BarCoins.valueCurrent = BarCoins.valueCurrent + 1;
			}
			/////////////////////////////////////////////
			Destroy(other.gameObject);
			GameObject.Find("_AudioFx").GetComponent<AudioPlayerFx>().AudioPlayer(15);
		}
		
		if (other.tag == "Reckless"){ //Collect recless achievements
			AchievementManager.AddProgressToAchievement("Reckless I",1);
		AchievementManager.AddProgressToAchievement("Reckless II",1);
			AchievementManager.AddProgressToAchievement("Reckless III",1);
		}
		
	}	

	/// <summary>
	/// Enables the multiplier.
	/// </summary>
	public void EnableMultiplier(){ //Enables double coins.
		StartCoroutine(EnableMultiplierV());		
	}
	
	/// <summary>
	/// Enables double coins for a limited time.
	/// </summary>
	/// <returns>The multiplier routine.</returns>
	IEnumerator EnableMultiplierV(){ //Enables double coins time.
		EnablemultiCollect = true;
		// Lasts 20 s plus 5 s per P04 level, so P04 = 2 gives 30 s. The time is scaled, so it
		// halts while timeScale is 0.
		yield return new WaitForSeconds(20 + PlayerPrefs.GetInt("P04") * 5);
		EnablemultiCollect = false;
	}
		
	/// <summary>
	/// Adds the shield.
	/// </summary>
	public void AddShield(){ //Add Shield.
		// Adds only while the shield is 9 or less, so the highest shield reached this way is 10.
		if (MaxShield > 9){ //Shield max is 10.
			
			}else{
			GameObject.Find("_ShieldBar").GetComponent<EnergyBar>().valueCurrent = GameObject.Find("_ShieldBar").GetComponent<EnergyBar>().valueCurrent + 1;
			MaxShield = MaxShield +1;
		}
	}
	
	/// <summary>
	/// Resets the coins.
	/// </summary>
	public void ResetCoinss(){ //Reset the coins bar after 100.
		// Resets only when the bar is exactly 100.
		if (BarCoins.valueCurrent == 100){
			BarCoins.valueCurrent = 0;
		}
	}
	
	/// <summary>
	/// Raises the GU event.
	/// </summary>
	public void OnGUI(){
		GUI.skin =  SKINN;
		Vector3 guiMatrix;
		// GUI is laid out for 1024x768 and scaled to the screen. On a 2048x1536 screen, CostRect
		// is drawn at twice its size.
		guiMatrix = new Vector3 (Screen.width / 1024.0f, Screen.height / 768.0f, 1);
		GUI.matrix = Matrix4x4.Scale (guiMatrix);
		
		if (enablesContinuescore){
			// GameObject.Find returns only active objects, so the cost shows only while the
			// game-over screen is hidden.
			if (!GameObject.Find("_GameOverScreen")){
				GUI.Label(CostRect,totalcost.ToString());
		}
		
		}
	}
	
	public void OrbGetTex(){
		mainOrbTex = 1f;		
	}
	
	public void OrbMainGetTex(){
		alphaOrbTex = 1f;
	}
	
	public void HitGetTex(){
		//Shake camera.
		iTween.ShakePosition(GameObject.Find("Main Camera"), new Vector3(3.5f,3.5f,3.5f), 1);
		HitOrbTex = 1f;
	}
	
	public void ChangeColorGetTex(){
		ChangeColorOrbTex = 1f;
		Debug.Log ("COLOR");
	}
			
	public void Boost(){
		StartCoroutine(BoostChar());
	}
	public bool EnableAutoTarget;
	
	public EnergyBar BarCoins;
	
	public Transform closest;
	public int minDistance;
	int currentspeed;
	void Update(){
		
		//Update Coins
		if (GameObject.Find("_CoinsText")){			
			GameObject.Find("_CoinsText").GetComponent<GUIText>().text = (PlayerPrefs.GetInt("SimpleCoins") + CollectivesCoins).ToString();
			GameObject.Find("_SC").GetComponent<GUIText>().text = (PlayerPrefs.GetInt("SpecialCoins") + CollectivesSpecialCoins).ToString();
		}
		
		//Debbug
		if (Debug.isDebugBuild && Input.GetKeyUp(KeyCode.R)){
			// Erases every saved key, including coins, records and ship stats.
			PlayerPrefs.DeleteAll();
		}
				
		if (GameObject.Find("_ShieldBar")){
		// The bar is rewritten from MaxShield every frame, so MaxShield is the value that counts.
		GameObject.Find("_ShieldBar").GetComponent<EnergyBar>().valueCurrent = MaxShield;
		}
		
		if (enableIncreaseSpeed){
			GameObject.Find("_StageBuilder").GetComponent<StageBuilder>().SpeedForward2 = SpeedLocalUp;
		}
		
		///Tex///		
		if (alphaOrbTex > 0){
			alphaOrbTex = alphaOrbTex - 0.1f;
		}
		if (mainOrbTex > 0){
			mainOrbTex = mainOrbTex - 0.1f;
		}
		if (HitOrbTex > 0){
			HitOrbTex = HitOrbTex - 0.1f;
		}
		if (ChangeColorOrbTex > 0){
			ChangeColorOrbTex = ChangeColorOrbTex - 0.1f;
		}
		
		
	
		//Auto Target.
		PointsAll = GameObject.FindGameObjectsWithTag("Points"); //put all objects with Points tag on this array		
		if (EnableAutoTarget){
			if (PointsAll.Length > 0){
				foreach(GameObject i in PointsAll){
					float dist = 0;
				if (i){
					dist = Vector3.Distance(transform.position, i.transform.position);
				}
				// Once a point is picked, it stays the target until the ship passes it on x. Then
				// the next point inside minDistance is picked.
				if (DistanceReached){
					
				}else if (dist < minDistance) 
				{
					closest = i.transform;
					DistanceReached = true;
				}
				}
				if (closest){
					if (transform.position.x > closest.position.x){
						DistanceReached = false;
					}
					// Steers only y and z toward the target and leaves x to the forward motion.
					transform.position = Vector3.Lerp (transform.position, new Vector3(transform.position.x,closest.position.y,closest.position.z), Time.deltaTime * smooth);
					}				
			}
		}
	}	
	
	/// <summary>
	/// Boosts the char.
	/// </summary>
	/// <returns>The char.</returns>
	IEnumerator BoostChar(){		
		EnableAutoTarget = true;
		currentspeed = GameObject.Find("_StageBuilder").GetComponent<StageBuilder>().SpeedForward;
		// Speed is 120 for 5 s of scaled time, then set to 70, whatever it was before the boost.
		GameObject.Find("_StageBuilder").GetComponent<StageBuilder>().SpeedForward = 120;
		
		yield return new WaitForSeconds(5);
		GameObject.Find("_StageBuilder").GetComponent<StageBuilder>().SpeedForward = 70;
		EnableAutoTarget = false;
	}
}
