/*
 * A service that waits for the player to drag the seated customer onto equipment of the type this
 * service needs. BeginService starts the heart countdown. If the customer's current equipment
 * already has the right type, the step completes at once. Otherwise it shows the target icon and
 * the drag tip. BCanDrag and BCanServe flip when m_bDone is set, and EndService pays
 * Common.SERVICEMONEY and advances the customer's queue.
 */
using UnityEngine;

public class ServiceDrag : Service
{
    public ServiceDrag(ServiceType servType, string cusID):base(servType,cusID)
    {
        mquiryType = ServiceQuiryType.Drag_Service;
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
        Equip Chair = LevelManager.m_pIns.GetEquip(cus.m_EquipID);
        if(Chair == null)
        {
            Debug.LogWarning("Customer has No Equip");
            return ;
        }

        cus.m_HeartsManager.SetEnable(true) ;   //开启云朵倒计时
        // This is the shortcut taken when the equipment the customer occupies already has the type
        // the customer's current service needs. m_bDone is set here, so a later DoService does
        // nothing.
        if(cus.GetServiceEquipType() == Chair.GetEquipType())
        {
            m_bDone = true;
            FinishDrag();
            return;
        }
        cus.m_FigureManager.EnableTarget(true);     //开启目标Icon
        cus.m_FigureManager.SetTargetContent(m_serveType,true);     //设置目标项目
        cus.m_FigureManager.EnableDragEquipTip(true);               //开始呼吸的拖拽指示灯
    }

    public override void DoService()
    {
        if(m_bDone)
        {
            return ;
        }
        m_bDone = true;

        FinishDrag();
        Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);
        if(null == cus)
        {
            return ;
        }
        // The customer stops using the dragged equipment only on this path, not on the shortcut in
        // BeginService.
        cus.StopUseDragEquip();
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
        cus.ChangeService();
        // The money is awarded only at the end of the step, after ChangeService.
        cus.AddMoney(Common.SERVICEMONEY);
        cus.m_FigureManager.EnableTarget(false);
    }

    /// <summary>
    /// BCanDrag and BCanServe are exact opposites: draggable until done, servable afterwards.
    /// </summary>
    public override bool BCanDrag()
    {
        if(m_bDone)
        {
            return false;
        }
        return true;
    }

    public override bool BCanServe()
    {
        return m_bDone;
    }

    /// <summary>
    /// Both completion paths share this step. It switches the target icon to its finished state,
    /// turns off the drag tip and resets the heart timer.
    /// </summary>
    private void FinishDrag()
    {
        Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);
        if(null == cus)
        {
            return ;
        }
        cus.m_FigureManager.EnableTarget(true);                     //坐下了开始服务之后  还要有个结束时变绿的状态
        cus.m_FigureManager.SetTargetContent(m_serveType,false);        
        cus.m_FigureManager.EnableDragEquipTip(false);              //关闭呼吸灯
        cus.m_HeartsManager.ResetHeart();                           //重置云朵时间
    }
}
