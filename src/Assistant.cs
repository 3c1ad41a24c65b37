/*
 * Drives one helper character that walks a waypoint graph to serve customers at equipment. Start
 * places it at the shared start node and hooks ReachOne as the MoveUnit arrival callback, and Init
 * then loads its static data and service list. Each frame in IDLE it either claims the coffee
 * machine or picks a customer, paths to that equipment's serve node and switches to WORK. In WORK
 * it steps the MoveUnit and syncs the transform. ReachOne walks the route node by node and at its
 * end starts the service or returns to IDLE, and OperateFinish hands the result back to the
 * customer.
 */
using UnityEngine;

public class Assistant : MonoBehaviour 
{
    /// <summary>
    /// IDLE means free to look for work each frame; WORK covers both walking and serving, and only
    /// WORK advances movement in Update.
    /// </summary>
    private enum AssistantState
    {
        IDLE = 1,
        WORK,
    }

    //---------------------移动相关
    private MoveUnit            m_move;
    /// <summary>
    /// Id of the last waypoint node reached, not a world position; every path search starts from
    /// it.
    /// </summary>
    public string               m_Pos;
    private MoveTask            m_task;

    //-----------------------状态
    private AssistantInfo       m_AssistInfo;
    private Customer            m_Customer;
    private AssistantState      m_State = AssistantState.IDLE;
    
    // 服务类型的特效。 瞬间出现在身上。
    public GameObject           m_ActionObject;
    //策划规定。目前有3个等级。。若修改加级别。。在这修改
    public GameObject           m_LevelObject;

    /// <summary>
    /// Seconds spent in Stand_front; past 5 s Update switches to Idle_bore, which resets it through
    /// PlayAnim.
    /// </summary>
    public float                m_IdleTimer;
    public string               m_AnimName;

    //-----------------Service相关
    public ServiceType m_CurrentService;
    /// <summary>
    /// Extra service types beyond the main one, read only when m_bMutiService is set.
    /// </summary>
    public ServiceType[] m_ServiceType;
    public int m_AssistLevel;


    void Start()
    {
        
        // Multiplies the prefab scale by the shared role scale; the depth axis stays 1.
        float scaleX = gameObject.transform.localScale.x * Common.ROLESCALE.x;
        float scaleY = gameObject.transform.localScale.y * Common.ROLESCALE.y;


        gameObject.transform.localScale = new Vector3(scaleX,
            scaleY,
            1.0f);
        m_Pos = Common.STARTPOS;
        m_move = new MoveUnit();
        // Every finished movement segment calls ReachOne, which advances the current MoveTask.
        m_move.callFunc = new MoveUnit.DoneCallFunc(ReachOne);
        m_move.m_curPos = TestPath_new.GetSingleton().GetPos(m_Pos);
        SetPos(m_move.m_curPos);

        PlayAnim("Stand_front");
    }

    public void Init(string assistName, int assistLevel)
    {
        m_AssistInfo = AssistStaticData.GetSingleton().GetAssistInfo(assistName);
        // With an unknown name, the level, service list and sprites are never set up.
        if (m_AssistInfo == null)
        {
            Debug.LogWarning("Assitant ID is not exsit");
            return;
        }
        m_AssistLevel = assistLevel;

        // Must follow setting m_AssistLevel, since the number of extra services is derived from
        // it.
        JudgeAssistCanService();

        gameObject.SendMessage("Sprite_BuildAnim", m_AssistInfo.m_Name);
        gameObject.SendMessage("Sprite_RebuildUV", m_AssistInfo.m_UVNone);
        // Max level is checked first, so a helper whose max is 2 shows the max marker at level 2,
        // not the level-two one; other levels above 2 change no marker.
        if (m_AssistInfo.m_MaxLevel == m_AssistLevel)
        {
            m_LevelObject.SendMessage("Sprite_RebuildUV", AssistStaticData.AssistLevelMax);
        }

        else if (assistLevel == 1)
        {
            m_LevelObject.SendMessage("Sprite_RebuildUV", AssistStaticData.AssistLevelOne);
        }
        else if (assistLevel == 2)
        {
            m_LevelObject.SendMessage("Sprite_RebuildUV", AssistStaticData.AssistLevelTwo);
        }
    }

