/*
 * Builds and drives one customer's layered figure: head, mask, hair and body objects are
 * instantiated from prefabs and parented under a root, and target, angry-face and equip-tip
 * indicators are handed in through SetTarget. The body sprite calls NotifyFrameChange on each
 * frame. That callback takes a vertical head offset from a per-animation table and, when the
 * table's index changes, rebuilds the head, hair and mask UVs. UpdatePosition then stacks those
 * layers on the body using that offset. SetAnimName sets m_AnimName, which the frame lookup, the
 * angry face and body changes all depend on. ChangeBodyPart works only after a frame callback has
 * recorded an index.
 */
using UnityEngine;

public class FigureManager
{
    /// <summary>
    /// Stays -1 until NotifyFrameChange runs with a found offset, then holds offset.index.
    /// ChangeBodyPart uses it to pick the UV entry and does nothing while it is still -1.
    /// </summary>
    public int m_BodyPartIndex = -1;     //记录当前的帧下标数

    public GameObject m_Target; //方向指示
    public GameObject m_EquipTip;   //提示拖Equip
    public bool m_bTargetShowEquip; //指示是否显示当前的equip
    
    public GameObject    m_Root;
    public GameObject    m_Head;
    public GameObject    m_Mask;
    public GameObject    m_Hair;
	public GameObject	 m_Body;
    public GameObject    m_AngryFace;            //气的眼泪效果

    public CustomerFigure   m_Figure;            //用于保存当前Customer的信息

    public SexType          m_CusSex;
    public string           m_CusID;   
    public string           m_AnimName;       //当前播放的动作名字     

    /// <summary>
    /// Only the y component is ever set, from the per-frame table in NotifyFrameChange.
    /// UpdatePosition adds it to each head layer's common offset.
    /// </summary>
    private Vector3         m_HeadOffset; //合成的Offset = 通用的 + 特殊的

   


    public FigureManager()
    {
        // Head and mask come from the same prefab; they differ only in the UVs sent to them later.
        m_Head = (GameObject)MonoBehaviour.Instantiate(Prefabs.m_pIns.m_BodyPart, Vector3.zero, Quaternion.identity);

        m_Mask = (GameObject)MonoBehaviour.Instantiate(Prefabs.m_pIns.m_BodyPart, Vector3.zero, Quaternion.identity);

        m_Hair = (GameObject)MonoBehaviour.Instantiate(Prefabs.m_pIns.m_BodyHair, Vector3.zero, Quaternion.identity);
        m_Body = (GameObject)MonoBehaviour.Instantiate(Prefabs.m_pIns.m_BodyMale, Vector3.zero, Quaternion.identity);
        


        m_Root = (GameObject)MonoBehaviour.Instantiate(Prefabs.m_pIns.m_EmptyObj, Vector3.zero, Quaternion.identity);

        m_Head.transform.parent = m_Root.transform;
        m_Mask.transform.parent = m_Root.transform;
        m_Hair.transform.parent = m_Root.transform;
		m_Body.transform.parent = m_Root.transform;

        // Scaling the root scales all four layers together; SetScale replaces this value later.
        m_Root.transform.localScale = Common.ROLESCALE;
        
        m_Figure = new CustomerFigure();


        // The frame callback is registered only when the body has a Sprite component; without one,
        // head offsets and part UVs are never updated.
        Sprite sprite = (Sprite)m_Body.GetComponent(typeof(Sprite));
        if (null != sprite)
        {
            sprite.Sprite_SetFrameCallBack(NotifyFrameChange);
        }
    }

    public void InitSprite(int partID,SexType sex,string cusID)
    {
        // All four part IDs take the same value; the mask ID and the part types are left as they
        // were.
        m_Figure.m_HeadID = partID;
        m_Figure.m_HairID = partID;
        m_Figure.m_ClothID  = partID;
        m_Figure.m_NeckID    = partID;

        m_CusSex = sex;
        m_CusID  = cusID;

        MeshRenderer renderer = (MeshRenderer)m_Body.GetComponent(typeof(MeshRenderer));

        Vector4 vOffset = Vector4.zero;
        int matIndex    = 0;
        // The material is picked from BodyOri by the index this lookup returns; if the lookup
        // fails, the body keeps its current material.
        bool result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Body_Small_Ori, m_Figure.m_ClothID, out vOffset, out matIndex);
        
