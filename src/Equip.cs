/*
 * Holds one piece of equipment in a level: its use and serve position names, whether a customer
 * occupies it, its level and remaining click uses, plus the sprite GameObjects that draw it. The
 * full constructor copies positions and type from the logic info and looks up the level info. It
 * then builds the sprites, and only after them the shine star, which hangs on the first sprite.
 * Positioning, reset and render toggling work only on single-sprite equipment. Click equipment is
 * gated by the shared disk flags in EquipUseEffect and by its remaining click count, which
 * UseClickEquip spends one at a time.
 */
using UnityEngine;

public class Equip  
{
	public string m_ID;
	//装备的使用位置
	public string m_PosUse;
	
	//装备的服务位置
	public string m_PosServe;
	
	public EquipType m_type;

    //是否有客人在使用
    public bool m_bHasCustomer;

    public string m_customerID;
    
    private EquipLogicInfo m_LogicInfo;
	
	private EquipRenderInfo m_RenderInfo;

    private EquipLevelInfo m_LevelInfo;
	
	private int m_SpriteNum;
	
	//装备对应的精灵GameObject
	public GameObject[] m_SpriteArray;
    
    public DragEquipState m_UseState;

    public ClickEquipState m_ClickUseState;

    public GameObject m_ShineStar;

    public int m_iEquipLevel;

    public int m_clickNum;
    
    /// <summary>
    /// Used for pay points, which have no logic or render info: the sprite array stays null and the
    /// sprite count is zero, so the single-sprite methods just log or return.
    /// </summary>
    public Equip()
    {
        m_bHasCustomer = false;
        m_customerID = Common.NOSTRING;
    }

    /// <summary>
    /// the equip constructor
    /// </summary>
    public Equip(string ID, EquipLogicInfo lgInfo, EquipRenderInfo rInfo, int equipLevel, int equipNum = 0)
    {

        m_ID = ID;
        m_PosUse = lgInfo.m_PosUse;
        m_PosServe = lgInfo.m_PosServe;

        m_type = lgInfo.m_type;
        m_bHasCustomer = false;
        m_customerID = Common.NOSTRING;

        m_LogicInfo = lgInfo;
        m_RenderInfo = rInfo;
        m_iEquipLevel = equipLevel;

        m_UseState = DragEquipState.State_CanUse;

        m_ClickUseState = ClickEquipState.State_CanUse;

        m_clickNum = equipNum;

        // Level info is looked up by equipment type; GetHeartSpeed treats a null result as no
        // heart effect.
        m_LevelInfo = EquipStaticData.GetSingleton().GetEquipLevelInfo(lgInfo.m_type);

        BuildEquipSprite();

        // Must follow BuildEquipSprite, because the star is parented to m_SpriteArray[0].
        m_ShineStar = BuildShineStar();

    }

    void BuildEquipSprite()
    {
        m_SpriteNum = m_RenderInfo.m_SpriteNum;

        m_SpriteArray = new GameObject[m_SpriteNum];



        // A single sprite uses the equipment-wide size and UV offset at the logic position;
        // several sprites each add their own offset to that position and take their own size and
        // UV offset, sharing one depth bias.
        if (1 == m_SpriteNum)
        {
            m_SpriteArray[0] = BuildSprite(m_LogicInfo.m_Pos, m_RenderInfo.m_Size, m_RenderInfo.m_uvOffset, m_RenderInfo.m_DepthBias);
        }
        else
        {
            for (int index = 0; index < m_SpriteNum; index++)
            {

                Vector2 posOffset = m_LogicInfo.m_Pos + m_RenderInfo.m_SpritePosOffset[index];

                m_SpriteArray[index] = BuildSprite(posOffset, m_RenderInfo.m_SpriteSize[index], m_RenderInfo.m_SpriteUVOffset[index], m_RenderInfo.m_DepthBias);
            }
        }
    }


    GameObject BuildSprite(Vector2 inPos, Vector2 inSize, Vector2 uvOffset, float depthBias)
    {
        GameObject spriteObj = (GameObject)GameObject.Instantiate(Prefabs.m_pIns.m_Equip, Vector3.zero, Quaternion.identity);

        Vector2 orethoPos = Common.ScreenToOrtho(inPos);

        // Z is the orthographic y plus the depth bias plus an epsilon, so drawing depth follows
        // vertical position and the bias shifts an item within that order.
        spriteObj.transform.position = new Vector3(orethoPos.x, orethoPos.y, orethoPos.y + depthBias + Common.DepthEpsilon);

        //缩放比例 取决于 默认精灵的 大小
        Vector2 relativSize = Common.PixelToOrtho(inSize);

        spriteObj.transform.localScale = new Vector3(relativSize.x, relativSize.y, 1.0f);

        // The sprite receives its UV offset in x,y and its pixel size in z,w.
        spriteObj.SendMessage("Sprite_RebuildUV", new Vector4(uvOffset.x, uvOffset.y, inSize.x, inSize.y));

        return spriteObj;
    }

