/*
 * The payment step. BeginService shows the pay target and the heart countdown. UpdateService then
 * polls LevelManager.GetTopPayPos each frame until it can claim a queue spot, walk there and
 * release the previous equipment. DoService completes only when the claimed spot is Common.PAYPOS,
 * the actual pay position. Otherwise it clears m_bMoved so UpdateService moves the customer up
 * again. EndService pays, counts the customer as served and advances the queue.
 */
using UnityEngine;

public class ServicePay : Service {

    /// <summary>
    /// Becomes true once a move to a pay spot is issued, and goes back to false when DoService
    /// finds the spot is not yet the pay position.
    /// </summary>
    private  bool m_bMoved = false;

    public ServicePay(ServiceType servType, string cusID):base(servType,cusID)
    {
        mquiryType = ServiceQuiryType.PAY_Service;
        m_bMoved   = false;
    }

    public override void BeginService()
    {
        if(m_bBegin)
        {
            return ;
        }
        Debug.Log("Begin Pay Service");
        m_bBegin = true;

        Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);
        if(null == cus)
        {
            return ;
        }

        cus.m_HeartsManager.SetEnable(true) ;
        cus.m_FigureManager.EnableTarget(true);     //开启目标Icon
        cus.m_FigureManager.SetTargetContent(m_serveType,false);  //支付
        cus.m_FigureManager.EnableAnryFace(false);
        cus.m_FigureManager.EnableDragEquipTip(false);
        cus.StopUseDragEquip();
    }

    public override void DoService()
    {
        if( m_bDone )
        {
            return ;
        }

        Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);
        if(null == cus)
        {
            return ;
        }

        // This is recorded even when the step is not done. On the next UpdateService this spot is
        // the "Chair" that is released before the next spot is claimed.
        cus.m_EquipID = m_EquipID;          //记录柜台
        Equip PayEqup = LevelManager.m_pIns.GetEquip(m_EquipID);  //当前顾客付款的柜台
        if(PayEqup == null)
        {
            return ;
        }
        if( PayEqup.m_PosUse != Common.PAYPOS)
        {
            m_bMoved = false;       //服务排到收银台第一位  但付款地点已经被其他人占用  下次Updata时继续排序
            return ;
        }
        m_bDone = true;
    }

    public override void EndService()
    {
        if(m_bEnd)
        {
            return ;
        }
        m_bEnd = true;
        Debug.Log("End Pay Service");
        Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);
        if(null == cus)
        {
            return ;
        }
        cus.ChangeService();            //把服务换成离开的服务  同时换态度
        cus.m_FigureManager.EnableTarget(false);
        cus.CustomerPayFinish();
        // Passes the customer's money, heart count, money ratio and toy money to LevelManager.
        LevelManager.m_pIns.AddMoney(cus.m_Money,cus.m_HeartsManager.m_Hearts,cus.m_MoneyRatio,cus.m_ToyMoney);
        LevelManager.m_pIns.AddServedNum(); //付钱成功才算成功服务客人
    }

    public override void UpdateService()
    {
        // Runs only after BeginService and while no move is outstanding.
        if(!m_bBegin || m_bMoved)
        {
            return ;
        }
        Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);
        if(null == cus)
        {
            return ;
        }

        Equip PayEqup = LevelManager.m_pIns.GetTopPayPos(m_CustomerID);  //当前顾客付款的柜台
        if(PayEqup == null)
        {
            return ;
        }

        m_EquipID = PayEqup.m_ID;       //记录付款排队位置的柜台位置 
        MoveTask move = new MoveTask();
        move.m_EndPos  = PayEqup.m_PosUse;
        move.m_EndAnim = "Stand_front";
        bool bHas = true;
        bHas = TestPath_new.GetSingleton().GetPath(cus.m_Pos,move.m_EndPos, ref move.m_pointArray);
        if(!bHas)
        {
            // If no path exists, nothing is claimed and m_bMoved stays false, so the attempt
            // repeats next frame.
            return ;
        }

        Equip Chair = LevelManager.m_pIns.GetEquip(cus.m_EquipID);
        if(Chair != null)
        {
            Chair.SetCustomer(false,null);
        }
        PayEqup.SetCustomer(true,m_CustomerID);
        cus.SetMoveTask(move);
        // Standing up sets the heart equipment ratio to 0.
        cus.m_HeartsManager.SetEquipRatio(0f);      //站起来了 关闭云朵时间
        m_bMoved = true;
    }
    
    public override bool BCanServe()
    {
        if(m_bDone)
            return true;
        return false;
    }
}
