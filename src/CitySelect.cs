/*
 * Draws the city-selection screen with immediate-mode GUI buttons every frame. The first two city
 * buttons switch the gallery to the cloth view through GalleryMain, and Return asks
 * GameRunningData to load the "MainMenu" scene.
 */
using UnityEngine;

public class CitySelect : MonoBehaviour {

    public  Texture[] Tex_City_NewYork;
    public  Texture[] Tex_City_BeiJing;
    public  Texture[] Tex_City_Paris;
    public  Texture[] Tex_City_Venice;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnGUI()
    {
        float BiasW = 0.5f;
        // Layout is written for a screen exactly 960 pixels wide, and any other width halves every
        // position and size, so the button at 150,150 with size 128 becomes 75,75 with size 64.
        if (Screen.width == 960)
        {
            BiasW = 1.0f;
        }
        if (GUI.Button(new Rect(150 * BiasW, 150 * BiasW, 128 * BiasW,128 * BiasW), Tex_City_NewYork[0]))
        {
            GalleryMain.m_pIns.EnableClothDisplay();
        }
        if (GUI.Button(new Rect(300 * BiasW, 150 * BiasW, 128 * BiasW, 128 * BiasW), Tex_City_BeiJing[0]))
        {
            GalleryMain.m_pIns.EnableClothDisplay();
        }
        // Tex_City_Paris and Tex_City_Venice need at least two entries each here, while
        // Tex_City_NewYork and Tex_City_BeiJing need at least one.
        if (GUI.Button(new Rect(450 * BiasW, 150 * BiasW, 128 * BiasW, 128 * BiasW), Tex_City_Paris[1]))
        {
        }
        if (GUI.Button(new Rect(600 * BiasW, 150 * BiasW, 128 * BiasW, 128 * BiasW), Tex_City_Venice[1]))
        { 
        }
        if (GUI.Button(new Rect(150 * BiasW, 400 * BiasW, 128 * BiasW,128 * BiasW),"Achieve1"))
        {
        }
        if (GUI.Button(new Rect(300 * BiasW, 400 * BiasW, 128 * BiasW, 128 * BiasW), "Achieve2"))
        {
        }
        if (GUI.Button(new Rect(450 * BiasW, 400 * BiasW, 128 * BiasW, 128 * BiasW), "Achieve3"))
        {
        }
        if (GUI.Button(new Rect(600 * BiasW, 400 * BiasW, 128 * BiasW, 128 * BiasW), "Achieve4"))
        {
        }
        if (GUI.Button(new Rect(0 * BiasW, 500 * BiasW, 128 * BiasW, 128 * BiasW), "Return"))
        {
            GameRunningData.m_pIns.LoadScene("MainMenu");
        }
    }
}