    public AssistantInfo GetAssistInfo()
    {
        return m_AssistInfo;
    }

    void Update()
    {
        if ("Stand_front" == m_AnimName)
        {
            m_IdleTimer += Time.deltaTime;
            if (m_IdleTimer > 5.0f)
            {
                PlayAnim("Idle_bore");
            }
        }

        if (m_State == AssistantState.IDLE)
        {

            // Coffee helpers never serve customers: they wait until the coffee control reports a
            // pending trigger, answer it, and stay in WORK until FinishCoffee sets IDLE.
            if (m_AssistInfo.m_ServiceType == ServiceType.Service_UseCoffeeMachine)
            {
                //管理器里面的咖啡机record是玩家是否trigger的
                DragEquipControl coffeeControl = LevelManager.m_pIns.GetDragControl("CoffeeControl");
                if (coffeeControl == null)
                {
                    return;
                }
                if (!coffeeControl.BCanTriggerTask())
                {
                    return;
                }
                coffeeControl.Respond();
                PlayAnim("Make_coffee");
                m_State = AssistantState.WORK;
                return;
            }


            //找任务
            Customer cus = FindCustomerToAssist();
            if (null == cus)
            {
                return;
            }

            Equip equip = LevelManager.m_pIns.GetEquip(cus.m_EquipID);
            if (equip == null)
            {
                return;
            }

            //寻路, 走到那边
            MoveTask task = new MoveTask();
            task.m_EndPos = equip.m_PosServe;

            // Already at the serve node, so no path is needed and service starts at once.
            if (m_Pos == equip.m_PosServe)
            {
                m_State = AssistantState.WORK;
                m_Customer = cus;
                m_Customer.RespondService();
                StartService();
                return;
            }

            // On failure the helper stays IDLE without having claimed the customer and tries again
            // next frame.
            bool result = TestPath_new.GetSingleton().GetPath(this.m_Pos, equip.m_PosServe, ref task.m_pointArray);
            if (!result)
            {
                return;
            }

            SetMoveTask(task);
            m_State = AssistantState.WORK;

            //通知customerManager, 做出回应
            m_Customer = cus;
            m_Customer.RespondService();
        }
        else if (m_State == AssistantState.WORK)
        {
            m_move.Update();
            SetPos(m_move.m_curPos);
        }
  
    }
    public void SetPos(Vector2 pos)
    {
        m_move.m_curPos = pos;
        // z follows y, so a character lower on screen gets a smaller z than one above it.
        this.gameObject.transform.position = new Vector3(pos.x, pos.y, pos.y);
    }

    public void ReachOne()
    {
        // Records the node just reached, then moves the index on. Example: on a 3-node route the
        // second arrival makes index 2 and walks to the third node; the third arrival makes index
        // 3 ≥ 3 and ends the task.
        m_Pos = m_task.m_pointArray[m_task.m_index];
        m_task.m_index = m_task.m_index + 1;

        if (m_task.m_index >= m_task.m_pointArray.Length)   //走完路线后
        {
            m_task.m_bDone = true;

            m_Pos = m_task.m_EndPos;

            if (Common.NOSTRING != m_task.m_EndAnim)
            {
                PlayAnim(m_task.m_EndAnim);
            }

            // Service routes end in StartService with state left in WORK; free moves such as going
            // home end in IDLE.
            if (!m_task.m_bFreeMove)
            {
                StartService();
            }
            else//非常驻的路线。。走完路后，进入闲散状态中。
            {
                m_State = AssistantState.IDLE;
            }

            return;
        }

        Move(m_task.m_pointArray[m_task.m_index]);
    }

