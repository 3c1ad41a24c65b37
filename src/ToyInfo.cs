using UnityEngine;

/// <summary>
/// 秘方信息
/// </summary>
public class ToyInfo
{
    // id
    public string m_ID;
    // 名
    public string m_Name;
    // 品质，影响卖价
    public int m_Quality;
    // 级数
    public int m_Level;
    // 锁定级数
    public int m_LockLevel;
    // 图标位置
    public Vector2 m_UVCoord;
    /// <summary>
    /// Paired like ServiceInfo's uvCoord and uvOffset, where the Coord field holds the cell size.
    /// </summary>
    public Vector2 m_UVOffset;
    // 道具类型
    public ToyType m_ToyType;
    // 效果类型,影响强化效果
    public ToyEffect m_ToyEffect;
    // 效果值，影响强化效果
    public float m_EffectValue;
};
