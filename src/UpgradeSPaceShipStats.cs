/*
 * Shows and sells stat upgrades for the selected ship, keeping all state in PlayerPrefs. Stats are
 * stored as a base key "SpaceShipStat" plus ship number plus stat number, and an "Extra" key
 * holding bought levels; the effective level is their sum. LateUpdate rereads these every frame,
 * fills the comparison bars, and picks each stat's next price or marks it maxed and hides its
 * buttons. The AddStats methods spend SimpleCoins using the prices LateUpdate last chose, and
 * OnGUI draws those prices.
 */
using UnityEngine;

public class UpgradeSPaceShipStats : MonoBehaviour {


	public GUISkin skinn;
    public Rect PricesRect;
	public float[] PricesSpaces;
	
	
	/// <summary>
	/// Read once in Awake; the other methods read "ShipID" from PlayerPrefs directly instead.
	/// </summary>
	public int SelectedSpaceShip;
	
    /// <summary>
    /// Indexed by a stat's current level, so it needs entries 0 to 8, since LateUpdate only reads
    /// it while the level is below 9.
    /// </summary>
    public int[] Prices;
	
	/// <summary>
	/// Each bar shows one stat across the three ships: Values[k] gets ship k+1, e.g. Bar2.Values[0]
	/// reads keys "SpaceShipStat12" and "SpaceShipStat12Extra".
	/// </summary>
	public ChangeValueStats Bar1;
	public ChangeValueStats Bar2;
	public ChangeValueStats Bar3;
	public ChangeValueStats Bar4;
	public ChangeValueStats Bar5;
	public ChangeValueStats Bar6;
	public ChangeValueStats Bar7;
	public ChangeValueStats Bar8;
	
	
	public int stat1;
	public int stat2;
	public int stat3;
	public int stat4;
	public int price1;
	public int price2;
	public int price3;
	public int price4;
	/// <summary>
	/// Set once a stat reaches level 9; OnGUI then shows "-" instead of a price.
	/// </summary>
	public bool EndStat1;
	public bool EndStat2;
	public bool EndStat3;
	public bool EndStat4;
	public GameObject Buttons1;
	
	public GameObject Buttons2;
	public GameObject Buttons3;
	public GameObject Buttons4;
   
   void Awake ()
   {
	   SelectedSpaceShip= PlayerPrefs.GetInt("ShipID");
	   
	  
   }
	