    public void Move(string posID)
    {
        Vector2 pos = TestPath_new.GetSingleton().GetPos(posID);

        // A target within 0.001 units counts as reached: the position snaps and the callback runs
        // at once, so coincident nodes are passed without a frame of movement.
        if (Vector2.Distance(m_move.m_curPos, pos) < 0.001f)
        {
            SetPos(pos);
            if (null != m_move.callFunc)
            {
                m_move.callFunc();
            }
            return;
        }


        //-----------------------设置终点
        m_move.m_bMove = true;
        m_move.m_targetPos = pos;

        //-----------------------设置方向
        m_move.m_startPos = m_move.m_curPos;
        m_move.m_moveDir = m_move.m_targetPos - m_move.m_startPos;
        m_move.m_moveDir.Normalize();

        //-----------------------设置动画
        if (Mathf.Abs(m_move.m_moveDir.y) * 0.5774f > Mathf.Abs(m_move.m_moveDir.x))
        {
            if (m_move.m_moveDir.y > 0)
            {
                PlayAnim("Walk_back");
            }

            else
            {
                PlayAnim("Walk_front");
            }
        }
        else if (m_move.m_moveDir.x > 0)
        {
            PlayAnim(@"Walk_right");
        }
        else
        {
            PlayAnim(@"Walk_left");
        }

    }

    //设置移动路线。。
    public void SetMoveTask(MoveTask task)
    {
        m_task = task;
        m_State = AssistantState.WORK;
        Move(m_task.m_pointArray[0]);
    }

    private void StartService()
    {
        //播放动画
        PlayAnim("Operate_right");

        //播放特效
        ServiceInfo serviceInfo = ServiceStaticData.GetSingleton().GetServiceInfo(m_CurrentService);
        // Without service data the operate animation still plays, but no effect or sound follows.
        if (null == serviceInfo)
        {
            return;
        }

        m_ActionObject.SendMessage("Sprite_PlayAnim", serviceInfo.OpAnimName);
        // Scale is set while detached, so the effect's size is the service scale times 100
        // whatever the helper's scale; the local offset is divided by the helper's scale for the
        // same reason.
        m_ActionObject.transform.parent = null;
        m_ActionObject.transform.localScale = new Vector3(serviceInfo.m_EffectScole.x * 100, serviceInfo.m_EffectScole.y * 100, 1.0f);

        m_ActionObject.transform.parent = transform;
        m_ActionObject.transform.localPosition = new Vector3(0.7f + serviceInfo.m_EffectOffset.x / transform.localScale.x, 0.6f + serviceInfo.m_EffectOffset.y / transform.localScale.y, -5.0f);
        // Effect ids 1 and 2 select Effect[0] and Effect[1]; any other id keeps the current
        // material.
        if (serviceInfo.m_EffectID == 1)
        {
            m_ActionObject.renderer.material = Prefabs.m_pIns.Effect[0];
        }
        else if (serviceInfo.m_EffectID == 2)
        {
            m_ActionObject.renderer.material = Prefabs.m_pIns.Effect[1];
        }
        
        m_ActionObject.renderer.enabled = true;
        
        //播放音效
        if (Common.NOSTRING == serviceInfo.SoundName)
        {
            return;
        }

        SoundController.m_pIns.PlaySoundByName(serviceInfo.SoundName);
    }

    private void OperateFinish()
    {
        // Only a served customer is finished here; coffee work ends in FinishCoffee instead.
        if (null == m_Customer)
        {
            return;
        }


         //给爱心
        m_Customer.m_HeartsManager.AddHeart();
        m_Customer.ServiceFinish();
        m_State = AssistantState.IDLE;
        m_ActionObject.renderer.enabled = false;

        // Runs before m_Customer is cleared, because it changes that customer's look.
        ChangeCustomerCloth();

        m_Customer = null;

        // If another customer waits, the helper stays in IDLE where it is and the next Update
        // claims that customer; otherwise it walks home.
        Customer cus = FindCustomerToAssist();
        if (null != cus)
        {
            return;
        }

        MoveTask task = new MoveTask();
        task.m_EndPos = m_AssistInfo.m_PosID;
        task.m_EndAnim = "Stand_front";
        task.m_bFreeMove = true;
        
        bool result = TestPath_new.GetSingleton().GetPath(this.m_Pos, m_AssistInfo.m_PosID, ref task.m_pointArray);
        if (!result)
        {
            return;
        }
        //做完之后。。自动去初始状态
        SetMoveTask(task);
    }

