/*
 * The customer's first step. It reserves an empty chair from LevelManager and walks there to sit.
 * If no chair is free, it calls ChangeService right away, which the existing comment ties to
 * leaving. DoService leads straight into EndService. EndService advances the queue, records the
 * chair on the customer and starts the heart timer at the seat's heart speed.
 */
using UnityEngine;

/// <summary>
/// 找椅子的任务
/// </summary>
public class ServiceSit : Service
{
    public ServiceSit(ServiceType servType, string cusID) : base(servType,cusID)
    {
        mquiryType = ServiceQuiryType.SIT_Service;
    }

    public override void BeginService()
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
        Equip emptyChair  = LevelManager.m_pIns.GetEmptyChair(m_CustomerID);
        if(emptyChair == null)
        {
            Debug.LogWarning("Cannot Move To Chair  " + m_CustomerID);
            cus.ChangeService();        //没找到空座位  开始离开的服务
            return ;
        }
        MoveTask move = new MoveTask();
        move.m_EndPos = emptyChair.m_PosUse ;
        move.m_EndAnim = "Sit_front";
        bool bHas = true;
        bHas = TestPath_new.GetSingleton().GetPath(cus.m_Pos,move.m_EndPos,ref move.m_pointArray);
        if(!bHas)
        {
            // If no path exists, the chair is not reserved and m_EquipID stays Common.NOSTRING.
            // m_bBegin is set, so the step is not retried.
            return ;
        }

        // The chair is claimed before the walk starts, and its ID is kept for EndService.
        emptyChair.SetCustomer(true,m_CustomerID);
        m_EquipID = emptyChair.m_ID;
        cus.SetMoveTask(move);
        cus.m_HeartsManager.SetEnable(false) ;      //还未坐下 在拿单状态时  关闭倒计时
        cus.CusPlaySound("CustomerEnter");
    }

    public override void DoService()
    {
        if(m_bDone)
        {
            return ;
        }
        m_bDone = true;
        EndService();
    }

    public override void EndService()
    {
        if(m_bEnd)
        {
            return ;
        }
        m_bEnd = true;

        Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);
        if(null == cus)
        {
            return ;
        }
        //坐下开始拿单的任务
        cus.ChangeService();
        // The chair ID is copied to the customer here, after ChangeService, so later steps such as
        // ServiceDrag and Service_BackSit can read cus.m_EquipID.
        cus.m_EquipID = m_EquipID;
        Equip seat = LevelManager.m_pIns.GetEquip(m_EquipID);
        if(null == seat)
        {
            return ;
        }
        cus.m_HeartsManager.SetEquipRatio(seat.GetHeartSpeed ());       //坐下了  开始拿单时  开始云朵时间
    }
}
