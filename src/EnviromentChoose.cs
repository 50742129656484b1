/*
 * Activates one environment chosen by index, first giving it a downloaded texture when the web
 * option is on.
 */
using UnityEngine;

public class EnviromentChoose : MonoBehaviour {

    public GameObject[] Env;

    public bool enableweb;
	
    public void ChooseEnvi(int id)
    {

        if (enableweb)
        {
		 	
            Env[id].renderer.material.mainTexture = GameObject.Find("_DownloadImages").GetComponent<DownloadTextures>().tex;
        }


        Env[id].SetActive(true);
        // Removing the component once the choice is made ends its part in the scene.
        Destroy(this);
    }
	
}
