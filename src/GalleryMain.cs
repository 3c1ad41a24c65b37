/*
 * Acts as a singleton that switches the gallery between its cloth and city views. Each Enable call
 * activates one object with its children and deactivates the other, so only one view shows at a
 * time.
 */
using UnityEngine;

public class GalleryMain : MonoBehaviour {

    public static GalleryMain m_pIns;
    public GameObject m_ClothDisplay;
    public GameObject m_CityDisplay;
    public Texture Tex_City1;
    // Use this for initialization
    void Start () {
	}
	void Awake()
    {
        m_pIns = this;
    }
	// Update is called once per frame
	void Update () {
	}

    public void EnableClothDisplay()
    {
        m_ClothDisplay.SetActiveRecursively(true);
        m_CityDisplay.SetActiveRecursively(false);
    }

    public void EnableCityDisplay()
    {
        m_ClothDisplay.SetActiveRecursively(false);
        m_CityDisplay.SetActiveRecursively(true);
    }
}
