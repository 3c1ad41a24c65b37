/*
 * Builds a fixed table of 40 level tuning records in code and serves them by level ID.
 * LevelLogicInfo is a plain record whose only default is its random type. LevelStaticData is a
 * lazily created singleton: its private constructor creates the dictionary and then fills it
 * through InitLevelInfo, so every lookup sees the full table. Callers go through GetSingleton and
 * then GetLevelLogicInfo, which returns the stored record itself, or null for an ID that was never
 * added. Nothing is read from files, so changing a level means editing the assignments in
 * InitLevelInfo.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 关卡打分标准
/// </summary>
public class LevelLogicInfo
{
    // level id
    public int m_ID;
    // 目标关卡分数
    public int m_TargetScore;
    // 最高分数
    public int m_ExpertScore;
    // 合格时间
    public float m_Time;
    // 顾客数
    public int m_CustomerNum;
    // 每位顾客服务员配备数
    public int m_ServerNumPreCustomer;
    // 服务随机种类
    public ServiceRandomType m_RandomType;
    /// <summary>
    /// Only m_RandomType gets a non-zero default here; all other fields start at zero, so a record
    /// that skips an assignment in InitLevelInfo keeps 0 or 0f for it.
    /// </summary>
    public LevelLogicInfo()
    {
        // Entries in InitLevelInfo that never assign m_RandomType keep RANDOM_CASUAL. In the table
        // that means levels 16 to 20 and 23 to 40, while levels 1 to 15, 21 and 22 switch to
        // RANDOM_ALL.
        m_RandomType = ServiceRandomType.RANDOM_CASUAL;
    }
}

/// <summary>
/// 关卡打分静态数据
/// </summary>
public class LevelStaticData
{
    /// <summary>
    /// Private so GetSingleton is the only way to get an instance; building one fills the whole
    /// table at once.
    /// </summary>
    private LevelStaticData()
    {
        // The dictionary must exist before InitLevelInfo runs, since every entry is added to it.
        m_LevelLogicMap = new Dictionary<int, LevelLogicInfo>();
        // Runs inside the constructor, so m_pInstance is assigned only after all 40 entries are in
        // place.
        InitLevelInfo();
    }

    /// <summary>
    /// Public and writable: setting it back to null makes the next GetSingleton call build a fresh
    /// instance and run InitLevelInfo again.
    /// </summary>
    public static LevelStaticData m_pInstance = null;
    // 获取单例
    public static LevelStaticData GetSingleton()
    {
        // Created on the first request rather than at load time, so the table is not built until
        // some code asks for a level.
        if (m_pInstance == null)
        {
            m_pInstance = new LevelStaticData();
        }

        return m_pInstance;
    }

    /// <summary>
    /// Returns the shared record stored in the map, not a copy, so a caller that changes its fields
    /// changes them for every later lookup of that level. IDs outside 1 to 40, including 0 and
    /// negatives, give null, so callers must check the result before reading fields.
    /// </summary>
    public LevelLogicInfo GetLevelLogicInfo(int levelID)
    {
        // ContainsKey guards the indexer, which would otherwise throw KeyNotFoundException for a
        // missing ID.
        if (!m_LevelLogicMap.ContainsKey(levelID))
        {
            return null;
        }

        return m_LevelLogicMap[levelID];
    }

    /// <summary>
    /// Adds one record per level, with IDs 1 to 40. Every entry keeps m_TargetScore at 60% of
    /// m_ExpertScore, for example level 1: 400 × 0.6 = 240 and level 30: 4150 × 0.6 = 2490. Many
    /// entries also have m_ExpertScore = 50 × m_CustomerNum × m_ServerNumPreCustomer (level 6: 50 ×
    /// 7 × 3 = 1050). Levels 10 and 30 do not follow this (level 10: 50 × 12 × 3 = 1800, stored
    /// 1900), so nothing here derives the values and each must be edited by hand.
    /// </summary>
    void InitLevelInfo()
    {
        // Each block builds a new object; reusing one instance for two keys would make both IDs
        // point at the same record.
        LevelLogicInfo levellogic1 = new LevelLogicInfo();
        levellogic1.m_ID = 1;
        levellogic1.m_TargetScore = 240;
        levellogic1.m_ExpertScore = 400;
        levellogic1.m_Time = 56;
        levellogic1.m_CustomerNum = 4;
        levellogic1.m_ServerNumPreCustomer = 2;
        levellogic1.m_RandomType = ServiceRandomType.RANDOM_ALL;
        // The key is written separately from m_ID. Keep them equal, because lookups go by key
        // while the record reports m_ID. Dictionary.Add throws ArgumentException on a key already
        // present, so a duplicated ID makes GetSingleton throw and leaves m_pInstance null.
        m_LevelLogicMap.Add(1, levellogic1);

        LevelLogicInfo levellogic2 = new LevelLogicInfo();
        levellogic2.m_ID = 2;
        levellogic2.m_TargetScore = 300;
        levellogic2.m_ExpertScore = 500;
        levellogic2.m_Time = 60;
        levellogic2.m_CustomerNum = 5;
        levellogic2.m_ServerNumPreCustomer = 2;
        levellogic2.m_RandomType = ServiceRandomType.RANDOM_ALL;
        m_LevelLogicMap.Add(2, levellogic2);

        LevelLogicInfo levellogic3 = new LevelLogicInfo();
        levellogic3.m_ID = 3;
        levellogic3.m_TargetScore = 360;
        levellogic3.m_ExpertScore = 600;
        levellogic3.m_Time = 64;
        levellogic3.m_CustomerNum = 6;
        levellogic3.m_ServerNumPreCustomer = 2;
        levellogic3.m_RandomType = ServiceRandomType.RANDOM_ALL;
        m_LevelLogicMap.Add(3, levellogic3);

        LevelLogicInfo levellogic4 = new LevelLogicInfo();
        levellogic4.m_ID = 4;
        levellogic4.m_TargetScore = 420;
        levellogic4.m_ExpertScore = 700;
        levellogic4.m_Time = 68;
        levellogic4.m_CustomerNum = 7;
        levellogic4.m_ServerNumPreCustomer = 2;
        levellogic4.m_RandomType = ServiceRandomType.RANDOM_ALL;
        m_LevelLogicMap.Add(4, levellogic4);

        LevelLogicInfo levellogic5 = new LevelLogicInfo();
        levellogic5.m_ID = 5;
        levellogic5.m_TargetScore = 480;
        levellogic5.m_ExpertScore = 800;
        levellogic5.m_Time = 72;
        levellogic5.m_CustomerNum = 8;
        levellogic5.m_ServerNumPreCustomer = 2;
        levellogic5.m_RandomType = ServiceRandomType.RANDOM_ALL;
        m_LevelLogicMap.Add(5, levellogic5);

        LevelLogicInfo levellogic6 = new LevelLogicInfo();
        levellogic6.m_ID = 6;
        levellogic6.m_TargetScore = 630;
        levellogic6.m_ExpertScore = 1050;
        levellogic6.m_Time = 82;
        levellogic6.m_CustomerNum = 7;
        // m_ServerNumPreCustomer rises in steps through the table: 2 for levels 1 to 5, 3 for 6 to
        // 15 and 4 for 16 to 20, and the later blocks reach 5 and 6.
        levellogic6.m_ServerNumPreCustomer = 3;
        levellogic6.m_RandomType = ServiceRandomType.RANDOM_ALL;
        m_LevelLogicMap.Add(6, levellogic6);

        LevelLogicInfo levellogic7 = new LevelLogicInfo();
        levellogic7.m_ID = 7;
        levellogic7.m_TargetScore = 720;
        levellogic7.m_ExpertScore = 1200;
        levellogic7.m_Time = 88;
        levellogic7.m_CustomerNum = 8;
        levellogic7.m_ServerNumPreCustomer = 3;
        levellogic7.m_RandomType = ServiceRandomType.RANDOM_ALL;
        m_LevelLogicMap.Add(7, levellogic7);

        LevelLogicInfo levellogic8 = new LevelLogicInfo();
        levellogic8.m_ID = 8;
        levellogic8.m_TargetScore = 810;
        levellogic8.m_ExpertScore = 1350;
        levellogic8.m_Time = 94;
        levellogic8.m_CustomerNum = 9;
        levellogic8.m_ServerNumPreCustomer = 3;
        levellogic8.m_RandomType = ServiceRandomType.RANDOM_ALL;
        m_LevelLogicMap.Add(8, levellogic8);

        LevelLogicInfo levellogic9 = new LevelLogicInfo();
        levellogic9.m_ID = 9;
        levellogic9.m_TargetScore = 900;
        levellogic9.m_ExpertScore = 1500;
        levellogic9.m_Time = 100;
        levellogic9.m_CustomerNum = 10;
        levellogic9.m_ServerNumPreCustomer = 3;
        levellogic9.m_RandomType = ServiceRandomType.RANDOM_ALL;
        m_LevelLogicMap.Add(9, levellogic9);

        LevelLogicInfo levellogic10 = new LevelLogicInfo();
        levellogic10.m_ID = 10;
        levellogic10.m_TargetScore = 1140;
        levellogic10.m_ExpertScore = 1900;
        levellogic10.m_Time = 100;
        levellogic10.m_CustomerNum = 12;
        levellogic10.m_ServerNumPreCustomer = 3;
        levellogic10.m_RandomType = ServiceRandomType.RANDOM_ALL;
        m_LevelLogicMap.Add(10, levellogic10);

        LevelLogicInfo levellogic11 = new LevelLogicInfo();
        levellogic11.m_ID = 11;
        levellogic11.m_TargetScore = 540;
        levellogic11.m_ExpertScore = 900;
        levellogic11.m_Time = 70;
        levellogic11.m_CustomerNum = 6;
        // Here m_RandomType is set before m_ServerNumPreCustomer; the order of these assignments
        // has no effect.
        levellogic11.m_RandomType = ServiceRandomType.RANDOM_ALL;
        levellogic11.m_ServerNumPreCustomer = 3;
        m_LevelLogicMap.Add(11, levellogic11);

        LevelLogicInfo levellogic12 = new LevelLogicInfo();
        levellogic12.m_ID = 12;
        levellogic12.m_TargetScore = 630;
        levellogic12.m_ExpertScore = 1050;
        levellogic12.m_Time = 76;
        levellogic12.m_CustomerNum = 7;
        levellogic12.m_ServerNumPreCustomer = 3;
        levellogic12.m_RandomType = ServiceRandomType.RANDOM_ALL;
        m_LevelLogicMap.Add(12, levellogic12);

        LevelLogicInfo levellogic13 = new LevelLogicInfo();
        levellogic13.m_ID = 13;
        levellogic13.m_TargetScore = 720;
        levellogic13.m_ExpertScore = 1200;
        levellogic13.m_Time = 82;
        levellogic13.m_CustomerNum = 8;
        levellogic13.m_ServerNumPreCustomer = 3;
        levellogic13.m_RandomType = ServiceRandomType.RANDOM_ALL;
        m_LevelLogicMap.Add(13, levellogic13);

        LevelLogicInfo levellogic14 = new LevelLogicInfo();
        levellogic14.m_ID = 14;
        levellogic14.m_TargetScore = 810;
        levellogic14.m_ExpertScore = 1350;
        levellogic14.m_Time = 88;
        levellogic14.m_CustomerNum = 9;
        levellogic14.m_ServerNumPreCustomer = 3;
        levellogic14.m_RandomType = ServiceRandomType.RANDOM_ALL;
        m_LevelLogicMap.Add(14, levellogic14);

        LevelLogicInfo levellogic15 = new LevelLogicInfo();
        levellogic15.m_ID = 15;
        levellogic15.m_TargetScore = 900;
        levellogic15.m_ExpertScore = 1500;
        levellogic15.m_Time = 94;
        levellogic15.m_CustomerNum = 10;
        levellogic15.m_ServerNumPreCustomer = 3;
        levellogic15.m_RandomType = ServiceRandomType.RANDOM_ALL;
        m_LevelLogicMap.Add(15, levellogic15);

        LevelLogicInfo levellogic16 = new LevelLogicInfo();
        levellogic16.m_ID = 16;
        levellogic16.m_TargetScore = 1080;
        levellogic16.m_ExpertScore = 1800;
        levellogic16.m_Time = 104;
        levellogic16.m_CustomerNum = 9;
        levellogic16.m_ServerNumPreCustomer = 4;
        // From here to level 20 no entry assigns m_RandomType, so these levels keep the
        // RANDOM_CASUAL default set in the LevelLogicInfo constructor.
        m_LevelLogicMap.Add(16, levellogic16);

        LevelLogicInfo levellogic17 = new LevelLogicInfo();
        levellogic17.m_ID = 17;
        levellogic17.m_TargetScore = 1200;
        levellogic17.m_ExpertScore = 2000;
        levellogic17.m_Time = 112;
        levellogic17.m_CustomerNum = 10;
        levellogic17.m_ServerNumPreCustomer = 4;
        m_LevelLogicMap.Add(17, levellogic17);

        LevelLogicInfo levellogic18 = new LevelLogicInfo();
        levellogic18.m_ID = 18;
        levellogic18.m_TargetScore = 1320;
        levellogic18.m_ExpertScore = 2200;
        levellogic18.m_Time = 120;
        levellogic18.m_CustomerNum = 11;
        levellogic18.m_ServerNumPreCustomer = 4;
        m_LevelLogicMap.Add(18, levellogic18);

        LevelLogicInfo levellogic19 = new LevelLogicInfo();
        levellogic19.m_ID = 19;
        levellogic19.m_TargetScore = 1500;
        levellogic19.m_ExpertScore = 2500;
        levellogic19.m_Time = 120;
        levellogic19.m_CustomerNum = 12;
        levellogic19.m_ServerNumPreCustomer = 4;
        m_LevelLogicMap.Add(19, levellogic19);

        LevelLogicInfo levellogic20 = new LevelLogicInfo();
        levellogic20.m_ID = 20;
        levellogic20.m_TargetScore = 1680;
        levellogic20.m_ExpertScore = 2800;
        levellogic20.m_Time = 128;
        levellogic20.m_CustomerNum = 14;
        levellogic20.m_ServerNumPreCustomer = 4;
        m_LevelLogicMap.Add(20, levellogic20);

        // 第二难度
        LevelLogicInfo levellogic21 = new LevelLogicInfo();
        // IDs 21 to 30 form the block marked as the second difficulty. Only 21 and 22 set
        // RANDOM_ALL. Their numbers repeat levels 13 and 14 from the first block except for
        // m_Time, which is 76 and 82 instead of 82 and 88.
        levellogic21.m_ID = 21;
        levellogic21.m_TargetScore = 720;
        levellogic21.m_ExpertScore = 1200;
        levellogic21.m_Time = 76;
        levellogic21.m_CustomerNum = 8;
        levellogic21.m_ServerNumPreCustomer = 3;
        levellogic21.m_RandomType = ServiceRandomType.RANDOM_ALL;
        m_LevelLogicMap.Add(21, levellogic21);

        LevelLogicInfo levellogic22 = new LevelLogicInfo();
        levellogic22.m_ID = 22;
        levellogic22.m_TargetScore = 810;
        levellogic22.m_ExpertScore = 1350;
        levellogic22.m_Time = 82;
        levellogic22.m_CustomerNum = 9;
        levellogic22.m_ServerNumPreCustomer = 3;
        levellogic22.m_RandomType = ServiceRandomType.RANDOM_ALL;
        m_LevelLogicMap.Add(22, levellogic22);

        LevelLogicInfo levellogic23 = new LevelLogicInfo();
        levellogic23.m_ID = 23;
        levellogic23.m_TargetScore = 1200;
        levellogic23.m_ExpertScore = 2000;
        levellogic23.m_Time = 88;
        levellogic23.m_CustomerNum = 10;
        levellogic23.m_ServerNumPreCustomer = 4;
        // From level 23 on no entry assigns m_RandomType, so all remaining levels use
        // RANDOM_CASUAL.
        m_LevelLogicMap.Add(23, levellogic23);

        LevelLogicInfo levellogic24 = new LevelLogicInfo();
        levellogic24.m_ID = 24;
        levellogic24.m_TargetScore = 1320;
        levellogic24.m_ExpertScore = 2200;
        levellogic24.m_Time = 96;
        levellogic24.m_CustomerNum = 11;
        levellogic24.m_ServerNumPreCustomer = 4;
        m_LevelLogicMap.Add(24, levellogic24);

        LevelLogicInfo levellogic25 = new LevelLogicInfo();
        levellogic25.m_ID = 25;
        levellogic25.m_TargetScore = 1440;
        levellogic25.m_ExpertScore = 2400;
        levellogic25.m_Time = 104;
        levellogic25.m_CustomerNum = 12;
        levellogic25.m_ServerNumPreCustomer = 4;
        m_LevelLogicMap.Add(25, levellogic25);

        LevelLogicInfo levellogic26 = new LevelLogicInfo();
        levellogic26.m_ID = 26;
        levellogic26.m_TargetScore = 1650;
        levellogic26.m_ExpertScore = 2750;
        levellogic26.m_Time = 110;
        levellogic26.m_CustomerNum = 11;
        levellogic26.m_ServerNumPreCustomer = 5;
        m_LevelLogicMap.Add(26, levellogic26);

        LevelLogicInfo levellogic27 = new LevelLogicInfo();
        levellogic27.m_ID = 27;
        levellogic27.m_TargetScore = 1800;
        levellogic27.m_ExpertScore = 3000;
        levellogic27.m_Time = 120;
        levellogic27.m_CustomerNum = 12;
        levellogic27.m_ServerNumPreCustomer = 5;
        m_LevelLogicMap.Add(27, levellogic27);

        LevelLogicInfo levellogic28 = new LevelLogicInfo();
        levellogic28.m_ID = 28;
        levellogic28.m_TargetScore = 1950;
        levellogic28.m_ExpertScore = 3250;
        levellogic28.m_Time = 130;
        levellogic28.m_CustomerNum = 13;
        levellogic28.m_ServerNumPreCustomer = 5;
        m_LevelLogicMap.Add(28, levellogic28);

        LevelLogicInfo levellogic29 = new LevelLogicInfo();
        levellogic29.m_ID = 29;
        levellogic29.m_TargetScore = 2100;
        levellogic29.m_ExpertScore = 3500;
        levellogic29.m_Time = 140;
        levellogic29.m_CustomerNum = 14;
        levellogic29.m_ServerNumPreCustomer = 5;
        m_LevelLogicMap.Add(29, levellogic29);

        LevelLogicInfo levellogic30 = new LevelLogicInfo();
        levellogic30.m_ID = 30;
        levellogic30.m_TargetScore = 2490;
        levellogic30.m_ExpertScore = 4150;
        levellogic30.m_Time = 140;
        levellogic30.m_CustomerNum = 16;
        levellogic30.m_ServerNumPreCustomer = 5;
        m_LevelLogicMap.Add(30, levellogic30);

        // 第三难度
        LevelLogicInfo levellogic31 = new LevelLogicInfo();
        // IDs 31 to 40 form the block marked as the third difficulty; like 23 to 30, they leave
        // m_RandomType at its default.
        levellogic31.m_ID = 31;
        levellogic31.m_TargetScore = 1080;
        levellogic31.m_ExpertScore = 1800;
        levellogic31.m_Time = 88;
        levellogic31.m_CustomerNum = 9;
        levellogic31.m_ServerNumPreCustomer = 4;
        m_LevelLogicMap.Add(31, levellogic31);

        LevelLogicInfo levellogic32 = new LevelLogicInfo();
        levellogic32.m_ID = 32;
        levellogic32.m_TargetScore = 1200;
        levellogic32.m_ExpertScore = 2000;
        levellogic32.m_Time = 96;
        levellogic32.m_CustomerNum = 10;
        levellogic32.m_ServerNumPreCustomer = 4;
        m_LevelLogicMap.Add(32, levellogic32);

        LevelLogicInfo levellogic33 = new LevelLogicInfo();
        levellogic33.m_ID = 33;
        levellogic33.m_TargetScore = 1500;
        levellogic33.m_ExpertScore = 2500;
        levellogic33.m_Time = 100;
        levellogic33.m_CustomerNum = 10;
        levellogic33.m_ServerNumPreCustomer = 5;
        m_LevelLogicMap.Add(33, levellogic33);

        LevelLogicInfo levellogic34 = new LevelLogicInfo();
        levellogic34.m_ID = 34;
        levellogic34.m_TargetScore = 1650;
        levellogic34.m_ExpertScore = 2750;
        levellogic34.m_Time = 110;
        levellogic34.m_CustomerNum = 11;
        levellogic34.m_ServerNumPreCustomer = 5;
        m_LevelLogicMap.Add(34, levellogic34);

        LevelLogicInfo levellogic35 = new LevelLogicInfo();
        levellogic35.m_ID = 35;
        levellogic35.m_TargetScore = 1800;
        levellogic35.m_ExpertScore = 3000;
        levellogic35.m_Time = 120;
        levellogic35.m_CustomerNum = 12;
        levellogic35.m_ServerNumPreCustomer = 5;
        m_LevelLogicMap.Add(35, levellogic35);

        LevelLogicInfo levellogic36 = new LevelLogicInfo();
        levellogic36.m_ID = 36;
        levellogic36.m_TargetScore = 1950;
        levellogic36.m_ExpertScore = 3250;
        levellogic36.m_Time = 130;
        levellogic36.m_CustomerNum = 13;
        levellogic36.m_ServerNumPreCustomer = 5;
        m_LevelLogicMap.Add(36, levellogic36);

        LevelLogicInfo levellogic37 = new LevelLogicInfo();
        levellogic37.m_ID = 37;
        levellogic37.m_TargetScore = 2340;
        levellogic37.m_ExpertScore = 3900;
        levellogic37.m_Time = 136;
        levellogic37.m_CustomerNum = 13;
        levellogic37.m_ServerNumPreCustomer = 6;
        m_LevelLogicMap.Add(37, levellogic37);

        LevelLogicInfo levellogic38 = new LevelLogicInfo();
        levellogic38.m_ID = 38;
        levellogic38.m_TargetScore = 2700;
        levellogic38.m_ExpertScore = 4500;
        levellogic38.m_Time = 148;
        levellogic38.m_CustomerNum = 15;
        levellogic38.m_ServerNumPreCustomer = 6;
        m_LevelLogicMap.Add(38, levellogic38);

        LevelLogicInfo levellogic39 = new LevelLogicInfo();
        levellogic39.m_ID = 39;
        levellogic39.m_TargetScore = 2880;
        levellogic39.m_ExpertScore = 4800;
        levellogic39.m_Time = 160;
        levellogic39.m_CustomerNum = 16;
        levellogic39.m_ServerNumPreCustomer = 6;
        m_LevelLogicMap.Add(39, levellogic39);

        LevelLogicInfo levellogic40 = new LevelLogicInfo();
        levellogic40.m_ID = 40;
        levellogic40.m_TargetScore = 3240;
        levellogic40.m_ExpertScore = 5400;
        levellogic40.m_Time = 172;
        levellogic40.m_CustomerNum = 18;
        levellogic40.m_ServerNumPreCustomer = 6;
        m_LevelLogicMap.Add(40, levellogic40);
    }

    /// <summary>
    /// Keyed by level ID; this class fills it only in the constructor and never changes it
    /// afterwards.
    /// </summary>
    private Dictionary<int, LevelLogicInfo> m_LevelLogicMap;
}
