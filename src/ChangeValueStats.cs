using UnityEngine;

/// <summary>
/// A hangar stat bar: Values[i] is the stat of ship i+1, and the EnergyBar of this object shows the
/// one of the ship selected by "ShipID".
/// </summary>
public class ChangeValueStats : MonoBehaviour {

	public int[] Values = new int[3];

	void Update () {
		GetComponent<EnergyBar>().valueCurrent = Values[PlayerPrefs.GetInt("ShipID")];
	}
}
