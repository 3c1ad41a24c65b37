/*
 * A purchase step that sends the customer to Common.BUYPOS. The purchase is attempted once in
 * DoService. UpdateService then waits Common.BUYTOYTIME seconds before EndService plays the bag
 * effect on success and advances the customer's service queue. ServiceManager.StartBuyToyService
 * places this step at the head of the queue, ahead of a Service_BackSit step.
 */
using UnityEngine;

public class ServiceBuy : Service {

    public float m_fBuyTimer   = 0f;
    public bool m_bBuySuccess  = false;

    public ServiceBuy(ServiceType servType,string cusID) : base(servType,cusID)
    {
        mquiryType = ServiceQuiryType.BUY_Service;
        m_fBuyTimer = 0f;
        m_bBuySuccess = false;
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

        //如果玩具顾客正在被拖拽就停止拖拽
        InputManager.m_pIns.StopDragCus(cus.m_ID);
        // If no path exists, the customer stays where it is. m_bBegin is already set, so
        // BeginService will not try again.
        MoveTask move = new MoveTask();
        move.m_EndPos  = Common.BUYPOS;
        move.m_EndAnim = "Stand_front";
        bool bHas = true;
        bHas = TestPath_new.GetSingleton().GetPath(cus.m_Pos,move.m_EndPos, ref move.m_pointArray);
        if(!bHas)
        {
            return ;
        }
        cus.SetMoveTask(move);
        // During the walk the target icon shows this service, while the drag tip and the heart
        // countdown are turned off.
        cus.m_FigureManager.EnableTarget(true);
        cus.m_FigureManager.SetTargetContent(m_serveType,true);
        cus.m_FigureManager.EnableDragEquipTip(false);
        cus.m_HeartsManager.SetEnable(false);
        cus.StopUseDragEquip();
    }

	public override void DoService ()
	{
        if(m_bDone)
        {
            return ;
        }
        // The flag is set before BuyToy runs, so a repeated call can never buy twice. The result
        // is kept for EndService.
        m_bDone = true;
        //找玩具柜台
        m_bBuySuccess = LevelManager.m_pIns.BuyToy(m_CustomerID);
	}

    public override void UpdateService ()
    {
        // The timer runs only between DoService and EndService.
        if(!m_bDone || m_bEnd)
        {
            return;
        }
        m_fBuyTimer += Time.deltaTime;
        if(m_fBuyTimer > Common.BUYTOYTIME)
        {
            EndService();
        }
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
        // The bag effect depends on the purchase result, but ChangeService runs in both cases.
        if(m_bBuySuccess)
        {
            cus.PlayEffectAnim("Toy_bag");
        }
        //购买结束  换顾客云朵态度
        cus.ChangeService();
    }

}
