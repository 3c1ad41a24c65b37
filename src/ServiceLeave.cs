/*
 * Walks the customer to Common.LEAVEPOS and frees the chair recorded in cus.m_EquipID. It also
 * hides the heart, target, drag tip and angry-face indicators and stops running effects. DoService
 * goes straight into EndService, which calls CustomerEnd. ServiceManager.ForceClearService builds
 * a queue that holds only this step.
 */
using UnityEngine;

/// <summary>
/// 顾客离开的服务
/// 顾客没有椅子  变焦点  右下角消失并头顶弹出提示
/// </summary>
public class ServiceLeave : Service {

    public ServiceLeave(ServiceType servType, string cusID):base(servType,cusID)
    {
        mquiryType = ServiceQuiryType.LEAVE_Service;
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
            return;
        }

        MoveTask move = new MoveTask();
        move.m_EndPos  = Common.LEAVEPOS;
        move.m_EndAnim = "Stand_front";
        bool bHas = true;
        // If no path exists, the method returns before m_bStartLeave is set and before the chair
        // is released, so the chair stays occupied.
        bHas = TestPath_new.GetSingleton().GetPath(cus.m_Pos,move.m_EndPos, ref move.m_pointArray);
        if(!bHas)
        {
            return ;
        }
        cus.SetMoveTask(move);

        cus.m_bStartLeave = true;
        // Without a recorded chair, the method logs a warning and skips the rest of the cleanup,
        // including the sound and hiding the indicators.
        Equip leaveChair = LevelManager.m_pIns.GetEquip(cus.m_EquipID);
        if(leaveChair == null)
        {
            Debug.LogWarning("No Equip");
            return ;
        }
        Debug.Log("Leave  leave Equip "  +  cus.m_EquipID);
        leaveChair.SetCustomer(false,null);
        cus.CusPlaySound("LeaveScene");
        cus.m_HeartsManager.SetVisible(false);
        cus.m_HeartsManager.SetEnable(false);
        cus.m_FigureManager.EnableTarget(false);
        cus.m_FigureManager.EnableDragEquipTip(false);
        cus.m_FigureManager.EnableAnryFace(false);
        cus.m_CustomerEffect.StopEffectAnim();
        cus.StopUseDragEquip();
    }

    public override void DoService()
    {
        if(m_bDone)
        {
            return ;
        }
        m_bDone = true;
        // DoService and EndService merge into one step. EndService has its own guard, so calling
        // it directly afterwards does nothing.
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
        cus.CustomerEnd();
    }
}
