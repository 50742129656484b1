// Stand-ins for the touch-UI plug-ins: EasyButton (a button's colour) and EnergyBar (a bar's value),
// and for DownloadTextures, which fetches images from the web: here its texture is a blank placeholder.
using UnityEngine;

public class EasyButton : MonoBehaviour {
	public Color buttonNormalColor = new Color(1, 1, 1, 1);
}

public class EnergyBar : MonoBehaviour {
	public int valueCurrent;
}

public class DownloadTextures : MonoBehaviour {
	public Texture2D tex = new Texture2D(1, 1);
}
