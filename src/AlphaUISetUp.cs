/*
 * Fades the alpha of the EasyButton's normal color on the same object by 0.05 per frame, in the
 * direction chosen by Add or Minus.
 */
using UnityEngine;

public class AlphaUISetUp : MonoBehaviour {
	public bool addalpha=false;
	public bool minusalpha=false;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void LateUpdate () {
	
		if(addalpha && GetComponent<EasyButton>().buttonNormalColor.a<1)
		{
			GetComponent<EasyButton>().buttonNormalColor.a+=0.05f;
		}


		if(minusalpha && GetComponent<EasyButton>().buttonNormalColor.a >0)
		{
			GetComponent<EasyButton>().buttonNormalColor.a-=0.05f;
		}
	
	}


	/// <summary>
	/// Each of these methods clears the other flag, so only one fade direction runs at a time.
	/// </summary>
	public void Add() {
		
		addalpha=true;
		minusalpha=false;
		
		
	}
	public void Minus() {
		
		addalpha=false;
		minusalpha=true;
		
		
	}








}
