/*
 * Groups the drag items of one control type by ID and decides when that control may fire its task.
 * Items come in through AddEquip. GetEquipCanUse hands out an item that is still usable.
 * BCanTriggerTask is true only for the "CoffeeControl" name, before Respond is called, when the
 * map is non-empty and every item is in the use state. ResetAllEquip clears the responded flag and
 * returns every item to usable, visible and at its start position.
 */
using UnityEngine;
using System.Collections.Generic;

//处理Dragequip部分
public class DragEquipControl
{
    //永远只能使用一个，不管是magazine还是 coffee ，需要次序
    Dictionary<string, Equip> m_EquipMap;

    public string m_Name;           //对应的control的名字，到时候使用

    private bool m_bResponce;        //是否已经启动过了

    Equip m_Equip;

	public DragEquipControl( Equip equip, string stype)
	{
        m_Equip = equip;
        m_Name = stype;
        m_bResponce = false;
        m_EquipMap = new Dictionary<string, Equip>();
	}

    public void AddEquip(Equip equip)
    {
        // Dictionary.Add throws ArgumentException if an item with the same m_ID was already added.
        m_EquipMap.Add(equip.m_ID, equip);
    }

    public void SetDragEquipState(bool able)
    {
        
    }
    public Equip GetEquipCanUse()
    {
        // Dictionary does not guarantee an enumeration order, so with several usable items any of
        // them may come back; null when none is usable or the map is empty.
        foreach(KeyValuePair<string,Equip> kv in m_EquipMap)
        {
            if(kv.Value.m_UseState == DragEquipState.State_CanUse)
            {
                return kv.Value;
            }
        }
        return null;
    }

    public bool BCanTriggerTask()         //目前只考虑 Coffee 就够了
    {
        if ("CoffeeControl" != m_Name || m_bResponce )
        {
            return false;
        }

        //所有的Drag道具都要检查
        if(m_EquipMap.Count == 0)
        {
            // Without this check an empty map would pass the loop below and report true.
            return false;
        }

        foreach(KeyValuePair<string,Equip> kv in m_EquipMap)
        {
            if(kv.Value.m_UseState != DragEquipState.State_Use)
            {
                return false;
            }
            
        }
       
        return true;
    }

    public void Respond()
    {
        // Once set, BCanTriggerTask stays false until ResetAllEquip clears the flag.
        m_bResponce = true;
    }

    public void ResetAllEquip()
    {
        m_bResponce = false;
        foreach(KeyValuePair<string,Equip> kv in m_EquipMap)
        {
            kv.Value.m_UseState = DragEquipState.State_CanUse;
            kv.Value.ResetToInitPos();
            
            kv.Value.EnableRender(true);
        }
    }

    public Vector2 GetSpritePos()
    {
        // Uses the item given to the constructor, which need not be one of the items in
        // m_EquipMap.
        return m_Equip.GetSpritePos();
    }


}
