/*
 * Builds a fixed in-memory catalogue of equipment, all held in one lazily created instance. The
 * catalogue has four parts: per-ID logic settings (type, position, use and serve strings,
 * acquisition rule, use mode, display flags), per-key render settings (frame size, texture offset,
 * depth bias, extra sprite parts), per-type level data with prices, and four ID lists grouped by
 * how the equipment is spawned or controlled. GetSingleton runs the constructor once. The
 * constructor allocates every collection and then calls the Init methods, each of which only fills
 * its own collection. Lookups by ID or type return null when nothing matches, and the string-keyed
 * lookups also log a warning. The getters for lists and the logic map hand out the live
 * collections rather than copies.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipStaticData
{
    /*******************基础信息*******************/
    private Dictionary<string, EquipLogicInfo> m_EquipLogicInfoMap;                     //设备配置
    /// <summary>
    /// Keyed by strings such as "Chair0" or "Disk_Shop41". This key set is separate from the logic
    /// IDs. It is filled by InitEquipRenderData and read only through GetEquipRenderInfo.
    /// </summary>
    private Dictionary<string, EquipRenderInfo> m_EquipRenderInfoMap;                   //渲染配置

    /*******************细节信息*******************/
    private Dictionary<EquipType, EquipLevelInfo> m_EquipLevelInfoMap;

    /**********************集合*******************/
    private List<string> m_NormalEquipList;
    /// <summary>
    /// Each ID added here maps to a logic entry whose m_UseType is EquipUse_Drag.
    /// </summary>
    private List<string> m_DragEquipList;
    /// <summary>
    /// Each ID added here maps to a logic entry whose m_UseType is EquipUse_Click.
    /// </summary>
    private List<string> m_ClickEquipList;
    /// <summary>
    /// Both IDs added here map to logic entries whose m_UseType is EquipUse_Static.
    /// </summary>
    private List<string> m_DragControlList;


    /// <summary>
    /// Private, so the only instance comes from GetSingleton. Every collection is created before
    /// any Init call because each Init method calls Add on its field; a still-null field would
    /// throw NullReferenceException partway through the build.
    /// </summary>
    private EquipStaticData()
    {
        m_EquipLogicInfoMap = new Dictionary<string, EquipLogicInfo>();
        m_EquipRenderInfoMap = new Dictionary<string, EquipRenderInfo>();
        m_EquipLevelInfoMap = new Dictionary<EquipType, EquipLevelInfo>();
        m_NormalEquipList = new List<string>();
        m_DragEquipList   = new List<string>();
        m_ClickEquipList = new List<string>();
        m_DragControlList = new List<string>();
        

        // Each Init method writes to one collection and reads none of the others, so these calls
        // can be reordered freely. A repeated key in any dictionary makes Dictionary.Add throw
        // ArgumentException out of this constructor, and the build stops there.
        InitEquipLogicData();
        InitEquipRenderData();
        InitEquipLevelData();
        InitNormalEquipList();
        InitDragEquipList();
        InitClickEquipList();
        InitDragControlList();
    }

    /// <summary>
    /// Stays null until the first GetSingleton call completes. If the constructor throws, the
    /// assignment never runs, so the next call attempts the whole build again.
    /// </summary>
    static private EquipStaticData m_pInstance = null;
    /// <summary>
    /// Builds the instance on first use and returns that same object on every later call, so all
    /// callers share one set of tables.
    /// </summary>
    static public EquipStaticData GetSingleton()
    {
        if (m_pInstance == null)
        {
            m_pInstance = new EquipStaticData();
        }
        return m_pInstance;
    }

    /**
     * Name: GetEquipLogicMap
     * Desc: 获得设备逻辑配置表
     * Para: 
     * Ret: Dictionary<string, EquipLogicInfo>
     */
    public Dictionary<string, EquipLogicInfo> GetEquipLogicMap()
    {
        // Returns the dictionary object itself, not a copy, so any entry a caller adds, removes or
        // edits is seen by every other user of the singleton.
        return m_EquipLogicInfoMap;
    }

    /**
     * Name: GetNormalEquipList
     * Desc: 获得随机生成设备列表
     * Para: 
     * Ret: List<string>
     */
    public List<string> GetNormalEquipList()
    {
        // Returns the live list with its fifteen IDs in the order InitNormalEquipList added them,
        // from Wash1 through ToyCabinet.
        return m_NormalEquipList;
    }

    /**
     * Name: GetDragEquipList
     * Desc: 获得拖动生成设备的列表
     * Para: 
     * Ret: List<string>
     */
    public List<string> GetDragEquipList()
    {
        // Returns the live list of seven IDs: Magazine1 to Magazine4 followed by Coffee1 to
        // Coffee3.
        return m_DragEquipList;
    }

    /**
     * Name: GetClickEquipList
     * Desc: 获得点击生成设备的列表
     * Para: 
     * Ret: List<string>
     */
    public List<string> GetClickEquipList()
    {
        // Returns the live list of Disk1 to Disk4. Their Disk_Shop counterparts are not included.
        return m_ClickEquipList;
    }

    /**
     * Name: GetDragControlList
     * Desc: 获得拖放控制列表
     * Para: 
     * Ret: List<string>
     */
    public List<string> GetDragControlList()
    {
        // Returns the live list holding MagazineControl then CoffeeControl.
        return m_DragControlList;
    }

    /**
     * Name: GetEquipLevelInfo
     * Desc: 获得设备细节配置
     * Para: 
     *    EquipType ID: 设备类型
     * Ret: 
     *      EquipLevelInfo
     */
    public EquipLevelInfo GetEquipLevelInfo(EquipType ID)
    {
        // Unlike the two string lookups below, a missing type returns null without logging, so
        // callers must check the result. Of the types used in InitEquipLogicData, Equip_Cashier
        // and Equip_NONE have no entry here.
        if (!m_EquipLevelInfoMap.ContainsKey(ID))
        {
            return null;
        }
        return m_EquipLevelInfoMap[ID];
    }

    /**
     * Name: GetEquipLogicInfo
     * Desc: 获得设备逻辑信息
     * Para: 
     *    string ID: 设备ID
     * Ret: 
     *      EquipLogicInfo
     */
    public EquipLogicInfo GetEquipLogicInfo(string ID)
    {
        // A null ID makes ContainsKey throw ArgumentNullException before the warning is reached. A
        // known ID such as "Chair3" returns the stored object itself, so changing its fields
        // changes them for every caller.
        if (!m_EquipLogicInfoMap.ContainsKey(ID))
        {
            Debug.LogWarning("设备逻辑信息不存在  ID: " + ID);
            return null;
        }
        return m_EquipLogicInfoMap[ID];
    }

    /**
     * Name: GetEquipRenderInfo
     * Desc: 设备渲染信息
     * Para: 
     *    string ID: 设备ID
     * Ret: 
     *      EquipRenderInfo
     */
    public EquipRenderInfo GetEquipRenderInfo(string ID)
    {
        // Render keys are their own set. For example, GetEquipRenderInfo("Chair3") finds an entry,
        // while "Chair4" logs the warning and returns null, because the chair render keys run from
        // Chair0 to Chair3. A null ID throws from ContainsKey, as in the logic lookup.
        if (!m_EquipRenderInfoMap.ContainsKey(ID))
        {
            Debug.LogWarning("设备渲染信息不存在  ID: " + ID);
            return null;
        }
        return m_EquipRenderInfoMap[ID];
    }

    /**
     * Name: InitNormalEquipList
     * Desc: 随机生成设备列表
     * Para: 
     * Ret: 
     */
    void InitNormalEquipList()
    {
        // Every Wash, Mask, Hair, Cloth and Jewel ID defined in InitEquipLogicData is added here.
        // The chairs, which also carry use positions, are not.
        m_NormalEquipList.Add("Wash1");
        m_NormalEquipList.Add("Wash2");

        m_NormalEquipList.Add("Mask1");
        m_NormalEquipList.Add("Mask2");
        m_NormalEquipList.Add("Mask3");

        m_NormalEquipList.Add("Hair1");
        m_NormalEquipList.Add("Hair2");

        m_NormalEquipList.Add("Cloth1");
        m_NormalEquipList.Add("Cloth2");

        m_NormalEquipList.Add("Jewel1");
        m_NormalEquipList.Add("Jewel2");

        // MoneyCat and Cashier, like DiskPlayer and ToyCabinet below, have m_UseType
        // EquipUse_Static in their logic entries. The rest of this list sets no use type at all.
        m_NormalEquipList.Add("MoneyCat");
        m_NormalEquipList.Add("Cashier");

        m_NormalEquipList.Add("DiskPlayer");
        m_NormalEquipList.Add("ToyCabinet");
    }

    /**
     * Name: InitDragEquipList
     * Desc: 拖放生成的设备的列表
     * Para: 
     * Ret: 
     */
    void InitDragEquipList()
    {
        // The magazines share Equip_Magazine with MagazineControl from InitDragControlList, so all
        // five IDs read the same level entry and prices.
        m_DragEquipList.Add("Magazine1");
        m_DragEquipList.Add("Magazine2");
        m_DragEquipList.Add("Magazine3");
        m_DragEquipList.Add("Magazine4");
        // Coffee1 to Coffee3 share Equip_Coffee with CoffeeControl, so they read the same level
        // entry.
        m_DragEquipList.Add("Coffee1");
        m_DragEquipList.Add("Coffee2");
        m_DragEquipList.Add("Coffee3");
    }

    /**
     * Name: InitClickEquipList
     * Desc: 点击生成的设备的列表
     * Para: 
     * Ret: 
     */
    void InitClickEquipList()
    {
        // Only the in-game disk IDs are listed. Each one is the m_ReplaceKey target of a Disk_Shop
        // entry in the logic map.
        m_ClickEquipList.Add("Disk1");
        m_ClickEquipList.Add("Disk2");
        m_ClickEquipList.Add("Disk3");
        m_ClickEquipList.Add("Disk4");
    }

    /**
     * Name: InitDragControlList
     * Desc: 拖放控制列表
     * Para: 
     * Ret: 
     */
    void InitDragControlList()
    {
        // The list order differs from InitEquipLogicData, which adds CoffeeControl before
        // MagazineControl. Callers iterating this list see MagazineControl first.
        m_DragControlList.Add("MagazineControl");
        m_DragControlList.Add("CoffeeControl");
    }

    /**
     * Name: InitEquipLogicData
     * Desc: 初始化设备逻辑信息
     * Para: 
     * Ret: 
     */
    void InitEquipLogicData()
    {
        // Added to the y of every chair, wash and mask position. For example, Chair1 ends at 190 +
        // 10 = 200 and Mask1 at 273 + 10 = 283. Entries from Hair onward use their y values as
        // written.
        float fEquipOffsetY = 10;
        /********************椅子**********************/
        EquipLogicInfo Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_WaitChair;
        Info.m_Name = "Chair";
        // Chair x positions step down by 67 each time: 891, 824, 757 and 690 for Chair1 to Chair4,
        // all at y 200 once the offset is added.
        Info.m_Pos = new Vector2(891, 190 + fEquipOffsetY);
        Info.m_PosUse   = "AG1";
        // Chairs set only a use position string and leave the serve position as Common.NOSTRING.
        // Wash, Mask, Hair, Cloth and Jewel set both.
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.GIVEN;
        Info.m_GivenLevel = 1;
        m_EquipLogicInfoMap.Add("Chair1", Info);

        // Info is one variable reused for every entry, but each entry gets a fresh EquipLogicInfo
        // before its fields are set. Storing one object under two keys would make both IDs share,
        // and overwrite, the same fields.
        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_WaitChair;
        Info.m_Name = "Chair";
        Info.m_Pos = new Vector2(824, 190 + fEquipOffsetY);
        Info.m_PosUse = "AG2";
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.GIVEN;
        Info.m_GivenLevel = 1;
        m_EquipLogicInfoMap.Add("Chair2", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_WaitChair;
        Info.m_Name = "Chair";
        Info.m_Pos = new Vector2(757, 190 + fEquipOffsetY);
        Info.m_PosUse = "AG3";
        Info.m_PosServe = Common.NOSTRING;
        // Chair1 and Chair2 are GIVEN at level 1. Chair3 and Chair4 are BUY with m_GivenLevel 6
        // and 26.
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 6;
        m_EquipLogicInfoMap.Add("Chair3", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_WaitChair;
        Info.m_Name = "Chair";
        Info.m_Pos = new Vector2(690, 190 + fEquipOffsetY);
        Info.m_PosUse = "AG4";
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 26;
        m_EquipLogicInfoMap.Add("Chair4", Info);

        /********************洗脸**********************/
        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_WashFace;
        Info.m_Name = "Wash";
        // Wash1 ends at (520, 215) once the offset is added, and Wash2 sits 115 to its left at
        // (405, 215).
        Info.m_Pos = new Vector2(520, 205 + fEquipOffsetY);
        Info.m_PosUse   = "BG1";
        // Use and serve strings pair by their last character: BG1 with BR1 here and BG2 with BR2
        // for Wash2. The C, D, E and F groups below keep the same pairing.
        Info.m_PosServe = "BR1";
        Info.m_GivenType = EquipGivenType.GIVEN;
        Info.m_GivenLevel = 1;
        m_EquipLogicInfoMap.Add("Wash1", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_WashFace;
        Info.m_Name = "Wash";
        Info.m_Pos = new Vector2(405, 205 + fEquipOffsetY);
        Info.m_PosUse = "BG2";
        Info.m_PosServe = "BR2";
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 11;
        m_EquipLogicInfoMap.Add("Wash2", Info);

        /********************面具**********************/
        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_SelectMask;
        Info.m_Name = "Mask";
        // Mask x values 288, 182 and 75 step down by 106 then 107, all at y 283 once the offset is
        // added.
        Info.m_Pos = new Vector2(288, 273 + fEquipOffsetY);
        Info.m_PosUse = "CG1";
        Info.m_PosServe = "CR1";
        Info.m_GivenType = EquipGivenType.GIVEN;
        Info.m_GivenLevel = 1;
        m_EquipLogicInfoMap.Add("Mask1", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_SelectMask;
        Info.m_Name = "Mask";
        Info.m_Pos = new Vector2(182, 273 + fEquipOffsetY);
        Info.m_PosUse = "CG2";
        Info.m_PosServe = "CR2";
        Info.m_GivenType = EquipGivenType.GIVEN;
        Info.m_GivenLevel = 1;
        m_EquipLogicInfoMap.Add("Mask2", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_SelectMask;
        Info.m_Name = "Mask";
        Info.m_Pos = new Vector2(75, 273 + fEquipOffsetY);
        Info.m_PosUse = "CG3";
        Info.m_PosServe = "CR3";
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 21;
        m_EquipLogicInfoMap.Add("Mask3", Info);

        /********************头发**********************/
        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_WashHair;
        Info.m_Name = "Hair";
        // No fEquipOffsetY is added from here on, so both Hair entries stay at y 388.
        Info.m_Pos = new Vector2(267, 388);
        Info.m_PosUse = "DG1";
        Info.m_PosServe = "DR1";
        Info.m_GivenType = EquipGivenType.GIVEN;
        // Hair1 is GIVEN but at m_GivenLevel 5 rather than 1. Hair2 is BUY at level 8.
        Info.m_GivenLevel = 5;
        m_EquipLogicInfoMap.Add("Hair1", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_WashHair;
        Info.m_Name = "Hair";
        Info.m_Pos = new Vector2(113, 388);
        Info.m_PosUse = "DG2";
        Info.m_PosServe = "DR2";
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 8;
        m_EquipLogicInfoMap.Add("Hair2", Info);

        /********************衣服**********************/
        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_SelectCloth;
        Info.m_Name = "Cloth";
        Info.m_Pos = new Vector2(295, 575);
        Info.m_PosUse = "EG1";
        Info.m_PosServe = "ER1";
        Info.m_GivenType = EquipGivenType.GIVEN;
        Info.m_GivenLevel = 1;
        // Only the two Cloth entries set m_CusUseAnim. Every other entry keeps whatever
        // EquipLogicInfo starts with.
        Info.m_CusUseAnim = "Stand_front";
        m_EquipLogicInfoMap.Add("Cloth1", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_SelectCloth;
        Info.m_Name = "Cloth";
        Info.m_Pos = new Vector2(117, 575);
        Info.m_PosUse = "EG2";
        Info.m_PosServe = "ER2";
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 2;
        Info.m_CusUseAnim = "Stand_front";
        m_EquipLogicInfoMap.Add("Cloth2", Info);

        /********************首饰**********************/
        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_SelectJewel;
        Info.m_Name = "Jewel";
        Info.m_Pos = new Vector2(598, 430);
        Info.m_PosUse = "FG1";
        Info.m_PosServe = "FR1";
        Info.m_GivenType = EquipGivenType.GIVEN;
        // Jewel1 is GIVEN, yet its m_GivenLevel of 31 is far above every other GIVEN entry in this
        // table, which range from 1 to 5.
        Info.m_GivenLevel = 31;
        m_EquipLogicInfoMap.Add("Jewel1", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_SelectJewel;
        Info.m_Name = "Jewel";
        Info.m_Pos = new Vector2(468, 430);
        Info.m_PosUse = "FG2";
        Info.m_PosServe = "FR2";
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 32;
        m_EquipLogicInfoMap.Add("Jewel2", Info);

        /********************杂志**********************/
        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Magazine;
        Info.m_Name = "Magazine";
        // Magazine x steps by 36 (762, 798, 834, 870), all at y 229 with no offset added.
        Info.m_Pos = new Vector2(762, 229);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.GIVEN;
        Info.m_GivenLevel = 3;
        // All four magazines set EquipUse_Drag, MaxLevel 1, m_bBuyTip false, m_bChapterDepend true
        // and m_bShineEffect true. Only magazines set m_bChapterDepend anywhere in this table.
        Info.m_UseType = EquipUseType.EquipUse_Drag;
        Info.m_MaxLevel = 1;
        Info.m_bBuyTip = false;
        Info.m_bChapterDepend = true;
        Info.m_bShineEffect = true;
        m_EquipLogicInfoMap.Add("Magazine1", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Magazine;
        Info.m_Name = "Magazine";
        Info.m_Pos = new Vector2(798, 229);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 5;
        Info.m_UseType = EquipUseType.EquipUse_Drag;
        Info.m_MaxLevel = 1;
        Info.m_bBuyTip  = false;
        Info.m_bChapterDepend = true;
        Info.m_bShineEffect = true;
        m_EquipLogicInfoMap.Add("Magazine2", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Magazine;
        Info.m_Name = "Magazine";
        Info.m_Pos = new Vector2(834, 229);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 10;
        Info.m_UseType = EquipUseType.EquipUse_Drag;
        Info.m_MaxLevel = 1;
        Info.m_bBuyTip = false;
        Info.m_bChapterDepend = true;
        Info.m_bShineEffect = true;
        m_EquipLogicInfoMap.Add("Magazine3", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Magazine;
        Info.m_Name = "Magazine";
        Info.m_Pos = new Vector2(870, 229);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 15;
        Info.m_UseType = EquipUseType.EquipUse_Drag;
        Info.m_MaxLevel = 1;
        Info.m_bBuyTip = false;
        Info.m_bChapterDepend = true;
        Info.m_bShineEffect = true;
        m_EquipLogicInfoMap.Add("Magazine4", Info);

        /********************咖啡**********************/
        //设备只做处理，Shop城镇不显示
        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Coffee;
        Info.m_Name = "Coffee";
        // Coffee positions move by (+5, +20) per entry: (920, 559), (925, 579), (930, 599).
        Info.m_Pos = new Vector2(920, 559);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.BUY;
        // Coffee1 and Coffee2 use m_GivenLevel 4 while Coffee3 uses 3, so the levels do not rise
        // with the index.
        Info.m_GivenLevel = 4;
        Info.m_UseType = EquipUseType.EquipUse_Drag;
        Info.m_MaxLevel = 1;
        // Coffee1 to Coffee3, Disk1 to Disk4 and MagazineControl set m_bDisplayInShop false. All
        // other entries keep the default.
        Info.m_bDisplayInShop = false;
        Info.m_bShineEffect = true;
        m_EquipLogicInfoMap.Add("Coffee1", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Coffee;
        Info.m_Name = "Coffee";
        Info.m_Pos = new Vector2(925, 579);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 4;
        Info.m_UseType = EquipUseType.EquipUse_Drag;
        Info.m_MaxLevel = 1;
        Info.m_bDisplayInShop = false;
        Info.m_bShineEffect = true;
        m_EquipLogicInfoMap.Add("Coffee2", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Coffee;
        Info.m_Name = "Coffee";
        Info.m_Pos = new Vector2(930, 599);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 3;
        Info.m_UseType = EquipUseType.EquipUse_Drag;
        Info.m_MaxLevel = 1;
        Info.m_bDisplayInShop = false;
        Info.m_bShineEffect = true;
        m_EquipLogicInfoMap.Add("Coffee3", Info);

        /********************唱片**********************/
        //设备只做处理，Shop城镇不显示
        Info = new EquipLogicInfo();
        // Each disk has its own EquipType, Equip_Disk1 to Equip_Disk4, unlike the other numbered
        // groups that share one type. Each disk therefore reads its own level entry and price.
        Info.m_type = EquipType.Equip_Disk1;
        Info.m_Name = "Disk1";
        // Disk x steps by 70 along y 638: 580, 650, 720 and 790.
        Info.m_Pos = new Vector2(580, 638);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.GIVEN;
        Info.m_GivenLevel = 5;
        Info.m_UseType = EquipUseType.EquipUse_Click;
        Info.m_MaxLevel = 1;
        Info.m_bDisplayInShop = false;
        Info.m_bBuyTip = false;
        Info.m_bShineEffect = true;
        m_EquipLogicInfoMap.Add("Disk1", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Disk2;
        Info.m_Name = "Disk2";
        Info.m_Pos = new Vector2(650, 638);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 8;
        Info.m_UseType = EquipUseType.EquipUse_Click;
        Info.m_MaxLevel = 1;
        Info.m_bDisplayInShop = false;
        Info.m_bBuyTip = false;
        Info.m_bShineEffect = true;
        m_EquipLogicInfoMap.Add("Disk2", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Disk3;
        Info.m_Name = "Disk3";
        Info.m_Pos = new Vector2(720, 638);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 12;
        Info.m_UseType = EquipUseType.EquipUse_Click;
        Info.m_MaxLevel = 1;
        Info.m_bDisplayInShop = false;        
        Info.m_bBuyTip = false;
        Info.m_bShineEffect = true;
        m_EquipLogicInfoMap.Add("Disk3", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Disk4;
        Info.m_Name = "Disk4";
        Info.m_Pos = new Vector2(790, 638);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 14;
        Info.m_UseType = EquipUseType.EquipUse_Click;
        Info.m_MaxLevel = 1;
        Info.m_bDisplayInShop = false;
        Info.m_bBuyTip = false;
        Info.m_bShineEffect = true;
        m_EquipLogicInfoMap.Add("Disk4", Info);

        // Each Disk_Shop entry reuses the EquipType of its Disk counterpart, so GetEquipLevelInfo
        // gives both the same level data. GivenType and GivenLevel also match; for example,
        // Disk_Shop2 and Disk2 are both BUY at level 8.
        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Disk1;
        Info.m_Name = "Disk_Shop1";
        Info.m_Pos = new Vector2(377, 505);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.GIVEN;
        Info.m_GivenLevel = 5;
        Info.m_UseType = EquipUseType.EquipUse_Click;
        Info.m_MaxLevel = 1;
        // With m_bUseReplaceKeyID true, m_ReplaceKey holds another key of this same dictionary,
        // here "Disk1". All four Disk_Shop entries point at Disk keys that exist above.
        Info.m_bUseReplaceKeyID = true;
        Info.m_ReplaceKey = "Disk1";
        // The display flags mirror each other. Disk1 to Disk4 set m_bDisplayInShop false, while
        // Disk_Shop1 to Disk_Shop4 set m_bDisplayInGame false and leave m_bDisplayInShop at its
        // default.
        Info.m_bDisplayInGame = false;
        Info.m_bBuyTip = false;
        m_EquipLogicInfoMap.Add("Disk_Shop1", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Disk2;
        Info.m_Name = "Disk_Shop2";
        // Disk_Shop x positions are 377, 445, 523 and 590 along y 505, so the gaps are 68, 78 and
        // 67 rather than one fixed step.
        Info.m_Pos = new Vector2(445, 505);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 8;
        Info.m_UseType = EquipUseType.EquipUse_Click;
        Info.m_MaxLevel = 1;
        Info.m_bUseReplaceKeyID = true;
        Info.m_ReplaceKey = "Disk2";
        Info.m_bDisplayInGame = false;
        Info.m_bBuyTip = false;
        m_EquipLogicInfoMap.Add("Disk_Shop2", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Disk3;
        Info.m_Name = "Disk_Shop3";
        Info.m_Pos = new Vector2(523, 505);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 12;
        Info.m_UseType = EquipUseType.EquipUse_Click;
        Info.m_MaxLevel = 1;
        Info.m_bUseReplaceKeyID = true;
        Info.m_ReplaceKey = "Disk3";
        Info.m_bDisplayInGame = false;
        Info.m_bBuyTip = false;
        m_EquipLogicInfoMap.Add("Disk_Shop3", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Disk4;
        Info.m_Name = "Disk_Shop4";
        Info.m_Pos = new Vector2(590, 505);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 14;
        Info.m_UseType = EquipUseType.EquipUse_Click;
        Info.m_MaxLevel = 1;
        Info.m_bUseReplaceKeyID = true;
        Info.m_ReplaceKey = "Disk4";
        Info.m_bDisplayInGame = false;
        Info.m_bBuyTip = false;
        m_EquipLogicInfoMap.Add("Disk_Shop4", Info);

        /********************招财猫**********************/
        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_MoneyCat;
        Info.m_Name = "MoneyCat";
        Info.m_Pos = new Vector2(664, 514);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.BUY;
        Info.m_GivenLevel = 9;
        // MoneyCat is the only BUY entry among the static ones. Cashier, CoffeeControl,
        // MagazineControl, DiskPlayer and ToyCabinet are all GIVEN.
        Info.m_UseType = EquipUseType.EquipUse_Static;
        Info.m_MaxLevel = 1;
        m_EquipLogicInfoMap.Add("MoneyCat", Info);

        /********************收银台**********************/
        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Cashier;
        Info.m_Name = "Cashier";
        Info.m_Pos = new Vector2(743, 514);
        Info.m_PosUse = Common.NOSTRING;
        // Cashier is the only entry with no use position but a serve position, GB2.
        Info.m_PosServe = "GB2";
        Info.m_GivenType = EquipGivenType.GIVEN;
        Info.m_GivenLevel = 1;

        // With m_bColliderRepalce true, the four collider values are written one component at a
        // time. Here x equals m_Pos.x (743), y is 550 against a position y of 514, and z and w are
        // 120 and 130.
        Info.m_bColliderRepalce = true;
        Info.m_ColliderInfo.x = 743;
        Info.m_ColliderInfo.y = 550;
        Info.m_ColliderInfo.z = 120;
        Info.m_ColliderInfo.w = 130;

        Info.m_UseType = EquipUseType.EquipUse_Static;
        Info.m_MaxLevel = 1;
        m_EquipLogicInfoMap.Add("Cashier", Info);

        /********************咖啡控**********************/
        Info = new EquipLogicInfo();
        // CoffeeControl keeps type Equip_Coffee, so it shares the Coffee level entry. It is the
        // only EquipUse_Static entry that does not set m_MaxLevel, so it keeps the EquipLogicInfo
        // default.
        Info.m_type = EquipType.Equip_Coffee;
        Info.m_Name = "CoffeeControl";
        Info.m_Pos = new Vector2(880, 524);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.GIVEN;
        Info.m_GivenLevel = 4;

        // The CoffeeControl collider x is 921, which is 41 to the right of its m_Pos.x of 880.
        Info.m_bColliderRepalce = true;
        Info.m_ColliderInfo.x = 921;
        Info.m_ColliderInfo.y = 630;
        Info.m_ColliderInfo.z = 101;
        Info.m_ColliderInfo.w = 150;

        Info.m_UseType = EquipUseType.EquipUse_Static;
        m_EquipLogicInfoMap.Add("CoffeeControl", Info);

        Info = new EquipLogicInfo();
        Info.m_type = EquipType.Equip_Magazine;
        Info.m_Name = "MagazineControl";
        Info.m_Pos = new Vector2(819,310);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.GIVEN;
        Info.m_GivenLevel = 1;
        Info.m_UseType = EquipUseType.EquipUse_Static;
        Info.m_MaxLevel = 1;
        Info.m_bDisplayInShop = false;
        m_EquipLogicInfoMap.Add("MagazineControl", Info);

        Info = new EquipLogicInfo();
        // DiskPlayer is the only entry typed Equip_NONE. Although it is in m_NormalEquipList,
        // GetEquipLevelInfo returns null for its type.
        Info.m_type = EquipType.Equip_NONE;
        Info.m_Name = "DiskPlayer";
        Info.m_Pos = new Vector2(485, 645);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.GIVEN;
        Info.m_GivenLevel = 1;
        Info.m_UseType = EquipUseType.EquipUse_Static;
        Info.m_MaxLevel = 1;
        m_EquipLogicInfoMap.Add("DiskPlayer", Info);

        /********************玩具柜**********************/
        Info = new EquipLogicInfo();
        // ToyCabinet is typed Equip_SellBar and is GIVEN at level 2.
        Info.m_type = EquipType.Equip_SellBar;
        Info.m_Name = "ToyCabinet";
        Info.m_Pos = new Vector2(620, 225);
        Info.m_PosUse = Common.NOSTRING;
        Info.m_PosServe = Common.NOSTRING;
        Info.m_GivenType = EquipGivenType.GIVEN;
        Info.m_GivenLevel = 2;
        Info.m_UseType = EquipUseType.EquipUse_Static;

        // ToyCabinet is the only entry with m_MaxLevel above 1. Its 4 lines up with the four
        // render keys ToyCabinet1 to ToyCabinet4 and the four prices in the Equip_SellBar level
        // entry.
        Info.m_MaxLevel = 4;
        
        m_EquipLogicInfoMap.Add("ToyCabinet", Info);

    }

    /**
     * Name: InitEquipRenderData
     * Desc: 初始化设备渲染信息
     * Para: 
     * Ret: 
     */
    void InitEquipRenderData()
    {
        /********************椅子**********************/
        EquipRenderInfo Info = new EquipRenderInfo();
        // Chair UV x offsets 0, 69, 134 and 201 each follow the previous frame's width plus a gap
        // of 2, 1 and 0. For example, 69 + 64 = 133, and the next frame starts at 134.
        Info.m_Size = new Vector2(67, 108);
        Info.m_uvOffset = new Vector2(0, 563);
        m_EquipRenderInfoMap.Add("Chair0", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(64, 108);
        Info.m_uvOffset = new Vector2(69, 563);
        m_EquipRenderInfoMap.Add("Chair1", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(67, 108);
        Info.m_uvOffset = new Vector2(134, 563);
        m_EquipRenderInfoMap.Add("Chair2", Info);

        Info = new EquipRenderInfo();
        // Chair3 is 125 high instead of 108, and its UV y is 546 instead of 563. Adding height to
        // y gives 671 for all four chair frames.
        Info.m_Size = new Vector2(67, 125);
        Info.m_uvOffset = new Vector2(201, 546);
        m_EquipRenderInfoMap.Add("Chair3", Info);

        /********************洗脸**********************/
        Info = new EquipRenderInfo();
        // Wash frames are 109 wide and packed side by side, so UV x = 109 × index; for example,
        // Wash3 starts at 327.
        Info.m_Size = new Vector2(109, 139);
        Info.m_uvOffset = new Vector2(0, 0);
        m_EquipRenderInfoMap.Add("Wash0", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(109, 139);
        Info.m_uvOffset = new Vector2(109, 0);
        m_EquipRenderInfoMap.Add("Wash1", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(109, 139);
        Info.m_uvOffset = new Vector2(218, 0);
        m_EquipRenderInfoMap.Add("Wash2", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(109, 139);
        Info.m_uvOffset = new Vector2(327, 0);
        m_EquipRenderInfoMap.Add("Wash3", Info);

        /********************面具**********************/
        Info = new EquipRenderInfo();
        // The mask body is 81 wide, and its UV x steps by 81 (0, 81, 162, 243) along y 842.
        Info.m_Size = new Vector2(81, 180);
        Info.m_uvOffset = new Vector2(0, 842);

        // Each mask entry calls BuildMutiSprite(2) before writing index 0 and index 1 of
        // m_SpritePosOffset, m_SpriteSize and m_SpriteUVOffset. The two parts share a UV x: part 1
        // starts at y 0 with height 56, and part 0 starts at y 56 with height 105.
        Info.BuildMutiSprite(2);
        Info.m_SpritePosOffset[0] = new Vector2(0, -20);
        Info.m_SpriteSize[0] = new Vector2(72, 105);
        Info.m_SpriteUVOffset[0] = new Vector2(437, 56);

        Info.m_SpritePosOffset[1] = new Vector2(0, -80);
        Info.m_SpriteSize[1] = new Vector2(72, 56);
        Info.m_SpriteUVOffset[1] = new Vector2(437, 0);
        m_EquipRenderInfoMap.Add("Mask0", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(81, 180);
        Info.m_uvOffset = new Vector2(81, 842);
      
        Info.BuildMutiSprite(2);
        Info.m_SpritePosOffset[0] = new Vector2(0, -20);
        Info.m_SpriteSize[0] = new Vector2(72, 105);
        Info.m_SpriteUVOffset[0] = new Vector2(518, 56);

        Info.m_SpritePosOffset[1] = new Vector2(0, -80);
        Info.m_SpriteSize[1] = new Vector2(72, 56);
        Info.m_SpriteUVOffset[1] = new Vector2(518, 0);
        m_EquipRenderInfoMap.Add("Mask1", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(81, 180);
        Info.m_uvOffset = new Vector2(162, 842);
      
        Info.BuildMutiSprite(2);
        Info.m_SpritePosOffset[0] = new Vector2(0, -20);
        Info.m_SpriteSize[0] = new Vector2(72, 105);
        // Part UV x values for Mask0 to Mask3 are 437, 518, 602 and 683, steps of 81, 84 and 81.
        Info.m_SpriteUVOffset[0] = new Vector2(602, 56);

        // Mask2 and Mask3 move part 1 to -90 on y, while Mask0 and Mask1 use -80. Part 0 stays at
        // -20 for all four.
        Info.m_SpritePosOffset[1] = new Vector2(0, -90);
        Info.m_SpriteSize[1] = new Vector2(72, 56);
        Info.m_SpriteUVOffset[1] = new Vector2(602, 0);
        m_EquipRenderInfoMap.Add("Mask2", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(81, 180);
        Info.m_uvOffset = new Vector2(243, 842);
 
        Info.BuildMutiSprite(2);
        Info.m_SpritePosOffset[0] = new Vector2(0, -20);
        Info.m_SpriteSize[0] = new Vector2(72, 105);
        Info.m_SpriteUVOffset[0] = new Vector2(683, 56);

        Info.m_SpritePosOffset[1] = new Vector2(0, -90);
        Info.m_SpriteSize[1] = new Vector2(72, 56);
        Info.m_SpriteUVOffset[1] = new Vector2(683, 0);
        m_EquipRenderInfoMap.Add("Mask3", Info);

        /********************面具漫画架**********************/
        Info = new EquipRenderInfo();
        // MaskChair frames are 82 wide with UV x at 431 + 82 × index, so MaskChair3 starts at 431
        // + 246 = 677.
        Info.m_Size = new Vector2(82, 59);
        Info.m_uvOffset = new Vector2(431, 0);
        m_EquipRenderInfoMap.Add("MaskChair0", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(82, 59);
        Info.m_uvOffset = new Vector2(513, 0);
        m_EquipRenderInfoMap.Add("MaskChair1", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(82, 59);
        Info.m_uvOffset = new Vector2(595, 0);
        m_EquipRenderInfoMap.Add("MaskChair2", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(82, 59);
        Info.m_uvOffset = new Vector2(677, 0);
        m_EquipRenderInfoMap.Add("MaskChair3", Info);

        /********************头发**********************/
        Info = new EquipRenderInfo();
        // Hair UV x = 124 × index along y 368, giving 0, 124, 248 and 372.
        Info.m_Size = new Vector2(124, 178);
        Info.m_uvOffset = new Vector2(0, 368);
        m_EquipRenderInfoMap.Add("Hair0", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(124, 178);
        Info.m_uvOffset = new Vector2(124, 368);
        m_EquipRenderInfoMap.Add("Hair1", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(124, 178);
        Info.m_uvOffset = new Vector2(248, 368);
        m_EquipRenderInfoMap.Add("Hair2", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(124, 178);
        Info.m_uvOffset = new Vector2(372, 368);
        m_EquipRenderInfoMap.Add("Hair3", Info);

        /********************衣服**********************/
        Info = new EquipRenderInfo();
        // Cloth frames form a 2 by 2 block: columns at x 759 and 892 (759 + 133) and rows at y 0
        // and 188, the frame height. Cloth3 alone is 191 high.
        Info.m_Size = new Vector2(133, 188);
        Info.m_uvOffset = new Vector2(759, 0);
        // Cloth uses depth bias 50 and Jewel uses 85. Every other group that sets a bias in this
        // method uses a negative value.
        Info.m_DepthBias = 50;
        m_EquipRenderInfoMap.Add("Cloth0", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(133, 188);
        Info.m_uvOffset = new Vector2(892, 0);
        Info.m_DepthBias = 50;
        m_EquipRenderInfoMap.Add("Cloth1", Info);


        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(133, 188);
        Info.m_uvOffset = new Vector2(759, 188);
        Info.m_DepthBias = 50;
        m_EquipRenderInfoMap.Add("Cloth2", Info);


        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(133, 191);
        Info.m_uvOffset = new Vector2(892, 188);
        Info.m_DepthBias = 50;
        m_EquipRenderInfoMap.Add("Cloth3", Info);

        /********************首饰**********************/
        Info = new EquipRenderInfo();
        // Jewel UV x = 108 × index along y 139; for example, Jewel3 starts at 324.
        Info.m_Size = new Vector2(108, 216);
        Info.m_uvOffset = new Vector2(0, 139);
        Info.m_DepthBias = 85;
        m_EquipRenderInfoMap.Add("Jewel0", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(108, 216);
        Info.m_uvOffset = new Vector2(108, 139);
        Info.m_DepthBias = 85;
        m_EquipRenderInfoMap.Add("Jewel1", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(108, 216);
        Info.m_uvOffset = new Vector2(216, 139);
        Info.m_DepthBias = 85;
        m_EquipRenderInfoMap.Add("Jewel2", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(108, 216);
        Info.m_uvOffset = new Vector2(324, 139);
        Info.m_DepthBias = 85;
        m_EquipRenderInfoMap.Add("Jewel3", Info);

        /********************杂志**********************/
        Info = new EquipRenderInfo();
        // Magazine frames are 47 by 39 at UV y 976. Their x offsets are not in key order: 537,
        // 492, 398, 353, 445 for Magazine0 to Magazine4.
        Info.m_Size = new Vector2(47, 39);
        Info.m_uvOffset = new Vector2(537, 976);
        m_EquipRenderInfoMap.Add("Magazine0", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(47, 39);
        Info.m_uvOffset = new Vector2(492, 976);
        m_EquipRenderInfoMap.Add("Magazine1", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(47, 39);
        Info.m_uvOffset = new Vector2(398, 976);
        m_EquipRenderInfoMap.Add("Magazine2", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(47, 39);
        Info.m_uvOffset = new Vector2(353, 976);
        m_EquipRenderInfoMap.Add("Magazine3", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(47, 39);
        Info.m_uvOffset = new Vector2(445, 976);
        m_EquipRenderInfoMap.Add("Magazine4", Info);

        /********************咖啡**********************/
        Info = new EquipRenderInfo();
        // Only two coffee keys exist here, Coffee0 and Coffee1, and they have identical size,
        // offset and bias.
        Info.m_Size = new Vector2(34, 60);
        Info.m_uvOffset = new Vector2(1, 687);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Coffee0", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(34, 60);
        Info.m_uvOffset = new Vector2(1, 687);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Coffee1", Info);


        /********************唱片**********************/
        Info = new EquipRenderInfo();
        // Each disk has two keys ending in 0 and 1 that share one frame; for example, Disk10 and
        // Disk11 both sit at (352, 934). The disks use x 352, 482, 417 and 547 for Disk1 to Disk4.
        Info.m_Size = new Vector2(65, 39);
        Info.m_uvOffset = new Vector2(352, 934);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk10", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(65, 39);
        Info.m_uvOffset = new Vector2(352, 934);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk11", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(65, 39);
        Info.m_uvOffset = new Vector2(482, 934);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk20", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(65, 39);
        Info.m_uvOffset = new Vector2(482, 934);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk21", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(65, 39);
        Info.m_uvOffset = new Vector2(417, 934);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk30", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(65, 39);
        Info.m_uvOffset = new Vector2(417, 934);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk31", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(65, 39);
        Info.m_uvOffset = new Vector2(547, 934);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk40", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(65, 39);
        Info.m_uvOffset = new Vector2(547, 934);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk41", Info);

        Info = new EquipRenderInfo();
        // The Disk_Shop pairs differ from each other. Every key ending in 0 uses the same 56 by 56
        // frame at (850, 948), and the keys ending in 1 use x 626, 738, 682 and 794 for disks 1 to
        // 4.
        Info.m_Size = new Vector2(56, 56);
        Info.m_uvOffset = new Vector2(850, 948);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk_Shop10", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(56, 56);
        Info.m_uvOffset = new Vector2(626, 948);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk_Shop11", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(56, 56);
        Info.m_uvOffset = new Vector2(850, 948);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk_Shop20", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(56, 56);
        Info.m_uvOffset = new Vector2(738, 948);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk_Shop21", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(56, 56);
        Info.m_uvOffset = new Vector2(850, 948);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk_Shop30", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(56, 56);
        Info.m_uvOffset = new Vector2(682, 948);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk_Shop31", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(56, 56);
        Info.m_uvOffset = new Vector2(850, 948);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk_Shop40", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(56, 56);
        Info.m_uvOffset = new Vector2(794, 948);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("Disk_Shop41", Info);

        /********************招财猫**********************/
        Info = new EquipRenderInfo();
        // MoneyCat has two distinct frames 52 apart in x (495 and 547), and shares its -90.33 bias
        // with Cashier.
        Info.m_Size = new Vector2(52, 74);
        Info.m_uvOffset = new Vector2(495, 390);
        Info.m_DepthBias = -90.33f;
        m_EquipRenderInfoMap.Add("MoneyCat0", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(52, 74);
        Info.m_uvOffset = new Vector2(547, 390);
        Info.m_DepthBias = -90.33f;
        m_EquipRenderInfoMap.Add("MoneyCat1", Info);

        /********************收银台**********************/
        Info = new EquipRenderInfo();
        // Both Cashier keys use the same 92 by 79 frame at (10, 750).
        Info.m_Size = new Vector2(92, 79);
        Info.m_uvOffset = new Vector2(10, 750);
        Info.m_DepthBias = -90.33f;
        m_EquipRenderInfoMap.Add("Cashier0", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(92, 79);
        Info.m_uvOffset = new Vector2(10, 750);
        Info.m_DepthBias = -90.33f;
        m_EquipRenderInfoMap.Add("Cashier1", Info);

        /********************咖啡控**********************/
        Info = new EquipRenderInfo();
        // CoffeeControl has four keys. Keys 0 and 1 share a 51 by 122 frame at (344, 716), and
        // keys 2 and 3 are 129 by 129 at x 395 and 524 (395 + 129).
        Info.m_Size = new Vector2(51, 122);
        Info.m_uvOffset = new Vector2(344, 716);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("CoffeeControl0", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(51, 122);
        Info.m_uvOffset = new Vector2(344, 716);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("CoffeeControl1", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(129, 129);
        Info.m_uvOffset = new Vector2(395, 709);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("CoffeeControl2", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(129, 129);
        Info.m_uvOffset = new Vector2(524, 709);
        Info.m_DepthBias = -40.33f;
        m_EquipRenderInfoMap.Add("CoffeeControl3", Info);

        /********************杂志中控**********************/
        Info = new EquipRenderInfo();
        // Both MagazineControl keys use UV offset (1024, 1024), size 213 by 133 and bias -60.
        Info.m_Size = new Vector2(213, 133);
        Info.m_uvOffset = new Vector2(1024, 1024);
        Info.m_DepthBias = -60.0f;
        m_EquipRenderInfoMap.Add("MagazineControl0", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(213, 133);
        Info.m_uvOffset = new Vector2(1024, 1024);
        Info.m_DepthBias = -60.0f;
        m_EquipRenderInfoMap.Add("MagazineControl1", Info);

        /********************唱片机**********************/
        Info = new EquipRenderInfo();
        // DiskPlayer0 and DiskPlayer1 are identical, with size 104 by 142 at (118, 698) and bias
        // -20.
        Info.m_Size = new Vector2(104, 142);
        Info.m_uvOffset = new Vector2(118, 698);
        Info.m_DepthBias = -20f;
        m_EquipRenderInfoMap.Add("DiskPlayer0", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(104, 142);
        Info.m_uvOffset = new Vector2(118, 698);
        Info.m_DepthBias = -20f;
        m_EquipRenderInfoMap.Add("DiskPlayer1", Info);

        /********************玩具柜**********************/
        Info = new EquipRenderInfo();
        // ToyCabinet keys run from 1 to 4 with no key 0. UV x steps by 82 for the first three
        // (432, 514, 596) and by 81 to the last (677). No depth bias is set, so each keeps the
        // EquipRenderInfo default.
        Info.m_Size = new Vector2(82, 206);
        Info.m_uvOffset = new Vector2(432, 162);
        m_EquipRenderInfoMap.Add("ToyCabinet1", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(82, 206);
        Info.m_uvOffset = new Vector2(514, 162);
        m_EquipRenderInfoMap.Add("ToyCabinet2", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(82, 206);
        Info.m_uvOffset = new Vector2(596, 162);
        m_EquipRenderInfoMap.Add("ToyCabinet3", Info);

        Info = new EquipRenderInfo();
        Info.m_Size = new Vector2(82, 206);
        Info.m_uvOffset = new Vector2(677, 162);
        m_EquipRenderInfoMap.Add("ToyCabinet4", Info);
    }

    /**
     * Name: InitEquipLevelData
     * Desc: 初始化设备细节渲染信息
     * Para: 
     * Ret: 
     */
    void InitEquipLevelData()
    {
        // One EquipLevelInfo is stored per EquipType. A second Add for the same type would throw
        // ArgumentException during construction, so numbered variants of one type cannot hold
        // separate level data.
        EquipLevelInfo Info = new EquipLevelInfo();
        Info.m_type = EquipType.Equip_WaitChair;

        Info.m_EffectHeart = true;
        // For each of the six types with m_EffectHeart true, m_HeartSpeed is written only at
        // indices 2 and 3, with -0.15 and -0.3. Other indices keep their default.
        Info.m_HeartSpeed[2] = -0.15f;
        Info.m_HeartSpeed[3] = -0.3f;

        // m_LevelName and m_DetailToBuyVec differ per type, while m_LevelDetail (0, 240, 333, 95)
        // is the same for all six heart-effect types.
        Info.m_LevelName = new Vector4(720, 40, 240, 40);
        Info.m_LevelDetail = new Vector4(0, 240, 333, 95);
        Info.m_bDetailToBuy = true;
        Info.m_DetailToBuyVec = new Vector4(697, 472, 327, 93);
        

        // Prices are written from index 1 upward, and index 0 is never set in this method. The
        // chair costs 300, 2000 and 4000 at indices 1 to 3.
        Info.m_Prices[1] = 300;
        Info.m_Prices[2] = 2000;
        Info.m_Prices[3] = 4000;
        m_EquipLevelInfoMap.Add(Info.m_type, Info);

        /********************洗脸台**********************/
   
        Info = new EquipLevelInfo();
        Info.m_type = EquipType.Equip_WashFace;

        Info.m_EffectHeart = true;
        Info.m_HeartSpeed[2] = -0.15f;
        Info.m_HeartSpeed[3] = -0.3f;

        Info.m_LevelName = new Vector4(525, 0, 218, 40);
        Info.m_LevelDetail = new Vector4(0, 240, 333, 95);
        Info.m_bDetailToBuy = true;
        Info.m_DetailToBuyVec = new Vector4(697, 223, 327, 121);
        
        Info.m_Prices[1] = 300;
        Info.m_Prices[2] = 2000;
        Info.m_Prices[3] = 4000;
        m_EquipLevelInfoMap.Add(Info.m_type, Info);

        /********************面具台**********************/
   
        Info = new EquipLevelInfo();
        Info.m_type = EquipType.Equip_SelectMask;
        Info.m_EffectHeart = true;
        Info.m_HeartSpeed[2] = -0.15f;
        Info.m_HeartSpeed[3] = -0.3f;

        Info.m_LevelName = new Vector4(743, 0, 217, 40);
        Info.m_LevelDetail = new Vector4(0, 240, 333, 95);
        Info.m_bDetailToBuy = true;
        Info.m_DetailToBuyVec = new Vector4(697, 344, 327, 128);

        Info.m_Prices[1] = 300;
        // SelectMask, SelectCloth and SelectJewel use the scale 300, 1500, 3000. WaitChair,
        // WashFace and WashHair use 300, 2000, 4000.
        Info.m_Prices[2] = 1500;
        Info.m_Prices[3] = 3000;
        m_EquipLevelInfoMap.Add(Info.m_type, Info);

        /********************漫画衣橱**********************/
    
        Info = new EquipLevelInfo();
        Info.m_type = EquipType.Equip_WashHair;

        Info.m_EffectHeart = true;
        Info.m_HeartSpeed[2] = -0.15f;
        Info.m_HeartSpeed[3] = -0.3f;

        Info.m_LevelName = new Vector4(0, 40, 248, 40);
        Info.m_LevelDetail = new Vector4(0, 240, 333, 95);
        Info.m_bDetailToBuy = true;
        Info.m_DetailToBuyVec = new Vector4(337, 765, 360, 129);

        Info.m_Prices[1] = 300;
        Info.m_Prices[2] = 2000;
        Info.m_Prices[3] = 4000;
        m_EquipLevelInfoMap.Add(Info.m_type, Info);

        /********************衣橱**********************/
        Info = new EquipLevelInfo();
        Info.m_type = EquipType.Equip_SelectCloth;

        Info.m_EffectHeart = true;
        Info.m_HeartSpeed[2] = -0.15f;
        Info.m_HeartSpeed[3] = -0.3f;

        Info.m_LevelName = new Vector4(248, 40, 257, 40);
        Info.m_LevelDetail = new Vector4(0, 240, 333, 95);
        Info.m_bDetailToBuy = true;
        Info.m_DetailToBuyVec = new Vector4(1, 890, 366, 134);

        Info.m_Prices[1] = 300;
        Info.m_Prices[2] = 1500;
        Info.m_Prices[3] = 3000;
        m_EquipLevelInfoMap.Add(Info.m_type, Info);

        /********************饰品柜**********************/   
    
        Info = new EquipLevelInfo();
        Info.m_type = EquipType.Equip_SelectJewel;

        Info.m_EffectHeart = true;
        Info.m_HeartSpeed[2] = -0.15f;
        Info.m_HeartSpeed[3] = -0.3f;

        Info.m_LevelName = new Vector4(505, 40, 215, 40);
        Info.m_LevelDetail = new Vector4(0, 240, 333, 95);
        Info.m_bDetailToBuy = true;
        Info.m_DetailToBuyVec = new Vector4(367, 894, 329, 130);

        Info.m_Prices[1] = 300;
        Info.m_Prices[2] = 1500;
        Info.m_Prices[3] = 3000;
        m_EquipLevelInfoMap.Add(Info.m_type, Info);

        /********************唱片1号机**********************/
        Info = new EquipLevelInfo();
        Info.m_type = EquipType.Equip_Disk1;
        // Each disk type uses the SINGLE name and detail types with one price at index 1: 1500,
        // 1500, 2000 and 2500 for Disk1 to Disk4.
        Info.m_NameType = EquipNameType.SINGLE;
        Info.m_LevelName = new Vector4(317, 80, 233, 40);

        Info.m_InfoType = EquipDetailInfoType.SINGLE;
        Info.m_LevelDetail = new Vector4(337, 675, 359, 90);

        Info.m_Prices[1] = 1500;
        m_EquipLevelInfoMap.Add(Info.m_type, Info);

        /********************唱片2号机**********************/
        Info = new EquipLevelInfo();
        Info.m_type = EquipType.Equip_Disk2;
        Info.m_NameType = EquipNameType.SINGLE;
        Info.m_LevelName = new Vector4(550, 80, 170, 40);

        Info.m_InfoType = EquipDetailInfoType.SINGLE;
        Info.m_LevelDetail = new Vector4(333, 442, 364, 105);

        Info.m_Prices[1] = 1500;
        m_EquipLevelInfoMap.Add(Info.m_type, Info);

        /********************唱片3号机**********************/
        Info = new EquipLevelInfo();
        Info.m_type = EquipType.Equip_Disk3;
        Info.m_NameType = EquipNameType.SINGLE;
        Info.m_LevelName = new Vector4(720, 80, 203, 40);

        Info.m_InfoType = EquipDetailInfoType.SINGLE;
        Info.m_LevelDetail = new Vector4(0, 763, 337, 119);

        Info.m_Prices[1] = 2000;
        m_EquipLevelInfoMap.Add(Info.m_type, Info);

        /********************唱片4号机**********************/
        Info = new EquipLevelInfo();
        Info.m_type = EquipType.Equip_Disk4;
        Info.m_NameType = EquipNameType.SINGLE;
        Info.m_LevelName = new Vector4(0, 120, 161, 40);

        Info.m_InfoType = EquipDetailInfoType.SINGLE;
        Info.m_LevelDetail = new Vector4(0, 699, 333, 64);

        Info.m_Prices[1] = 2500;
        m_EquipLevelInfoMap.Add(Info.m_type, Info);

        /********************杂志机**********************/
        Info = new EquipLevelInfo();
        // Equip_Magazine serves all four magazines and MagazineControl. Its four prices run from
        // 200 to 500 in steps of 100 at indices 1 to 4.
        Info.m_type = EquipType.Equip_Magazine;
        Info.m_NameType = EquipNameType.SINGLE;
        Info.m_LevelName = new Vector4(187, 80, 130, 40);

        Info.m_InfoType = EquipDetailInfoType.SINGLE;
        Info.m_LevelDetail = new Vector4(0, 542, 332, 95);

        Info.m_Prices[1] = 200;
        Info.m_Prices[2] = 300;
        Info.m_Prices[3] = 400;
        Info.m_Prices[4] = 500;
        m_EquipLevelInfoMap.Add(Info.m_type, Info);

        /********************咖啡机**********************/
        Info = new EquipLevelInfo();
        Info.m_type = EquipType.Equip_Coffee;
        Info.m_NameType = EquipNameType.SINGLE;
        Info.m_LevelName = new Vector4(0, 80, 187, 40);

        Info.m_LevelDetail = new Vector4(407, 200, 411, 104);
        // The two LEVEL_DIFF types, Coffee and SellBar, fill m_LevelDetailModify at indices 2 to 4
        // in addition to the base m_LevelDetail. Both use the base value (407, 200, 411, 104).
        Info.m_InfoType = EquipDetailInfoType.LEVEL_DIFF;
        Info.m_LevelDetailModify[2] = new Vector4(333, 240, 364, 66);

        Info.m_LevelDetailModify[3] = new Vector4(337, 306, 363, 68);
        Info.m_LevelDetailModify[4] = new Vector4(333, 374, 363, 68);

        // Coffee prices follow the same 300, 2000, 4000 scale as the chair, shared by Coffee1 to
        // Coffee3 and CoffeeControl.
        Info.m_Prices[1] = 300;
        Info.m_Prices[2] = 2000;
        Info.m_Prices[3] = 4000;
        m_EquipLevelInfoMap.Add(Info.m_type, Info);

        /********************招财猫**********************/
        Info = new EquipLevelInfo();
        // MoneyCat has a single price of 2000 at index 1.
        Info.m_type = EquipType.Equip_MoneyCat;
        Info.m_NameType = EquipNameType.SINGLE;
        Info.m_LevelName = new Vector4(371, 200, 159, 40);

        Info.m_InfoType = EquipDetailInfoType.SINGLE;
        Info.m_LevelDetail = new Vector4(0, 635, 290, 59);

        Info.m_Prices[1] = 2000;
        m_EquipLevelInfoMap.Add(Info.m_type, Info);

        /*****************************玩具柜**********************/
        Info = new EquipLevelInfo();
        Info.m_type = EquipType.Equip_SellBar;
        Info.m_NameType = EquipNameType.SINGLE;
        Info.m_LevelName = new Vector4(161, 120, 266, 40);

        Info.m_LevelDetail = new Vector4(407, 200, 411, 104);
        Info.m_InfoType = EquipDetailInfoType.LEVEL_DIFF;
        Info.m_LevelDetailModify[2] = new Vector4(697, 659, 327, 90);
        Info.m_LevelDetailModify[3] = new Vector4(697, 749, 327, 90);
        Info.m_LevelDetailModify[4] = new Vector4(697, 837, 327, 89);

        // SellBar prices are 1000 × index for indices 1 to 4, one per level of ToyCabinet's
        // m_MaxLevel of 4.
        Info.m_Prices[1] = 1000;
        Info.m_Prices[2] = 2000;
        Info.m_Prices[3] = 3000;
        Info.m_Prices[4] = 4000;

        m_EquipLevelInfoMap.Add(Info.m_type, Info);
    }
}
