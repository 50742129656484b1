/*
 * Loads the player's name, coins and records into fields on Awake, writes the inspector's base
 * ship stats into PlayerPrefs, and copies saved upgrade levels into the Extra arrays. When no name
 * is saved it hides UIMENU and draws a name window from OnGUI until a non-empty name is entered,
 * then saves it with starting settings and shows the menu again.
 */
using UnityEngine;

public class UserData : MonoBehaviour {

	
	public string username;
	
	public int  simplecoin;
	public int  supercoins;
	
	
	
	
	public int UserBestDistance;
	public int UserBestScore;
	public int UserBestDestroys;
	public int UserBestCoinCollect;
	
	public GUISkin SKINN;
	public Rect windowRect;

	bool enableentername;
	
	public GameObject UIMENU;
	
	
	/// <summary>
	/// Inspector base stats per ship; each needs at least four entries, one per stat.
	/// </summary>
	public int[] SpaceShip1 ;
	public int[] SpaceShip2;
	public int[] SpaceShip3;
	
	public int[] SpaceShip1Extra ;
	public int[] SpaceShip2Extra;
	public int[] SpaceShip3Extra;
	
	void Awake ()
	{

		username=PlayerPrefs.GetString("username");
		
		// get coins from PlayerPrefs
		simplecoin = PlayerPrefs.GetInt("SimpleCoins");
		supercoins = PlayerPrefs.GetInt("SpecialCoins");
		
		//  get Records from PlayerPrefs
		UserBestDistance = PlayerPrefs.GetInt("userbestdistance");
		UserBestScore = PlayerPrefs.GetInt("userbestscore");
		UserBestDestroys = PlayerPrefs.GetInt("userbestdestroys");
		UserBestCoinCollect = PlayerPrefs.GetInt("userbestCoinCollect");

	    // Runs every Awake, so the base keys always match these arrays, while bought levels stay
	    // in the separate Extra keys.
	    PlayerPrefs.SetInt("SpaceShipStat11", SpaceShip1 [0]);	
		PlayerPrefs.SetInt("SpaceShipStat12", SpaceShip1 [1]);		
		PlayerPrefs.SetInt("SpaceShipStat13", SpaceShip1 [2]);		
		PlayerPrefs.SetInt("SpaceShipStat14", SpaceShip1 [3]);
		
		PlayerPrefs.SetInt("SpaceShipStat21", SpaceShip2 [0]);	
		PlayerPrefs.SetInt("SpaceShipStat22", SpaceShip2 [1]);		
		PlayerPrefs.SetInt("SpaceShipStat23", SpaceShip2 [2]);		
		PlayerPrefs.SetInt("SpaceShipStat24", SpaceShip2 [3]);
		
		PlayerPrefs.SetInt("SpaceShipStat31", SpaceShip3[0]);	
		PlayerPrefs.SetInt("SpaceShipStat32", SpaceShip3 [1]);		
		PlayerPrefs.SetInt("SpaceShipStat33", SpaceShip3 [2]);		
		PlayerPrefs.SetInt("SpaceShipStat34", SpaceShip3 [3]);

		// The Extra arrays are overwritten from PlayerPrefs, so they must hold at least four
		// elements already.
		SpaceShip1Extra[0]=PlayerPrefs.GetInt("SpaceShipStat11Extra");
		SpaceShip1Extra[1]=PlayerPrefs.GetInt("SpaceShipStat12Extra");
		SpaceShip1Extra[2]=PlayerPrefs.GetInt("SpaceShipStat13Extra");
		SpaceShip1Extra[3]=PlayerPrefs.GetInt("SpaceShipStat14Extra");
		
		SpaceShip2Extra[0]=PlayerPrefs.GetInt("SpaceShipStat21Extra");
		SpaceShip2Extra[1]=PlayerPrefs.GetInt("SpaceShipStat22Extra");
		SpaceShip2Extra[2]=PlayerPrefs.GetInt("SpaceShipStat23Extra");
		SpaceShip2Extra[3]=PlayerPrefs.GetInt("SpaceShipStat24Extra");
		
		
		SpaceShip3Extra[0]=PlayerPrefs.GetInt("SpaceShipStat31Extra");
		SpaceShip3Extra[1]=PlayerPrefs.GetInt("SpaceShipStat32Extra");
		SpaceShip3Extra[2]=PlayerPrefs.GetInt("SpaceShipStat33Extra");
		SpaceShip3Extra[3]=PlayerPrefs.GetInt("SpaceShipStat34Extra");
		
		// PlayerPrefs.GetString gives an empty string when no name was saved, which marks a first
		// launch.
		if(username==string.Empty )
		{
			enableentername=true;
			UIMENU.SetActive(false);
			
		}
		
	}

	void Start () {
		
		
		

	
	}
	

	void Update () {
	
	
	}
	
	void OnGUI()
	{
		
		// Same 1024 by 768 reference scaling as the upgrade screen, so windowRect is in reference
		// units.
		Vector3 scale = new Vector3(Screen.width / 1024f, Screen.height / 768f, 1);
        GUI.matrix = Matrix4x4.Scale(scale);

		
		if(enableentername)
		{
			// The returned rect is stored so the window keeps its position between frames.
			windowRect= GUI.Window(0,windowRect, DoMyWindow,"");
			
			
			
		}
		
		
	}
	
	
	void DoMyWindow(int windowID) {

			GUI.skin=SKINN;

			GUILayout.FlexibleSpace();
			GUILayout.Label ("    Enter Your Name");
		
			username = GUILayout.TextArea(username);
			GUILayout.Space(20);
			// Clicking Enter with an empty name does nothing, so the window stays open.
			if(GUILayout.Button("Enter")&&username!=string.Empty)
			{
				
				
				PlayerPrefs.SetString("username",username);
				// These starting values are written only once a name is accepted.
				PlayerPrefs.SetInt("P04",1);
				PlayerPrefs.SetInt("SetPower",3);
				PlayerPrefs.SetFloat("AudioFxVolume",0.7f);
				
				
				enableentername=false;
				UIMENU.SetActive(true);
				
			}
			
			GUILayout.FlexibleSpace();
			
			
		}

   
  
  }
