/*
 * Shows a dress-up preview built from head, hair, mask and body sprites whose UVs come from
 * ClothStaticData. Start picks female and outfit 0. UpdateSex sets the face and an ID offset for
 * the chosen sex and then calls UpdateCloth, which adds that offset to the current outfit index to
 * rebuild the mask, hair and body. On-screen buttons step or set the outfit index, switch sex, or
 * go back to the city view.
 */
using UnityEngine;

public class ClothDisplay : MonoBehaviour {
    public GameObject m_Head;
    public GameObject m_Hair;
    public GameObject m_Mask;
    public GameObject m_Cloth;
    private SexType m_Sex;
    private int m_ClothIndex;
    /// <summary>
    /// Added to m_ClothIndex to form the cloth ID that every outfit lookup uses: 0 for female, 5
    /// for male.
    /// </summary>
    private int m_ClothBias;
	// Use this for initialization
	void Start () {
        m_ClothIndex = 0;
        UpdateSex(SexType.Female);
	}
	
	// Update is called once per frame
	void Update () {
	}

    void UpdateSex(SexType sType)
    {
        m_Sex = sType;
        int ClothID = 0;
        if (m_Sex == SexType.Male)
        {
            // Male outfits use IDs 5 to 9 and face ID 6, and female outfits use 0 to 4 and face 0,
            // so a male with outfit index 2 looks up ID 7.
            m_ClothBias = 5;
            ClothID = 6;
        }
        else
        {
            m_ClothBias = 0;
            ClothID = 0;
        }


        Vector4 uvInfo = Vector4.zero;
        int matIndex = 0;
        // The head is rebuilt only when the lookup succeeds, and on failure it keeps whatever UV
        // it had before.
        bool retValue = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Face_Big, ClothID, out uvInfo, out matIndex);
        if (retValue)
        {
            m_Head.SendMessage("Sprite_RebuildUV", uvInfo);
        }
        UpdateCloth();
    }

    void UpdateCloth()
    {
        
        int ClothID = m_ClothIndex + m_ClothBias;

        Vector4 uvInfo = Vector4.zero;
        int HairIndex = 0;
        // HairIndex takes the material index from each lookup in turn, and the hair branch reads
        // it right after its own lookup.
        bool retValue = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Mask_Big, ClothID, out uvInfo, out HairIndex);
        if (retValue)
        {

            m_Mask.SendMessage("Sprite_RebuildUV", uvInfo);
        }
        retValue = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Hair_Big, ClothID, out uvInfo, out HairIndex);
        if (retValue)
        {
            MeshRenderer hairRender = m_Hair.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
            if (null != hairRender)
            {
                // The material index from the hair lookup selects an entry of
                // GalleryResource.HairNew, so it has to fall inside that array.
                hairRender.sharedMaterial = GalleryResource.m_pIns.HairNew[HairIndex];
            }
            
            m_Hair.SendMessage("Sprite_RebuildUV", uvInfo);
        }
        retValue = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Body_Big, ClothID, out uvInfo, out HairIndex);
        if (retValue)
        {
            m_Cloth.SendMessage("Sprite_RebuildUV", uvInfo);
        }
    }

    void SetCloth(int clothID)
    {
        // The value is stored without a range check, and the five outfit buttons pass 0 to 4.
        m_ClothIndex = clothID;
        UpdateCloth();
    }

    void OnGUI()
    {
        float BiasW = 0.5f;
        if (Screen.width == 960)
        {
            BiasW = 1.0f;
        }
        if (GUI.Button(new Rect(265 * BiasW, 380 * BiasW, 120 * BiasW, 60 * BiasW), "Left"))
        {
            // Left and Right wrap within 0 to 4: Left from 0 goes to 4, and Right from 4 goes to
            // 0.
            m_ClothIndex--;
            if (m_ClothIndex < 0)
            {
                m_ClothIndex = 4;
            }
            UpdateCloth();
        }
        if (GUI.Button(new Rect(580 * BiasW, 380 * BiasW, 120 * BiasW, 60 * BiasW), "Right"))
        { 
            m_ClothIndex++;
            if (m_ClothIndex > 4)
            {
                m_ClothIndex = 0;
            }
            UpdateCloth();
        }
        if (GUI.Button(new Rect(120 * BiasW, 250 * BiasW, 120 * BiasW, 60 * BiasW), "Man"))
        {
            UpdateSex(SexType.Male);
        }
        if (GUI.Button(new Rect(120 * BiasW, 350 * BiasW, 120 * BiasW, 60 * BiasW), "Woman"))
        {
            UpdateSex(SexType.Female);
        }
        if (GUI.Button(new Rect(120 * BiasW, 500 * BiasW, 120 * BiasW, 60 * BiasW), "Back"))
        {
            GalleryMain.m_pIns.EnableCityDisplay();
        }
        if (GUI.Button(new Rect(720 * BiasW, 220 * BiasW, 120 * BiasW, 60 * BiasW), "Cloth1"))
        {
            SetCloth(0);
        }
        if (GUI.Button(new Rect(720 * BiasW, 290 * BiasW, 120 * BiasW, 60 * BiasW), "Cloth2"))
        {
            SetCloth(1);
        }
        if (GUI.Button(new Rect(720 * BiasW, 360 * BiasW, 120 * BiasW, 60 * BiasW), "Cloth3"))
        {
            SetCloth(2);
        }
        if (GUI.Button(new Rect(720 * BiasW, 430 * BiasW, 120 * BiasW, 60 * BiasW), "Cloth4"))
        {
            SetCloth(3);
        }
        if (GUI.Button(new Rect(720 * BiasW, 500 * BiasW, 120 * BiasW, 60 * BiasW), "Cloth5"))
        {
            SetCloth(4);
        }
    }
}