    private void FinishCoffee()
    {
        m_State = AssistantState.IDLE;
        PlayAnim("Stand_front");

        SceneEffectRender.m_pIns.PlayCoffeeMachineEffect();
    }

    private void FinishIdle()
    {
        PlayAnim("Stand_front");
    }

    private void PlayAnim(string animName)
    {
        m_AnimName = animName;
        this.gameObject.SendMessage("Sprite_PlayAnim", m_AnimName);

        // Only a different animation resets the timer, so replaying Stand_front keeps counting
        // toward Idle_bore.
        if ("Stand_front" != m_AnimName)
        {
            m_IdleTimer = 0.0f;
        }
    }

    /// <summary>
    /// Tries the main service first; only multi-service helpers then try the extra types in array
    /// order, and the first match sets m_CurrentService.
    /// </summary>
    private Customer FindCustomerToAssist()
    {
        //找服务能力相符的
        Customer cus = LevelManager.m_pIns.GetAssistServeCustomer(m_AssistInfo.m_ServiceType);
        if (null != cus)
        {
            m_CurrentService = m_AssistInfo.m_ServiceType;
            return cus;
        }
        //找服务能力不相符的
        else
        {
            if (m_AssistInfo.m_bMutiService)
            {
                for (int i = 0; i < m_ServiceType.Length; i++)
                {
                    cus = LevelManager.m_pIns.GetAssistServeCustomer(m_ServiceType[i]);
                    if (null != cus)
                    {
                        m_CurrentService = m_ServiceType[i];
                        return cus;
                    }
                }
            }
        }
        

        return null;
    }

    /// <summary>
    /// Same matching rule as FindCustomerToAssist, but answers only whether the type is covered.
    /// </summary>
    public bool ServiceCanBeAssist(ServiceType type)
    {
        
        if (type == m_AssistInfo.m_ServiceType)
        {
            return true;
        }
        else
        {
            if (m_AssistInfo.m_bMutiService)
            {
                for (int i = 0; i < m_ServiceType.Length; i++)
                {
                    if (type == m_ServiceType[i])
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }


    private void ChangeCustomerCloth()
    {
        if (null == m_Customer)
        {
            return;
        }


        // Only services that map to the hair or cloth game change the customer.
        GameType gtype = Common.ServiceToGameType(m_CurrentService);

        if (GameType.Game_NONE == gtype)
        {
            return;
        }

        CustomerInfo cusInfo = m_Customer.m_CusInfo;


        int checkOffset = 0;
        if (cusInfo.m_Sex == SexType.Male)
        {
            checkOffset = 5;

        }
        else
        {
            checkOffset = 0;

        }

        // Integer Range excludes 5, giving 0–4; with the male offset men get indices 5–9 and women
        // 0–4.
        int randomIndex = UnityEngine.Random.Range(0, 5);

        if (gtype == GameType.Game_ChangeHair)
        {
            Debug.LogWarning("   ttt   change hair " + randomIndex);
            m_Customer.ChangeBodyPart(BodyPart.BodyPart_Hair, randomIndex + checkOffset);
        }
        else if (gtype == GameType.Game_ChangeCloth)
        {
            m_Customer.ChangeBodyPart(BodyPart.BodyPart_Body, randomIndex + checkOffset);
        }
        else
        {
            return;
        }
    }

    // 判断协助能不能服务
    private void JudgeAssistCanService()
    {
        if (!m_AssistInfo.m_bMutiService)
        {
            return;
        }

        if (m_AssistLevel <= Common.ProfileTRUE)
        {
            return ;
        }

        // One extra service per level above ProfileTRUE, taken from the front of the static list;
        // two levels above copies the first two entries.
        int num = m_AssistLevel - Common.ProfileTRUE;
        m_ServiceType = new ServiceType[num];

        for (int i = 0; i < num; i++)
        {
            m_ServiceType[i] = m_AssistInfo.m_ArrayServiceType[i];
            Debug.LogWarning(" TFENSI " + m_ServiceType[i]);
        }


    }
}