    GameObject BuildShineStar()
    {
        if (false == m_LogicInfo.m_bShineEffect)
        {
            return null;
        }

        GameObject spriteShine = (GameObject)GameObject.Instantiate(Prefabs.m_pIns.m_EquipShineStar, Vector3.zero, Quaternion.identity);


        spriteShine.transform.parent = m_SpriteArray[0].transform;

        // Sits 0.7 up in the parent sprite's local space and DepthEpsilon lower on z than the
        // parent.
        spriteShine.transform.localPosition = new Vector3(0, 0.7f, -Common.DepthEpsilon);

        spriteShine.SendMessage("Sprite_PlayAnim", "ShineStar");

        return spriteShine;
    }



    public EquipType GetEquipType()
    {
        return m_type;
    }

    public Vector2 GetEquipUsePos()
    {
        return TestPath_new.GetSingleton().GetPos(m_PosUse);
    }

    public bool BIsType(EquipUseType eType)
    {
        if (eType == m_LogicInfo.m_UseType)
        {
            return true;
        }

        return false;
    }

    public string GetEquipName()
    {
        return m_LogicInfo.m_Name;
    }

    public string GetEquipUseAnim()
    {
        return m_LogicInfo.m_CusUseAnim;
    }


    /// <summary>
    /// Top-most puts z at minus the camera's orthographic size, apart from the usual y-based
    /// depths; otherwise z is just y, without the depth bias that ResetToInitPos puts back.
    /// </summary>
    public void SetPos(Vector2 pos, bool bTopMost = false)
    {
        if (m_SpriteNum != 1)
        {
            Debug.LogWarning("Set Equip Pos Dont Support Mutl Sprite Equip");
            return;
        }

        if (bTopMost == true)
        {
            m_SpriteArray[0].transform.position = new Vector3(pos.x, pos.y, -Camera.main.orthographicSize);
        }
        else
        {
            m_SpriteArray[0].transform.position = new Vector3(pos.x, pos.y, pos.y);
        }



    }


    public void ResetToInitPos()
    {
        if (m_SpriteNum != 1)
        {
            Debug.LogWarning("Reset Equip To Start Pos Dont Support Mutl Sprite Equip");
            return;
        }

        Vector2 orethoPos = Common.ScreenToOrtho(m_LogicInfo.m_Pos);

        m_SpriteArray[0].transform.position = new Vector3(orethoPos.x, orethoPos.y, orethoPos.y + m_RenderInfo.m_DepthBias + Common.DepthEpsilon);

    }

    /// <summary>
    /// Hides or shows the single sprite and its shine star together.
    /// </summary>
    public void EnableRender(bool able)
    {
        if (m_SpriteNum != 1)
        {
            Debug.LogWarning("Set Equip Pos Render or not Support Mutl Sprite Equip");
            return;
        }

        Renderer spriteRenderer = (Renderer)m_SpriteArray[0].GetComponent(typeof(Renderer));

        if (null != spriteRenderer)
            spriteRenderer.renderer.enabled = able;


        if (null != m_ShineStar)
            m_ShineStar.renderer.enabled = able;

    }


    /// <summary>
    /// Clearing resets the stored ID to Common.NOSTRING, the same value GetPayCustomerListTop
    /// returns for an empty front slot.
    /// </summary>
    public void SetCustomer(bool bHas, string cusID)
    {
        m_bHasCustomer = bHas;

        if (bHas == true)
        {
            m_customerID = cusID;
            Debug.Log("Set Equip Use   " + cusID + "    " + m_ID);
        }
        else
        {
            Debug.Log("Clear Equip Use  " + cusID + "    " + m_ID);
            m_customerID = Common.NOSTRING;
        }
    }


    public bool BCanClickEquip()
    {
        if (false == BIsType(EquipUseType.EquipUse_Click))
        {
            return false;
        }

        // The characters after the fourth give the disk number: ID "Disk3" gives 3, which checks
        // DiskUsingArray[2]. A click is refused while that disk's effect is active or when no uses
        // remain.
        Debug.Log("ID:" + m_ID.Substring(4));

        int id = int.Parse(m_ID.Substring(4));
       
        if (EquipUseEffect.m_pIns.DiskUsingArray[id - 1])
        {
            return false;
        }

        if (0 == m_clickNum)
        {
            return false;
        }

        return true;
    }

    public void UseClickEquip()
    {
        if (false == BCanClickEquip())
        {
            return;
        }

        // Uses are spent only after BCanClickEquip passes; the lowered count is kept in memory
        // here.
        m_ClickUseState = ClickEquipState.State_Used;

        EquipUseEffect.m_pIns.UseEquip(m_ID);


        m_clickNum--;
        
    }

    public Vector2 GetSpritePos()
    {
        if (m_SpriteNum != 1)
        {
            return Vector2.zero;
        }

        Vector3 spritePos = m_SpriteArray[0].transform.position;

        return new Vector2(spritePos.x, spritePos.y);
    
    }

    /// <summary>
    /// The speed comes from the level info's per-level table, indexed by this equipment's level; it
    /// is zero when there is no level info or its heart effect is off.
    /// </summary>
    public float GetHeartSpeed()
    {
        if (null == m_LevelInfo)
        {
            return 0.0f;
        }

        if (false == m_LevelInfo.m_EffectHeart)
        {
            return 0.0f;
        }

        return m_LevelInfo.m_HeartSpeed[m_iEquipLevel];
    }

}
