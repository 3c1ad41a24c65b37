/*
 * Builds and indexes all equipment for the current level and answers seat and pay-queue queries
 * for customers. BuildAllEquip fills four fixed pay points, up to four chairs, then drag controls
 * and normal, drag and click equipment. For each item, CreateEquip checks the static data, the
 * selected level and the current profile's saved values to decide whether it exists. Drag
 * equipment joins a control found by its name plus "Control", so controls are built first. Seats
 * and pay slots are claimed through each Equip's customer fields; the queries here only read those
 * fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipManager
{
	//非可拖拽 和 可点击装备
	public Dictionary<string, Equip> m_EquipMap;
	
	//可拖拽装备的map
	public Dictionary<string, Equip> m_DragEquipMap;

    //可点击装备的map
    public Dictionary<string, Equip> m_ClickEquipMap;
	
	//消费点的  map
	public List<Equip> m_PayEquipList;
	
	//椅子列表
	public List<Equip> m_ChairList;

    /// <summary>
    /// 可拖拽装备是进行拆分的
    /// 
    /// 这里是具体可操作单元
    /// </summary>
    public Dictionary<string, DragEquipControl> m_DragControlMap;


	public EquipManager()
	{
		m_EquipMap = new Dictionary<string, Equip>();
		
		m_DragEquipMap = new Dictionary<string, Equip>();

        m_ClickEquipMap = new Dictionary<string, Equip>();

        m_DragControlMap = new Dictionary<string, DragEquipControl>();

        m_PayEquipList = new List<Equip>();
		
		m_ChairList = new List<Equip>();
		
	}
	
	/// <summary>
	/// 配置关卡期间的所有装备
	/// </summary>
	public void BuildAllEquip()
	{
		buildPayPoint();
		
		buildChairs();

        // Controls must exist before buildDragEquip, which looks them up by name.
        buildEquipControl();
		
		buildNomalEquip();
		
		buildDragEquip();

        buildClickEquip();


	}

    private void buildEquipControl()
    {
        List<string> controlList = EquipStaticData.GetSingleton().GetDragControlList();

        if (null == controlList)
        {
            return;
        }

        for (int i = 0; i < controlList.Count; ++i)
        {
            Equip controlEquip = CreateEquip(controlList[i], true);

            DragEquipControl control = new DragEquipControl(controlEquip, controlList[i]);
                       
            // A repeated name in the list makes Dictionary.Add throw.
            m_DragControlMap.Add(controlList[i], control);     
        }

    } 
	
	/// <summary>
	/// Four pay slots, front of the queue first: index 0 is PAY1 at use position GG1. They use the
	/// default constructor, so they have no sprites.
	/// </summary>
	private void buildPayPoint()
	{
		//做消费点不用渲染
		//添加碰撞即可
		
		Equip payEquip_1 = new Equip();

        payEquip_1.m_PosUse = "GG1";
				
		payEquip_1.m_ID = "PAY1";
		
		m_PayEquipList.Add(payEquip_1);
		
		
		Equip payEquip_2 = new Equip();

        payEquip_2.m_PosUse = "GG2";
				
		payEquip_2.m_ID	 = "PAY2";
		
		m_PayEquipList.Add(payEquip_2);
		
		
		Equip payEquip_3 = new Equip();
		
		payEquip_3.m_PosUse = "GG3";

        payEquip_3.m_ID = "PAY3";
		
		m_PayEquipList.Add(payEquip_3);
		
		
		Equip payEquip_4 = new Equip();
		
		payEquip_4.m_PosUse = "GG4";

        payEquip_4.m_ID = "PAY4";
		
		m_PayEquipList.Add(payEquip_4);
		
	}
	
	private void buildChairs()
	{
        // Chairs get no collider; any chair that CreateEquip rejects is left out, so the list can
        // hold fewer than four.
        Equip chair1 = CreateEquip("Chair1", false);

        if (null != chair1)
        {
            m_ChairList.Add(chair1);
        }

		
		Equip chair2 = CreateEquip("Chair2", false);
		
		if (null != chair2)
        {
            m_ChairList.Add(chair2);
        }
		
		Equip chair3 = CreateEquip("Chair3", false);
		
		if (null != chair3)
        {
            m_ChairList.Add(chair3);
        }
				
		Equip chair4 = CreateEquip("Chair4", false);
		
		if (null != chair4)
        {
            m_ChairList.Add(chair4);
        }
				
	}
	
	private void buildNomalEquip()
	{
		List<string> normalEquipList = EquipStaticData.GetSingleton().GetNormalEquipList();
		
		if (null == normalEquipList)
		{
			return;
		}
		
		for (int listIndex = 0; listIndex < normalEquipList.Count; ++listIndex)
		{
			Equip eq = CreateEquip(normalEquipList[listIndex], true);

			
			if (null == eq)
			{
				continue;
			}
			
			
			m_EquipMap.Add(normalEquipList[listIndex], eq);
			
		}
		
	}
	
	
	private void buildDragEquip()
	{
		
		List<string> dragEquipList = EquipStaticData.GetSingleton().GetDragEquipList();
		
		if (null == dragEquipList)
		{
			return;
		}
		
		for (int listIndex = 0; listIndex < dragEquipList.Count; ++listIndex)
		{
			Equip eq = CreateEquip(dragEquipList[listIndex], false);

            if (null == eq)
            {
                continue;
            }

            m_DragEquipMap.Add(dragEquipList[listIndex], eq);

            // The control key is the equipment's logic name plus "Control": name X joins control
            // XControl. Without a match the item stays in m_DragEquipMap but belongs to no
            // control.
            string controlName = eq.GetEquipName();

            controlName += "Control";

            if (false == m_DragControlMap.ContainsKey(controlName))
            {
                Debug.LogWarning("Drag Equip Wrong Type");
                continue;
            }

            m_DragControlMap[controlName].AddEquip(eq);
		}

	}

    private void buildClickEquip()
    {
        List<string> clickEquipList = EquipStaticData.GetSingleton().GetClickEquipList();

        if (null == clickEquipList)
        {
            return;
        }

        for (int listIndex = 0; listIndex < clickEquipList.Count; ++listIndex)
        {
            Equip eq = CreateEquip(clickEquipList[listIndex], true);


            if (null == eq)
            {
                continue;
            }


            m_ClickEquipMap.Add(clickEquipList[listIndex], eq);

        }

    }
	
	
	
	private Equip CreateEquip(string ID, bool BCollider)
	{

        string profileName = string.Empty;

        // Null, with nothing created, when there is no current profile, no logic info, the item is
        // hidden, its given level is above the selected level, or the profile has no saved level
        // for it.
        if (false == ProfileManager.GetSingleton().GetCurProflie(out profileName))
        {
            return null;
        }
		
		EquipLogicInfo LogicInfo = EquipStaticData.GetSingleton().GetEquipLogicInfo(ID);
		
		if (null == LogicInfo)
		{
			return null;
		}

        if (false == LogicInfo.m_bDisplayInGame)
        {
            return null;
        }

        if (LogicInfo.m_GivenLevel > GameRunningData.m_pIns.m_CurrentSelectLevel)
        {
            return null;
        }

        // The saved level is stored under the profile name plus the ID; the Common.ProfileINIT
        // default marks an item the profile never obtained.
        int iLevel = PlayerPrefs.GetInt(profileName + ID, Common.ProfileINIT);

        if (Common.ProfileINIT == iLevel)
        {
            return null;
        }

        // Only click equipment reads a remaining-use count, stored under the profile name plus ID
        // plus "Num" and defaulting to 0.
        int equipNum = 0;
        if (EquipStaticData.GetSingleton().GetEquipLogicInfo(ID).m_UseType == EquipUseType.EquipUse_Click)
        {
            equipNum = PlayerPrefs.GetInt(profileName + ID + "Num", 0);
        }


        // Chapter-dependent items at level 1 take their level from the chapter instead: chapter
        // index 2 gives level 3.
        if (1 == iLevel && LogicInfo.m_bChapterDepend)
        {
            int chapterIndex = Common.GetLevelIndex(GameRunningData.m_pIns.m_CurrentSelectLevel);

            iLevel = chapterIndex + 1;
        }

		// Render info is keyed by logic name followed by level, so name X at level 3 reads X3; a
		// missing entry drops the item before any collider is added.
		string renderInfoName = LogicInfo.m_Name + iLevel;

		EquipRenderInfo RenderInfo = EquipStaticData.GetSingleton().GetEquipRenderInfo(renderInfoName);

		
		if (null == RenderInfo)
		{
			return null;
		}
		
		// The collider uses the logic position and the render size, unless the logic info supplies
		// a replacement rectangle with its position in x,y and its pixel size in z,w.
		if (BCollider)
		{

            Vector2 oreShowPos = Common.ScreenToOrtho(LogicInfo.m_Pos);

            Vector2 orePixelSize = Common.PixelToOrtho(RenderInfo.m_Size);


            if (true == LogicInfo.m_bColliderRepalce)
            {
                oreShowPos = Common.ScreenToOrtho(new Vector2(LogicInfo.m_ColliderInfo.x, LogicInfo.m_ColliderInfo.y));
                orePixelSize = Common.PixelToOrtho(new Vector2(LogicInfo.m_ColliderInfo.z, LogicInfo.m_ColliderInfo.w));
            }

            ColliderManager.m_pIns.AddEquip(ID, oreShowPos, orePixelSize);
		}

        return new Equip(ID, LogicInfo, RenderInfo, iLevel, equipNum);
	}

	//尽量不要调用这个函数
	public Equip GetEquip(string ID)
	{
		// Searches normal, drag, pay and chair equipment in that order; click equipment and drag
		// controls are reached only through GetClickEquip and GetDragControl.
		if (m_EquipMap.ContainsKey(ID))
		{
			return m_EquipMap[ID];
		}
		
		if (m_DragEquipMap.ContainsKey(ID))
		{
			return m_DragEquipMap[ID];
		}
		
		for (int index = 0; index < m_PayEquipList.Count; ++index)
		{
			if (m_PayEquipList[index].m_ID == ID )
			{
				return m_PayEquipList[index];
			}
		}
		
		for (int chairIndex = 0; chairIndex < m_ChairList.Count; ++chairIndex)
		{
            if (m_ChairList[chairIndex].m_ID == ID)
			{
				return m_ChairList[chairIndex];
			}
		}
		
		return null;
	}


    public DragEquipControl GetDragControl(string ID)
    {
        
        if (false == m_DragControlMap.ContainsKey(ID))
        {
            return null;
        }

        return m_DragControlMap[ID];
    }


    public Equip GetClickEquip(string equipID)
    {
        if (true == m_ClickEquipMap.ContainsKey(equipID))
        {
            return m_ClickEquipMap[equipID];
        }

        return null;
    }
	
	public bool BHasEmptyChair()
	{
		
		for (int index = 0; index < m_ChairList.Count; ++index)
		{
			if (false == m_ChairList[index].m_bHasCustomer)
			{
				return true;
			}
		}
		
		return false;
	}
	
	
	
	public Equip GetEmptyChair(string cusID)
	{
		//看看已经有没有入座
		for (int index = 0; index < m_ChairList.Count; ++index)
		{
			// A customer who already holds a chair gets that chair back rather than a second one.
			if (m_ChairList[index].m_customerID == cusID )
			{
				return m_ChairList[index];
			}
		}
		
		
		// Otherwise this is the first free chair, or null when all are taken; the chair is not
		// marked here, since SetCustomer does that.
		for (int index = 0; index < m_ChairList.Count; ++index)
		{
			if (true == m_ChairList[index].m_bHasCustomer)
			{
				continue;
			}
			
			
			return m_ChairList[index];
			
			
		}
		
		
		return null;
	}
	
	
	public Equip GetTopPayPos(string cusID)
	{
		
		//先看看有没有和已经在等待队列中的家伙
		for (int index = 0; index < m_PayEquipList.Count; ++index)
		{
			// A queued customer moves forward one slot at a time: at index 2 with index 1 free it
			// gets index 1; at the front, or behind an occupied slot, it gets null.
			if (m_PayEquipList[index].m_customerID == cusID)
			{
				if (0 == index)
				{
					return null;
					
				}
				else
				{
					if (true == m_PayEquipList[index - 1].m_bHasCustomer)
					{
						return null;
					}
					else
					{
						return m_PayEquipList[ index - 1];
					}
				}
				
				
			}
		}
		
		
		//在就不用排队了
		int csNum = 0;
		
		// A new customer gets the slot right after the occupied ones: with two occupied, index 2;
		// null when every slot is full. This relies on occupied slots forming an unbroken run from
		// index 0.
		for (int index = 0; index < m_PayEquipList.Count; ++index)
		{
			if (true == m_PayEquipList[index].m_bHasCustomer)
			{
				csNum++;
			}
		}
		
		
		
		if (csNum >= m_PayEquipList.Count)
		{
			return null;
		}
		else
		{
			return m_PayEquipList[csNum];	
		}
		
		
	}

    public string GetPayCustomerListTop()
    {
        // Reads slot 0 directly, so BuildAllEquip must have filled the pay list; Common.NOSTRING
        // means nobody is at the front.
        if (false == m_PayEquipList[0].m_bHasCustomer)
            return Common.NOSTRING;

        return m_PayEquipList[0].m_customerID;
    }

	public void GetPayCustomerList(List<string> cusList)
	{
		// Appends queued customer IDs front to back to the caller's list and stops at the first
		// empty slot; the list is not cleared first.
		for (int index = 0; index < m_PayEquipList.Count; ++index)
		{
			if (false == m_PayEquipList[index].m_bHasCustomer)
			{
				return;
			}
			
			cusList.Add(m_PayEquipList[index].m_customerID);
					
		}
			
				
		
	}
	

	
}