        if (null != renderer)
        {
            if (result)
            {
                renderer.sharedMaterial = Prefabs.m_pIns.BodyOri[matIndex];
            }
        }
    }

    public void SetTarget(GameObject target,GameObject angryFace,GameObject equipTip)
    {
        // All three indicators start hidden. The Enable methods dereference these fields, so
        // SetTarget must run before any of them.
        m_Target = target;
        EnableTarget(false);

        m_AngryFace = angryFace;
        EnableAnryFace(false);
       
        m_EquipTip = equipTip;
        EnableDragEquipTip(false);
    }

    public void EnableTarget(bool able)
    {
        if (null == m_Target.renderer)
        {
            return;
        }

        m_Target.renderer.enabled = able;
    }

    public void EnableAnryFace(bool able)
    {
        if (null == m_AngryFace.renderer)
        {
            return;
        }

        // Even when asked to enable, the angry face shows only during the "Sit_front" animation;
        // any other animation hides it.
        if (able && "Sit_front" == m_AnimName)
        {
            m_AngryFace.renderer.enabled = true;
        }
        else
        {
            m_AngryFace.renderer.enabled = false;
        }
    }

    public void EnableDragEquipTip(bool able)
    {
        if(null == m_EquipTip.renderer)
        {
            return;
        }
        m_EquipTip.renderer.enabled =able;

        if(able)
        {
            // The tip plays or stops its arrow animation together with its visibility.
            m_EquipTip.SendMessage("Sprite_PlayAnim","Arrow_shake");
        }
        else
        {
            m_EquipTip.SendMessage("Sprite_StopAnim",null);
        }
    }

    public void SetTargetContent(ServiceType stype, bool bequip = false)
    {
        // Stored before the customer lookup, so it changes even when the method returns early.
        m_bTargetShowEquip = bequip;
        Customer cus = LevelManager.m_pIns.GetCustomer(m_CusID);

        if (null == cus)
        {
            // If the customer is not found, the target keeps its previous content and visibility.
            return;
        }

        ServiceInfo serviceInfo = ServiceStaticData.GetSingleton().GetServiceInfo(stype);
        if(serviceInfo == null)
        {
            // An unknown service hides the target.
            EnableTarget(false);
            return;
        }

        Vector4 uvRect = Vector4.zero;
        Vector3 vScale = Vector3.zero;

        // One of four rects is chosen by equip-or-service and by mood. Any mood other than NORMAL
        // uses the "mad" variant. The rect's width and height also become the target's scale, so a
        // region of width 40 and height 30 gives a scale of (40, 30, 1).
        if (bequip)
        {
            if (CustomerMood.NORMAL == cus.m_MoodState)
            {
                uvRect = new Vector4(serviceInfo.equipUVOffset.x, serviceInfo.equipUVOffset.y, serviceInfo.equipUVCoord.x, serviceInfo.equipUVCoord.y);
                vScale = new Vector3(serviceInfo.equipUVCoord.x, serviceInfo.equipUVCoord.y, 1);
            }
            else
            {
                uvRect = new Vector4(serviceInfo.madEquipUVOffset.x, serviceInfo.madEquipUVOffset.y, serviceInfo.madEquipUVCoord.x, serviceInfo.madEquipUVCoord.y);
                vScale = new Vector3(serviceInfo.madEquipUVCoord.x, serviceInfo.madEquipUVCoord.y, 1);
            }
        }

        else 
        {
            if (CustomerMood.NORMAL == cus.m_MoodState)
            {
                uvRect = new Vector4(serviceInfo.uvOffset.x, serviceInfo.uvOffset.y, serviceInfo.uvCoord.x, serviceInfo.uvCoord.y);


                vScale = new Vector3(serviceInfo.uvCoord.x, serviceInfo.uvCoord.y, 1);
            }
            else
            {
                uvRect = new Vector4(serviceInfo.madUVOffset.x, serviceInfo.madUVOffset.y, serviceInfo.madUVCoord.x, serviceInfo.madUVCoord.y);
                vScale = new Vector3(serviceInfo.madUVCoord.x, serviceInfo.madUVCoord.y, 1);
            }
        }


        m_Target.transform.localScale = vScale;

        m_Target.SendMessage("Sprite_RebuildUV", uvRect);
    }

    public void UpdatePosition(Vector3 pos)
    {
        // The int cast truncates toward zero, so x 12.7 becomes 12 and x -3.4 becomes -3; z is
        // kept as given.
        int rootX = (int)pos.x;
        int rootY = (int)pos.y;
        Vector3 rootPos = new Vector3(rootX, rootY, pos.z);

        m_Root.transform.position = rootPos;

        // Layers are separated in z by multiples of DepthEpsilon: head 3, mask 2, hair 1, body 0.
        Vector3 depth = new Vector3(0, 0, Common.DepthEpsilon);
        m_Body.transform.localPosition = Vector3.zero;

        m_Head.transform.localPosition = m_HeadOffset + Common.HeadCommonOffset + depth * 3;

        m_Mask.transform.localPosition = m_HeadOffset + Common.MaskCommonOffset + depth * 2;

        m_Hair.transform.localPosition = m_HeadOffset + Common.HairCommonOffset + depth;

    }

    public void SetParentNode(GameObject obj)
    {
        m_Root.transform.parent = obj.transform;

    }

    public void SetScale(Vector3 scale)
    {
        m_Root.transform.localScale = scale;
    }

	//callback for the body
	public void NotifyFrameChange(int index)
    {
        // The table is keyed by the current animation name; when no entry exists, both the head
        // offset and m_BodyPartIndex stay unchanged.
        SpriteOffset offset    = OffsetInfo.GetSingleton().GetSpriteOffset(m_AnimName);

        if(null == offset)
        {
            return;
        }

        // The frame index selects the entry; male customers use m_OffsetArray and every other sex
        // uses m_OffsetFemaleArray.
        if (SexType.Male == m_CusSex)
        {
            m_HeadOffset = new Vector3(0, offset.m_OffsetArray[index], 0);
        }
        else
        {
            m_HeadOffset = new Vector3(0, offset.m_OffsetFemaleArray[index], 0);
        }


        // Part UVs are rebuilt only when the index differs from the last one. The first call
        // always rebuilds, since the stored value is -1; later frames with the same index skip the
        // lookups.
        if (offset.index != m_BodyPartIndex)
        {
            Sprite64RenderInfo sp64Info = Sprite64StaticData.GetSingleton().GetSpriteOffset("Head" + m_Figure.m_HeadID);
            if (sp64Info != null)
            {
                m_Head.SendMessage("Sprite_RebuildUV", sp64Info.m_Array[offset.index]);
            }

            string hairName = string.Empty;
           // Hair ID 3 with type Hair_Small_Ori looks up "OriHair3"; any other type looks up
           // "Hair3".
           if (ClothType.Hair_Small_Ori == m_Figure.m_HairType)
            {
                hairName = "OriHair" + m_Figure.m_HairID;
            }
            else
            {
                hairName = "Hair" + m_Figure.m_HairID;
            }
			


            sp64Info = Sprite64StaticData.GetSingleton().GetSpriteOffset(hairName);
            if (sp64Info != null)
            {
                m_Hair.SendMessage("Sprite_RebuildUV", sp64Info.m_Array[offset.index]);
            }

            // With no mask (BodyNone), the mask object keeps whatever UVs it had before.
            if (Common.BodyNone != m_Figure.m_MaskID)
            {
                sp64Info = Sprite64StaticData.GetSingleton().GetSpriteOffset("Mask" + m_Figure.m_MaskID);
                if (sp64Info != null)
                {
                    m_Mask.SendMessage("Sprite_RebuildUV", sp64Info.m_Array[offset.index]);
                }
            }
        }

        m_BodyPartIndex = offset.index;
    }

    public void ChangeBodyPart(BodyPart part, int ID)
    {
        // A frame callback must have recorded an index first, because the UV entry for the new
        // part is taken from m_BodyPartIndex.
        if (-1 ==  m_BodyPartIndex)
        {
            Debug.LogWarning("Body Part Wrong  Direction ");
            return;
        }
        if(BodyPart.BodyPart_NONE == part)
        {
            return;
        }

        // Head changes are accepted but do nothing.
        if (BodyPart.BodyPart_Head == part)
        {
            return ;
        }
        else if (BodyPart.BodyPart_Hair == part)
        {
            m_Figure.m_HairID = ID;
            // Setting the type to Hair_Small_New makes later NotifyFrameChange calls use the
            // "Hair" name instead of "OriHair".
            m_Figure.m_HairType = ClothType.Hair_Small_New;

            Sprite64RenderInfo sp64Info = Sprite64StaticData.GetSingleton().GetSpriteOffset("Hair" + m_Figure.m_HairID);
            
            if (sp64Info != null)
            {
                m_Hair.SendMessage("Sprite_RebuildUV", sp64Info.m_Array[m_BodyPartIndex]);
            }
        }
        else if(BodyPart.BodyPart_Mask == part)
        {
            // The new mask ID becomes non-BodyNone here, so later frame changes keep rebuilding
            // the mask UVs.
            m_Figure.m_MaskType = ClothType.Cloth_Mask_NEW;
            m_Figure.m_MaskID = ID;
            

            Sprite64RenderInfo sp64Info = Sprite64StaticData.GetSingleton().GetSpriteOffset("Mask" + m_Figure.m_MaskID);

            if (sp64Info != null)
            {
                m_Mask.SendMessage("Sprite_RebuildUV", sp64Info.m_Array[m_BodyPartIndex]);
            }
        }
        else if(BodyPart.BodyPart_Body == part)
        {
            m_Figure.m_ClothID = ID;
            m_Figure.m_ClothType = ClothType.Body_Small_New;

            Vector4 vOffset = Vector4.zero;
            int matIndex = 0;
            bool result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Body_Small_New,m_Figure.m_ClothID,out vOffset, out matIndex);

            MeshRenderer renderer = (MeshRenderer)m_Body.GetComponent(typeof(MeshRenderer));

            if (null != renderer)
            {
                if (result)
                {
                    // New clothes take their material from BodyNew, unlike InitSprite, which uses
                    // BodyOri.
                    renderer.sharedMaterial = Prefabs.m_pIns.BodyNew[matIndex];
                }
            }
            //体块标识

            m_Body.SendMessage("Sprite_PlayAnim", m_AnimName + m_Figure.m_ClothID);
        }
        else 
        {
            Debug.LogWarning("Body Part not exist");
        }
    }

    public void SetAnimName(string animName)
    {
        //存储的动作跟发型和皮肤没有关系
        m_AnimName = animName;
        // The body clip is the action name plus cloth ID, so "Sit_front" with cloth 2 plays
        // "Sit_front2". The stored action name stays independent of clothing.
        m_Body.SendMessage("Sprite_PlayAnim", m_AnimName + m_Figure.m_ClothID);

        Customer cus = LevelManager.m_pIns.GetCustomer(m_CusID);

        if (null == cus)
        {
            return;
        }

        //检测是否有 气的效果图
        if ("Sit_front" == m_AnimName && cus.m_MoodState == CustomerMood.ANGRY)
        {
            EnableAnryFace(true);
        }
        else
        {
            EnableAnryFace(false);
        }
    }

    public void SetActive(bool able)
    {
        // Only the four layers are toggled; the root and the indicator objects keep their state.
        m_Head.active = able;
        m_Mask.active = able;
        m_Hair.active = able;
        m_Body.active = able;
    }

    public CustomerFigure GetCusFigure()
    {
        return m_Figure;
    }
}
