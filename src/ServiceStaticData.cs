/*
 * Holds fixed per-service presentation and pricing data, plus the service lists that other code
 * draws from. ServiceInfo is a record whose constructor supplies defaults, and each entry built in
 * InitServiceInfo overrides only some of them. ServiceStaticData is a lazily created singleton:
 * its private constructor fills a map from ServiceType to ServiceInfo with 11 entries, then builds
 * three lists: a two-item must list, a seven-item random list and a nine-item full list. The must
 * and random lists together hold the same nine types as the full list, while the pay and buy-item
 * types exist only in the map.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 服务信息
/// </summary>
public class ServiceInfo
{
    // 服务类型
    public ServiceType m_Type;
    // 正常化妆动作
    public Vector2 uvOffset;
    /// <summary>
    /// Every entry sets uvCoord to 64 × 64; nothing in this class reads these UV fields.
    /// </summary>
    public Vector2 uvCoord;
    // 工具时的状态
    public Vector2 equipUVOffset;
    /// <summary>
    /// Every entry sets equipUVCoord to 56 × 65, and several services share one equipUVOffset
    /// (ColorFace, ColorEye and SelectMask all use 224, 0).
    /// </summary>
    public Vector2 equipUVCoord;
    // 化妆一半的时候像
    public Vector2 madUVOffset;
    /// <summary>
    /// madUVCoord is 78 × 80 in every entry except BuyItem, which repeats its 64 × 64 normal
    /// rectangle.
    /// </summary>
    public Vector2 madUVCoord;
    /// <summary>
    /// madEquipUVCoord is 78 × 80 in every entry except PayMoney and BuyItem, whose mad equip
    /// offset and size repeat their equip ones.
    /// </summary>
    public Vector2 madEquipUVOffset;
    public Vector2 madEquipUVCoord;

    // 收费标准（所给等级）
    public int m_iGivenLevel;
    // 动作名
    public string OpAnimName;
    // 声效名
    public string SoundName;
    // 服务权值
    public int m_iServeRate;
    // 队列服务ID
    public int m_SequenceID;
    // 效果ID
    public int m_EffectID;
    // 效果图缩放
    public Vector2 m_EffectScole;
    /// <summary>
    /// InitServiceInfo sets these field by field (m_EffectScole.x = ...). That only compiles
    /// because they are fields; turning them into properties would break those lines.
    /// </summary>
    public Vector2 m_EffectOffset;
    // 构造
    public ServiceInfo()
    {
        // Defaults that every entry keeps unless InitServiceInfo overrides them: given level 1,
        // rate 30, no sequence (-1), effect 1, unit scale, zero offset and no sound.
        m_iGivenLevel = 1;
        // 默认权值
        m_iServeRate = 30;
        // -1 is left only on PayMoney and BuyItem; the nine other services get sequence IDs 1 to
        // 9.
        m_SequenceID = -1;
        // Only SelectCloth and PayMoney switch to effect 2.
        m_EffectID = 1;
        m_EffectScole = new Vector2(1.0f, 1.0f);
        m_EffectOffset = new Vector2(0.0f, 0.0f);
        // Entries that never set SoundName keep Common.NOSTRING. Four services set a sound:
        // WashFace, WashHair, SelectHat and Perfume.
        SoundName = Common.NOSTRING;
    }
};

/// <summary>
/// 服务静态数据
/// </summary>
public class ServiceStaticData
{
    // 单例
    private ServiceStaticData()
    {
        // The map is created first because InitServiceInfo adds to it. The list builders do not
        // touch the map, so their order among themselves does not matter.
        m_ServiceInfoMap = new Dictionary<ServiceType, ServiceInfo>();
        InitServiceInfo();
        InitServiceMustList();
        InitServiceRandomList();
        InitServiceAllList();
    }

    /// <summary>
    /// Public and writable: resetting it to null makes the next GetSingleton call rebuild the map
    /// and all three lists.
    /// </summary>
    public static ServiceStaticData m_pInstance = null;
    // 获取单例
    public static ServiceStaticData GetSingleton()
    {
        if (m_pInstance == null)
        {
            m_pInstance = new ServiceStaticData();
        }

        return m_pInstance;
    }

    /// <summary>
    /// Returns the shared ServiceInfo stored in the map, so changes a caller makes to it are seen
    /// by every later lookup. Only the 11 types added in InitServiceInfo are found; any other
    /// ServiceType value returns null.
    /// </summary>
    public ServiceInfo GetServiceInfo(ServiceType stype)
    {
        if (!m_ServiceInfoMap.ContainsKey(stype))
        {
            return null;
        }

        return m_ServiceInfoMap[stype];
    }

    /// <summary>
    /// Returns the list object itself rather than a copy, so adding to or removing from it changes
    /// what every later caller gets. The same holds for the random and full lists below.
    /// </summary>
    public List<ServiceType> GetServiceMustList()
    {
        return m_ServiceMust;
    }

    public List<ServiceType> GetServiceRandomList()
    {
        return m_ServiceRandom;
    }

    public List<ServiceType> GetServiceAllList()
    {
        return m_ServiceAll;
    }

    void InitServiceMustList()
    {
        // Two entries, in this order: mask, then hat.
        m_ServiceMust = new List<ServiceType>();
        // 服务流程 面膜，帽子
        m_ServiceMust.Add(ServiceType.Service_SelectMask);
        m_ServiceMust.Add(ServiceType.Service_SelectHat);
    }

    void InitServiceRandomList()
    {
        // Seven entries, none of them in the must list; together with it they make up the nine
        // types in the full list.
        m_ServiceRandom = new List<ServiceType>();

        m_ServiceRandom.Add(ServiceType.Service_WashFace);
        m_ServiceRandom.Add(ServiceType.Service_ColorEye);
        m_ServiceRandom.Add(ServiceType.Service_ColorFace);
        m_ServiceRandom.Add(ServiceType.Service_WashHair);
        m_ServiceRandom.Add(ServiceType.Service_Perfume);
        m_ServiceRandom.Add(ServiceType.Service_SelectJewels);
        m_ServiceRandom.Add(ServiceType.Service_SelectCloth);
    }

    void InitServiceAllList()
    {
        // The nine services, in the order given by the comment below; neither PayMoney nor BuyItem
        // is included.
        m_ServiceAll = new List<ServiceType>();

        // 面膜，帽子，上衣，洗脸，美妆，美发，香水，首饰
        m_ServiceAll.Add(ServiceType.Service_SelectMask);
        m_ServiceAll.Add(ServiceType.Service_SelectHat);
        m_ServiceAll.Add(ServiceType.Service_SelectCloth);
        m_ServiceAll.Add(ServiceType.Service_WashFace);
        m_ServiceAll.Add(ServiceType.Service_ColorEye);
        m_ServiceAll.Add(ServiceType.Service_ColorFace);
        m_ServiceAll.Add(ServiceType.Service_WashHair);
        m_ServiceAll.Add(ServiceType.Service_Perfume);
        m_ServiceAll.Add(ServiceType.Service_SelectJewels);
    }

    /// <summary>
    /// Adds 11 entries, one per ServiceType used here. Each starts from the constructor defaults,
    /// so any field a block skips keeps its default. Add throws ArgumentException on a repeated
    /// ServiceType, which would make GetSingleton throw before m_pInstance is set.
    /// </summary>
    void InitServiceInfo()
    {
        // 洗脸服务
        ServiceInfo ski1 = new ServiceInfo();
        ski1.m_Type = ServiceType.Service_WashFace;
        ski1.uvOffset = new Vector2(712.0f, 0.0f);
        ski1.uvCoord = new Vector2(64.0f, 64.0f);
        ski1.equipUVOffset = new Vector2(280.0f, 0.0f);
        ski1.equipUVCoord = new Vector2(56.0f, 65.0f);
        ski1.madUVOffset = new Vector2(490.0f, 65.0f);
        ski1.madUVCoord = new Vector2(78.0f, 80.0f);
        ski1.madEquipUVOffset = new Vector2(546.0f, 145.0f);
        ski1.madEquipUVCoord = new Vector2(78.0f, 80.0f);

        ski1.m_SequenceID = 1;
        ski1.OpAnimName = "Action_Wash";
        ski1.SoundName = "WashFace";
        // Changes components of the default vectors in place; m_EffectScole and m_EffectOffset are
        // struct fields, so this edits this entry's own values.
        ski1.m_EffectScole.x = 1.0f;
        ski1.m_EffectScole.y = 1.38f;
        ski1.m_EffectOffset.x = 1.0f;
        ski1.m_EffectOffset.y = 30.0f;
        m_ServiceInfoMap.Add(ServiceType.Service_WashFace, ski1);

        // 美颜服务
        ServiceInfo ski2 = new ServiceInfo();
        ski2.m_Type = ServiceType.Service_ColorFace;
        ski2.uvOffset = new Vector2(128.0f, 65.0f);
        ski2.uvCoord = new Vector2(64.0f, 64.0f);
        ski2.equipUVOffset = new Vector2(224.0f, 0.0f);
        ski2.equipUVCoord = new Vector2(56.0f, 65.0f);
        ski2.madUVOffset = new Vector2(156.0f, 145.0f);
        ski2.madUVCoord = new Vector2(78.0f, 80.0f);
        ski2.madEquipUVOffset = new Vector2(312.0f, 145.0f);
        ski2.madEquipUVCoord = new Vector2(78.0f, 80.0f);

        ski2.m_SequenceID = 2;
        ski2.OpAnimName = "Action_ChangeSkin";
        // m_iGivenLevel is overridden for six services (ColorFace 11, ColorEye 21, WashHair 16,
        // SelectHat 5, Perfume 24, SelectJewels 31); WashFace, SelectMask, SelectCloth, PayMoney
        // and BuyItem keep 1.
        ski2.m_iGivenLevel = 11;
        ski2.m_EffectScole.x = 1.13f;
        ski2.m_EffectScole.y = 1.20f;
        ski2.m_EffectOffset.x = 1.0f;
        ski2.m_EffectOffset.y = 20.0f;
        m_ServiceInfoMap.Add(ServiceType.Service_ColorFace, ski2);

        // 美瞳服务
        ServiceInfo ski3 = new ServiceInfo();
        ski3.m_Type = ServiceType.Service_ColorEye;
        ski3.uvOffset = new Vector2(192.0f, 65.0f);
        ski3.uvCoord = new Vector2(64.0f, 64.0f);
        ski3.equipUVOffset = new Vector2(224.0f, 0.0f);
        ski3.equipUVCoord = new Vector2(56.0f, 65.0f);
        ski3.madUVOffset = new Vector2(468.0f, 145.0f);
        ski3.madUVCoord = new Vector2(78.0f, 80.0f);
        ski3.madEquipUVOffset = new Vector2(312.0f, 145.0f);
        ski3.madEquipUVCoord = new Vector2(78.0f, 80.0f);

        ski3.m_SequenceID = 3;
        ski3.OpAnimName = "Action_ChangeEye";
        ski3.m_iGivenLevel = 21;
        ski3.m_EffectScole.x = 1.04f;
        ski3.m_EffectScole.y = 1.09f;
        ski3.m_EffectOffset.x = 1.0f;
        ski3.m_EffectOffset.y = 20.0f;
        m_ServiceInfoMap.Add(ServiceType.Service_ColorEye, ski3);

        // 敷面膜 去面膜
        ServiceInfo ski4 = new ServiceInfo();
        ski4.m_Type = ServiceType.Service_SelectMask;
        ski4.uvOffset = new Vector2(64.0f, 65.0f);
        ski4.uvCoord = new Vector2(64.0f, 64.0f);
        ski4.equipUVOffset = new Vector2(224.0f, 0.0f);
        ski4.equipUVCoord = new Vector2(56.0f, 65.0f);
        ski4.madUVOffset = new Vector2(78.0f, 145.0f);
        ski4.madUVCoord = new Vector2(78.0f, 80.0f);
        ski4.madEquipUVOffset = new Vector2(312.0f, 145.0f);
        ski4.madEquipUVCoord = new Vector2(78.0f, 80.0f);

        ski4.m_SequenceID = 4;
        ski4.OpAnimName = "Action_ChangeMask";
        // m_iServeRate is raised only for SelectMask (70), SelectHat (60) and SelectCloth (60);
        // every other entry keeps the default 30.
        ski4.m_iServeRate = 70;
        ski4.m_EffectScole.x = 1.0f;
        ski4.m_EffectScole.y = 0.96f;
        ski4.m_EffectOffset.x = -3.0f;
        ski4.m_EffectOffset.y = 20.0f;
        m_ServiceInfoMap.Add(ServiceType.Service_SelectMask, ski4);

        // 洗发护发
        ServiceInfo ski5 = new ServiceInfo();
        ski5.m_Type = ServiceType.Service_WashHair;
        ski5.uvOffset = new Vector2(840.0f, 0.0f);
        ski5.uvCoord = new Vector2(64.0f, 64.0f);
        ski5.equipUVOffset = new Vector2(168.0f, 0.0f);
        ski5.equipUVCoord = new Vector2(56.0f, 65.0f);
        ski5.madUVOffset = new Vector2(802.0f, 65.0f);
        ski5.madUVCoord = new Vector2(78.0f, 80.0f);
        ski5.madEquipUVOffset = new Vector2(234.0f, 145.0f);
        ski5.madEquipUVCoord = new Vector2(78.0f, 80.0f);

        ski5.m_SequenceID = 5;
        ski5.OpAnimName = "Action_Conditioner";
        ski5.SoundName = "HairMake";
        ski5.m_iGivenLevel = 16;
        ski5.m_EffectScole.x = 0.89f;
        ski5.m_EffectScole.y = 0.94f;
        // No m_EffectOffset assignment, so WashHair keeps the (0, 0) default; Perfume and
        // SelectJewels do the same.
        m_ServiceInfoMap.Add(ServiceType.Service_WashHair, ski5);

        // 换帽子
        ServiceInfo ski6 = new ServiceInfo();
        ski6.m_Type = ServiceType.Service_SelectHat;
        ski6.uvOffset = new Vector2(648.0f, 0.0f);
        ski6.uvCoord = new Vector2(64.0f, 64.0f);
        ski6.equipUVOffset = new Vector2(168.0f, 0.0f);
        ski6.equipUVCoord = new Vector2(56.0f, 65.0f);
        ski6.madUVOffset = new Vector2(412.0f, 65.0f);
        ski6.madUVCoord = new Vector2(78.0f, 80.0f);
        ski6.madEquipUVOffset = new Vector2(234.0f, 145.0f);
        ski6.madEquipUVCoord = new Vector2(78.0f, 80.0f);

        ski6.m_SequenceID = 6;
        ski6.OpAnimName = "Action_ChangeHairStyle";
        ski6.SoundName = "HairStyle";
        ski6.m_iGivenLevel = 5;
        ski6.m_iServeRate = 60;
        ski6.m_EffectScole.x = 1.02f;
        ski6.m_EffectScole.y = 1.10f;
        ski6.m_EffectOffset.x = 30f;
        ski6.m_EffectOffset.y = 0.0f;
        m_ServiceInfoMap.Add(ServiceType.Service_SelectHat, ski6);

        // 换衣服
        ServiceInfo ski7 = new ServiceInfo();
        ski7.m_Type = ServiceType.Service_SelectCloth;
        ski7.uvOffset = new Vector2(776.0f, 0.0f);
        ski7.uvCoord = new Vector2(64.0f, 64.0f);
        ski7.equipUVOffset = new Vector2(112.0f, 0.0f);
        ski7.equipUVCoord = new Vector2(56.0f, 65.0f);
        ski7.madUVOffset = new Vector2(880.0f, 65.0f);
        ski7.madUVCoord = new Vector2(78.0f, 80.0f);
        ski7.madEquipUVOffset = new Vector2(646.0f, 65.0f);
        ski7.madEquipUVCoord = new Vector2(78.0f, 80.0f);

        ski7.m_SequenceID = 7;
        ski7.OpAnimName = "Action_ChangeCloth";
        ski7.m_iServeRate = 60;
        ski7.m_EffectScole.x = 1.66f;
        ski7.m_EffectScole.y = 2.27f;
        ski7.m_EffectOffset.x = 0.0f;
        ski7.m_EffectOffset.y = -30.0f;
        ski7.m_EffectID = 2;
        m_ServiceInfoMap.Add(ServiceType.Service_SelectCloth, ski7);

        // 喷香水
        ServiceInfo ski8 = new ServiceInfo();
        ski8.m_Type = ServiceType.Service_Perfume;
        ski8.uvOffset = new Vector2(0.0f, 65.0f);
        ski8.uvCoord = new Vector2(64.0f, 64.0f);
        ski8.equipUVOffset = new Vector2(112.0f, 0.0f);
        ski8.equipUVCoord = new Vector2(56.0f, 65.0f);
        ski8.madUVOffset = new Vector2(390.0f, 145.0f);
        ski8.madUVCoord = new Vector2(78.0f, 80.0f);
        ski8.madEquipUVOffset = new Vector2(646.0f, 65.0f);
        ski8.madEquipUVCoord = new Vector2(78.0f, 80.0f);

        ski8.m_SequenceID = 8;
        ski8.OpAnimName = "Action_Perfume";
        ski8.SoundName = "ClothPerfume";
        ski8.m_iGivenLevel = 24;
        ski8.m_EffectScole.x = 1.05f;
        ski8.m_EffectScole.y = 0.89f;
        m_ServiceInfoMap.Add(ServiceType.Service_Perfume, ski8);

        // 换项链耳环
        ServiceInfo ski9 = new ServiceInfo();
        ski9.m_Type = ServiceType.Service_SelectJewels;
        ski9.uvOffset = new Vector2(904.0f, 0.0f);
        ski9.uvCoord = new Vector2(64.0f, 64.0f);
        ski9.equipUVOffset = new Vector2(336.0f, 0.0f);
        ski9.equipUVCoord = new Vector2(56.0f, 65.0f);
        ski9.madUVOffset = new Vector2(0.0f, 145.0f);
        ski9.madUVCoord = new Vector2(78.0f, 80.0f);
        ski9.madEquipUVOffset = new Vector2(724.0f, 65.0f);
        ski9.madEquipUVCoord = new Vector2(78.0f, 80.0f);

        ski9.m_SequenceID = 9;
        ski9.OpAnimName = "Action_ChangeJewelry";
        ski9.m_iGivenLevel = 31;
        ski9.m_EffectScole.x = 0.99f;
        ski9.m_EffectScole.y = 1.47f;
        m_ServiceInfoMap.Add(ServiceType.Service_SelectJewels, ski9);

        // 收银结账顾客
        ServiceInfo ski10 = new ServiceInfo();
        // PayMoney sets no m_SequenceID, so it keeps -1, and it appears in none of the three
        // service lists.
        ski10.m_Type = ServiceType.Service_PayMoney;
        ski10.uvOffset = new Vector2(392.0f, 0.0f);
        ski10.uvCoord = new Vector2(64.0f, 64.0f);
        ski10.equipUVOffset = new Vector2(56.0f, 0.0f);
        ski10.equipUVCoord = new Vector2(56.0f, 65.0f);
        ski10.madUVOffset = new Vector2(568.0f, 65.0f);
        ski10.madUVCoord = new Vector2(78.0f, 80.0f);
        ski10.madEquipUVOffset = new Vector2(56.0f, 0.0f);
        ski10.madEquipUVCoord = new Vector2(56.0f, 65.0f);

        ski10.OpAnimName = "Action_CashRegister";
        ski10.m_EffectScole.x = 2.01f;
        ski10.m_EffectScole.y = 2.28f;
        ski10.m_EffectOffset.x = 0.0f;
        ski10.m_EffectOffset.y = 30.0f;
        ski10.m_EffectID = 2;
        m_ServiceInfoMap.Add(ServiceType.Service_PayMoney, ski10);

        // 买道具
        ServiceInfo ski11 = new ServiceInfo();
        // BuyItem also keeps m_SequenceID -1 and all effect defaults.
        ski11.m_Type = ServiceType.Service_BuyItem;
        ski11.uvOffset = new Vector2(520.0f, 0.0f);
        ski11.uvCoord = new Vector2(64.0f, 64.0f);
        ski11.equipUVOffset = new Vector2(0.0f, 0.0f);
        ski11.equipUVCoord = new Vector2(56.0f, 65.0f);
        ski11.madUVOffset = new Vector2(520.0f, 0.0f);
        ski11.madUVCoord = new Vector2(64.0f, 64.0f);
        ski11.madEquipUVOffset = new Vector2(0.0f, 0.0f);
        ski11.madEquipUVCoord = new Vector2(56.0f, 65.0f);

        // Sets OpAnimName explicitly to Common.NOSTRING. The other entries give an action name,
        // and an entry that skipped this line would have null, because the constructor leaves
        // OpAnimName unset.
        ski11.OpAnimName = Common.NOSTRING;
        m_ServiceInfoMap.Add(ServiceType.Service_BuyItem, ski11);
    }

    // 服务信息映射
    private Dictionary<ServiceType, ServiceInfo> m_ServiceInfoMap;
    /// <summary>
    /// Built once by the constructor; the getters hand out these same objects.
    /// </summary>
    private List<ServiceType> m_ServiceMust;
    private List<ServiceType> m_ServiceRandom;
    private List<ServiceType> m_ServiceAll;
}
