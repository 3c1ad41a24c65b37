/*
 * Returns the customer to the seat in cus.m_EquipID after a purchase, walking there and sitting
 * facing front. DoService goes straight into EndService, which advances the customer's queue.
 * StartBuyToyService queues it right after the buy step.
 */
using UnityEngine;

public class Service_BackSit : Service {

    public Service_BackSit(ServiceType servType, string cusID):base(servType,cusID)
    {
        mquiryType = ServiceQuiryType.SITBACK_Service;
    }

    public override void BeginService ()
    {
        if(m_bBegin)
        {
            return ;
        }
        m_bBegin = true;

        Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);
        if(null == cus)
        {
            return ;
        }
        Equip sitEqup = LevelManager.m_pIns.GetEquip(cus.m_EquipID);
        if(null == sitEqup)
        {
            // Without a recorded seat, or without a path, the customer is not moved, and m_bBegin
            // prevents a retry.
            return ;
        }
        MoveTask move = new MoveTask();
        move.m_EndPos  = sitEqup.m_PosUse;
        move.m_EndAnim = "Sit_front";
        bool bHas = true;
        bHas = TestPath_new.GetSingleton().GetPath(cus.m_Pos,move.m_EndPos, ref move.m_pointArray);
        if(!bHas)
        {
            return ;
        }
        cus.SetMoveTask(move);
    }

    public override void DoService ()
    {
        if(m_bDone)
        {
            return ;
        }
        m_bDone = true;
        EndService();
    }

    public override void EndService ()
    {
        if(m_bEnd)
        {
            return ;
        }
        m_bEnd = true;
        Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);
        if(null == cus )
        {
            return ;
        }
        //回座位坐下之后  改开始服务界面
        cus.ChangeService();
    }
}
