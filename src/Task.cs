/*
 * The base class for the player character's tasks. BeginTask moves RoleMove to m_TaskEquipPos, or
 * calls FinishMove directly when the character is already there. Subclasses fill in FinishMove,
 * UpdateTask, StartOperate and the other virtual hooks, and TaskManager drives them in order. The
 * three Init overloads cover a single customer, a piece of equipment alone, and equipment serving
 * a list of customers. EndTask finishes the customer's service and, for tasks without a mini-game,
 * adds a heart.
 */
using UnityEngine;
using System.Collections.Generic;

public class Task
{
    public ServiceType m_ServiceType  = ServiceType.Service_NONE;    
    protected EquipType m_TaskEquipType = EquipType.Equip_NONE ;
    public string m_TaskEquipPos      = Common.NOSTRING ;           //如果任务不需要移动   设置为不动  
    protected string m_TaskCustomerID = Common.NOSTRING ;

    protected string m_TaskEquipID    = Common.NOSTRING ;           //记录目标设备  方便查询是否被占用
    protected List<string> m_TaskCustomerList = null;               //记录当前任务可能触发的顾客列表 方便响应

    public bool m_bTriggerGame        = false;                      //是否是牵扯小游戏的任务   这样任务是由小游戏进度条结束才完成
    public bool m_bStart              = false;                      //是否开始任务
    public bool m_bArrive             = false;
    public bool m_bFinishOp           = false;                      //任务是否完成

    public Task()
    {
        m_ServiceType    = ServiceType.Service_NONE;
        m_TaskEquipType  = EquipType.Equip_NONE;
        m_TaskEquipPos   = Common.NOSTRING;
        m_TaskCustomerID = Common.NOSTRING;
        m_TaskEquipID    = Common.NOSTRING;
        m_TaskCustomerList = null;
        m_bTriggerGame   = false;
        m_bStart         = false;
        m_bArrive        = false;
        m_bFinishOp      = false;
    }

    //-----------和顾客有关的任务--------------
    public void Init(ServiceType stype,EquipType etype,string equipPos , string cusID)
    {
        m_ServiceType       = stype;
        m_TaskEquipType     = etype;
        m_TaskEquipPos      = equipPos;
        m_TaskCustomerID    = cusID;
        
        if(Common.ServiceToGameType(m_ServiceType)!= GameType.Game_NONE)
        {
            // Init only sets this flag to true and never resets it, so it relies on the
            // constructor's false.
            m_bTriggerGame = true  ;
        }
    }

    //-----------独立任务（目前是两个。一个是付款任务。另一个是咖啡任务）------------
    public void Init(string equipID, string equipPos)
    {
        // This overload leaves the equipment type and customer at their defaults.
        m_TaskEquipID= equipID ;
        m_TaskEquipPos= equipPos ;
    }

    public void Init(string equipID,EquipType etype,string equipPos, List<string> cusList)
    {
        m_TaskEquipID       = equipID ;
        m_TaskEquipType     = etype ;
        m_TaskEquipPos      = equipPos ;
        m_TaskCustomerList  = cusList;
        // With a null customer ID, TaskManager.BCanRemoveCus never matches this task against a
        // real customer.
        m_TaskCustomerID    = null;
    }

    public virtual bool BCanAdd()
    {
        return false ;
    }

    public virtual  void UpdateTask()
    {

    }

    public virtual void FinishMove()
    {

    }

    public virtual void StartOperate()
    {

    }

    public virtual Vector2 GetTaskPos()
    {
       return Vector2.zero; 
    }

    //任务响应 对应任务的顾客变换云朵
    public virtual void RespondToService()
    {

    }

    public virtual bool EndTask()
    {
        Customer cus = LevelManager.m_pIns.GetCustomer(m_TaskCustomerID);
        if(null == cus)
        {
            // A missing customer still returns true, so TaskManager drops the task.
            return true;
        }
        cus.ServiceFinish();

        if(!m_bTriggerGame)            //有游戏的时候 云朵在游戏结束的时候走+1的逻辑的 不在任务完成是加栽
        {
            cus.m_HeartsManager.AddHeart();
        }
        
        return true;
    }

    public string GetCustomerID()
    {
        return m_TaskCustomerID;
    }

    public void BeginTask()
    {
        if(m_bStart)
        {
            return ;
        }
        m_bStart = true ;
        
        // Already at the target: FinishMove runs at once and no move is issued.
        if(m_TaskEquipPos == RoleMove.m_pIns.m_PosID)
        {
            Debug.Log(" 不移动  直接完成任务");
            FinishMove();
            return ;
        }
        //char 继续移动
        MoveTask task = new MoveTask();
        task.m_EndPos = m_TaskEquipPos;
        bool bHas = true;
        bHas = TestPath_new.GetSingleton().GetPath(RoleMove.m_pIns.m_PosID,m_TaskEquipPos, ref  task.m_pointArray );
        if(!bHas)
        {
            // If no path exists, m_bStart stays true, so BeginTask will not retry for this task.
            return ;
        }

        string posID = RoleMove.m_pIns.GetTargetMovePos();
        if(Common.NOSTRING != posID)
        {
            // Example: the character is heading to B and the new path is [A, B, C]. The start is
            // replaced, giving [B, B, C], so the path starts from the point the character is
            // heading to rather than the one it is leaving.
            if(task.m_pointArray.Length >= 2 && task.m_pointArray[1] == posID)   //当前移动的第二个点只有一个点  而且和当前目标点相同 怪小胖走  选择他前面的点起始点
            {
                task.m_pointArray[0] = posID ;
            }
        }
        RoleMove.m_pIns.SetMoveTask(task);
    }
}