   void LateUpdate()
   {
	   
	   // Key digits are ship then stat, matching what UserData writes, so this row is stat 1 of
	   // ships 1, 2 and 3.
	   Bar1.Values[0]=PlayerPrefs.GetInt("SpaceShipStat11")+ PlayerPrefs.GetInt("SpaceShipStat11Extra");
	   Bar1.Values[1]=PlayerPrefs.GetInt("SpaceShipStat21")+ PlayerPrefs.GetInt("SpaceShipStat21Extra");
	   Bar1.Values[2]=PlayerPrefs.GetInt("SpaceShipStat31")+ PlayerPrefs.GetInt("SpaceShipStat31Extra");
	   
	   
	   
	   Bar2.Values[0]=PlayerPrefs.GetInt("SpaceShipStat12")+ PlayerPrefs.GetInt("SpaceShipStat12Extra");
	   Bar2.Values[1]=PlayerPrefs.GetInt("SpaceShipStat22")+ PlayerPrefs.GetInt("SpaceShipStat22Extra");
	   Bar2.Values[2]=PlayerPrefs.GetInt("SpaceShipStat32")+ PlayerPrefs.GetInt("SpaceShipStat32Extra");
	   
	   
	   
	   Bar3.Values[0]=PlayerPrefs.GetInt("SpaceShipStat13")+ PlayerPrefs.GetInt("SpaceShipStat13Extra");
	   Bar3.Values[1]=PlayerPrefs.GetInt("SpaceShipStat23")+ PlayerPrefs.GetInt("SpaceShipStat23Extra");
	   Bar3.Values[2]=PlayerPrefs.GetInt("SpaceShipStat33")+ PlayerPrefs.GetInt("SpaceShipStat33Extra");
	  

	   Bar4.Values[0]=PlayerPrefs.GetInt("SpaceShipStat14")+ PlayerPrefs.GetInt("SpaceShipStat14Extra");
	   Bar4.Values[1]=PlayerPrefs.GetInt("SpaceShipStat24")+ PlayerPrefs.GetInt("SpaceShipStat24Extra");
	   Bar4.Values[2]=PlayerPrefs.GetInt("SpaceShipStat34")+ PlayerPrefs.GetInt("SpaceShipStat34Extra");
	   

	// ShipID is zero-based while keys number ships from 1, so ShipID 1 reads keys
	// "SpaceShipStat21" to "SpaceShipStat24".
	int  n = PlayerPrefs.GetInt("ShipID")+1;
	
	stat1= PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "1")+ PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "1Extra");
	stat2= PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "2")+ PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "2Extra");
	stat3= PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "3")+ PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "3Extra");
	stat4= PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "4")+ PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "4Extra");
	
	// Worked case: base 2 plus Extra 1 gives stat1 3, so price1 is Prices[3]; at 9 or more the
	// price is left unchanged and the buttons are hidden.
	if(stat1<9)
	{			
		price1= Prices[stat1];		
	}
	else
	{
		EndStat1=true;
		Buttons1.SetActive(false);
	}

	if(stat2<9)
	{			
		price2= Prices[stat2];		
	}
 	else
	{
		EndStat2=true;
		Buttons2.SetActive(false);
	}

	if(stat3<9)
	{			
		price3= Prices[stat3];		
	}
 	else
	{
		EndStat3=true;
		Buttons3.SetActive(false);
	}

	if(stat4<9)
	{			
		price4= Prices[stat4];		
	}
	else
	{
		EndStat4=true;
		Buttons4.SetActive(false);
	}
	
	}
	void Start ()
	{
		
	// Fills the stats before the first LateUpdate; prices are only set in LateUpdate.
	CalculateStats();

	}
	

	void Update(){
	
	
		// In a development build, holding M wipes every saved pref, including the name, records
		// and upgrades, then sets both coin counts to 500000.
		if(Debug.isDebugBuild && Input.GetKey(KeyCode.M))
		{
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("SimpleCoins",500000);
			PlayerPrefs.SetInt("SpecialCoins",500000);
		}
			
	
	}
	void OnGUI()
	{
		

		 GUI.skin=skinn;
	     
		// Layout is in a 1024 by 768 reference space scaled to the screen, so PricesRect and
		// PricesSpaces are in those units.
		Vector3 scale = new Vector3(Screen.width / 1024f, Screen.height / 768f, 1);
        GUI.matrix = Matrix4x4.Scale(scale);
	
	  if(!EndStat1)	GUI.Label (new Rect(PricesRect.x,PricesRect.y , PricesRect.width, PricesRect.height) ,price1.ToString());else GUI.Label (new Rect(PricesRect.x,PricesRect.y , PricesRect.width, PricesRect.height) ,"-");
	    // PricesSpaces[0], [1] and [2] are the vertical offsets of rows 2, 3 and 4 from the first
	    // row at PricesRect.y.
	    if(!EndStat2)	GUI.Label (new Rect(PricesRect.x,PricesRect.y+PricesSpaces[0], PricesRect.width, PricesRect.height) ,price2.ToString()); else GUI.Label (new Rect(PricesRect.x,PricesRect.y+PricesSpaces[0], PricesRect.width, PricesRect.height) ,"-");
		if(!EndStat3)	GUI.Label (new Rect(PricesRect.x,PricesRect.y+PricesSpaces[1], PricesRect.width, PricesRect.height) ,price3.ToString());else GUI.Label (new Rect(PricesRect.x,PricesRect.y+PricesSpaces[1], PricesRect.width, PricesRect.height) ,"-");
		if(!EndStat4)	GUI.Label (new Rect(PricesRect.x,PricesRect.y+PricesSpaces[2], PricesRect.width, PricesRect.height) ,price4.ToString());else GUI.Label (new Rect(PricesRect.x,PricesRect.y+PricesSpaces[2], PricesRect.width, PricesRect.height) ,"-");
		
	}

	
	
	void CalculateStats()
	{
	
	int n = PlayerPrefs.GetInt("ShipID")+1;
	
	stat1= PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "1")+ PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "1Extra");
	stat2= PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "2")+ PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "2Extra");
	stat3= PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "3")+ PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "3Extra");
	stat4= PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "4")+ PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "4Extra");
		
	}
	
	/// <summary>
	/// Checks and deducts using price1 from the last LateUpdate; when coins fall short, nothing is
	/// saved and only the stats are recomputed.
	/// </summary>
	public void AddStats1()
	{
	
	
	int n = PlayerPrefs.GetInt("ShipID")+1;
	if(PlayerPrefs.GetInt("SimpleCoins")>= price1)
	{
	
	// Only the Extra key grows, because UserData rewrites the base keys from its arrays on every
	// Awake.
	PlayerPrefs.SetInt("SpaceShipStat" + n.ToString()+ "1Extra",PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "1Extra")+1);
	
	PlayerPrefs.SetInt("SimpleCoins",PlayerPrefs.GetInt("SimpleCoins")-price1);
		
	}

	// Refreshes stat1 at once; price1 and the maxed state follow in the next LateUpdate.
	CalculateStats();

	}

public void AddStats2()
{
	
	
	int n = PlayerPrefs.GetInt("ShipID")+1;
	if(PlayerPrefs.GetInt("SimpleCoins")>= price2)
	{
	
	PlayerPrefs.SetInt("SpaceShipStat" + n.ToString()+ "2Extra",PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "2Extra")+1);
	
	PlayerPrefs.SetInt("SimpleCoins",PlayerPrefs.GetInt("SimpleCoins")-price2);
		
	}

	CalculateStats();

	}

public void AddStats3()
{
	
	
	int n = PlayerPrefs.GetInt("ShipID")+1;
	if(PlayerPrefs.GetInt("SimpleCoins")>= price3)
	{
	
	PlayerPrefs.SetInt("SpaceShipStat" + n.ToString()+ "3Extra",PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "3Extra")+1);
	
	PlayerPrefs.SetInt("SimpleCoins",PlayerPrefs.GetInt("SimpleCoins")-price3);
	
	}

	CalculateStats();

	}

public void AddStats4()
{
	
	
	int n = PlayerPrefs.GetInt("ShipID")+1;
	if(PlayerPrefs.GetInt("SimpleCoins")>= price4)
	{
	
	PlayerPrefs.SetInt("SpaceShipStat" + n.ToString()+ "4Extra",PlayerPrefs.GetInt("SpaceShipStat" + n.ToString()+ "4Extra")+1);
	
	PlayerPrefs.SetInt("SimpleCoins",PlayerPrefs.GetInt("SimpleCoins")-price4);
		
	}
	
		
	CalculateStats();

}
	
	
	
}
