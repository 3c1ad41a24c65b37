/*
 * Hit-tests screen points against axis-aligned rectangles for equipment and customers. Each
 * RectCollider is anchored at the bottom centre of its owner, and the manager keeps two separate
 * maps so picking can resolve overlaps by the lowest bottom edge. The last constructed manager is
 * exposed through the static m_pIns.
 */
using UnityEngine;
using System.Collections.Generic;

public class RectCollider 
{
    public string m_ID;
    public Vector2 LeftTop;
    public Vector2 RightBottom;

    public bool Hit(Vector2 pt)
    {
        // Edges are inclusive; y grows upward, so LeftTop.y is the top and RightBottom.y the
        // bottom.
        if (pt.x < LeftTop.x || pt.x > RightBottom.x)
        {
            return false;
        }
        if (pt.y < RightBottom.y || pt.y > LeftTop.y)
        {
            return false;
        }

        return true;
    }

    public void UpdatePos(Vector2 pos)
    {
        // Keeps width and height and moves the rectangle so pos becomes its bottom centre.
        float halfWidth = (RightBottom.x - LeftTop.x) * 0.5f;
        float height = (LeftTop.y - RightBottom.y);

        LeftTop = new Vector2(pos.x - halfWidth, pos.y + height);
        RightBottom = new Vector2(pos.x + halfWidth, pos.y);
    }

    public void Init(string ID, Vector2 pos, Vector2 size)
    {
        m_ID = ID;
        // pos is the bottom centre: pos (10,0) and size (4,6) give LeftTop (8,6) and RightBottom
        // (12,0).
        LeftTop = new Vector2(pos.x - size.x * 0.5f, pos.y + size.y);
        RightBottom = new Vector2(pos.x + size.x * 0.5f, pos.y);
    }

    public float PointDis(Vector2 pos)
    {
        // Centre is the average of the two corners; for the example above, (10,3).
        Vector2 center = LeftTop + RightBottom;
        center *= 0.5f;
        return Vector2.Distance(pos, center);
    }

    public float GetDepth()
    {
        // The bottom edge is the value compared when picking; the lowest wins.
        return RightBottom.y;
    }

}

public class ColliderManager 
{
    private Dictionary<string, RectCollider> m_EquipMap;
    private Dictionary<string, RectCollider> m_CustomerMap;

    public static ColliderManager m_pIns;

    public ColliderManager()
    {
        m_EquipMap = new Dictionary<string,RectCollider>();
        m_CustomerMap = new Dictionary<string,RectCollider>();

        m_pIns =this;
    }

    public bool PickEquip(Vector2 mousePos, out string equipID)
    {
        float minDepth = float.PositiveInfinity;

        string retID = Common.NOSTRING;
        foreach (KeyValuePair<string, RectCollider> pair in m_EquipMap)
        {
            if (!pair.Value.Hit(mousePos))
            {
                continue;
            }
            // The strict comparison keeps the first rectangle found on a tie; with no hit the out
            // value is NOSTRING and false is returned.
            if (pair.Value.GetDepth() < minDepth)
            {
                minDepth = pair.Value.GetDepth();
                retID = pair.Value.m_ID;
            }
        }

        equipID = retID;

        if (Common.NOSTRING != retID)
        {
            return true;
        }

        return false;
    }

    public bool PickCustomer(Vector2 mousePos, out string cusID)
    {
        float minDepth = float.PositiveInfinity;

        string retID = Common.NOSTRING;
        foreach (KeyValuePair<string, RectCollider> pair in m_CustomerMap)
        {
            if (!pair.Value.Hit(mousePos))
            {
                continue;
            }
            if (pair.Value.GetDepth() < minDepth)
            {
                minDepth = pair.Value.GetDepth();
                retID = pair.Value.m_ID;
            }
        }

        cusID = retID;

        if (Common.NOSTRING != retID)
        {
            return true;
        }

        return false;
    }

    public void AddCustomer(string ID, Vector2 pos, Vector2 size)
    {
        RectCollider rect = new RectCollider();
        rect.Init(ID, pos, size);

        // Dictionary.Add throws on a repeated ID, whereas AddEquip keeps the first rectangle.
        m_CustomerMap.Add(ID, rect);
    }

    public void UpdateCustomer(string ID, Vector2 pos)
    {
        // Unknown IDs are ignored.
        if (!m_CustomerMap.ContainsKey(ID))
        {
            return;
        }
        m_CustomerMap[ID].UpdatePos(pos);
    }

    public void AddEquip(string ID, Vector2 pos, Vector2 size)
    {
        if (m_EquipMap.ContainsKey(ID))
        {
            return;
        }
        RectCollider rect = new RectCollider();
        rect.Init(ID, pos, size);

        m_EquipMap.Add(ID, rect);
    }

    public RectCollider GetEquipCollider(string ID)
    {
        if (!m_EquipMap.ContainsKey(ID))
        {
            return null;
        }

        return m_EquipMap[ID];
    }

    public RectCollider GetCustomerCollider(string ID)
    {
        if (!m_CustomerMap.ContainsKey(ID))
        {
            return null;
        }
        return m_CustomerMap[ID];
    }
}
