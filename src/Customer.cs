/*
 * Runs one customer as a Unity component. Awake builds its helper managers and places it at the
 * start point, and Init then loads its type data and hands named child objects to those helpers.
 * Each frame, Update ticks the hearts and service managers and, while in MOVE state, steps the
 * MoveUnit and re-applies the position. Movement is a chain: SetMoveTask heads for the first
 * point, the MoveUnit calls ReachOne on arrival, and ReachOne either moves on to the next point or
 * ends the task and starts the next service. Most placement goes through SetPos, which keeps the
 * transform, the collider registry and the figure in step.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plain holder for a customer's appearance part IDs and cloth types; the constructor starts with
/// no mask and the small original hair and body types.
/// </summary>
public class CustomerFigure
{
  public int m_Type;
  public int m_HeadID;
  public int m_HairID;
  public int m_MaskID;
  public int m_ClothID;
  public int m_NeckID;
  

  public ClothType m_HairType;
  public ClothType m_ClothType;
  public ClothType m_MaskType;

  public CustomerFigure()
  {
    m_MaskID = Common.BodyNone;
    m_ClothID = 0;
    m_HairType = ClothType.Hair_Small_Ori;
    m_ClothType = ClothType.Body_Small_Ori;
    m_MaskType = ClothType.Cloth_Mask_NONE;
  }
}

public class Customer : MonoBehaviour
{
  // Enum
  public enum CustomerState
  {
    MOVE,
    DRAG,    
    SIT,    
    STAND
  }

  //Public
  public CustomerState m_State = Customer.CustomerState.STAND;  // Customer state

  public string m_ID;
  public string m_TypeID;

  /// <summary>
  /// A path point ID that TestPath_new.GetPos resolves to coordinates, not a coordinate itself;
  /// ResetCusPos, GetUsePos and ForceLeave all return the customer to this point.
  /// </summary>
  public string m_Pos;
  /// <summary>
  /// ID of the equip the customer is on, looked up through LevelManager.GetEquip; DragToEquip
  /// releases it before taking a new one, and BCanBuyToy reads it.
  /// </summary>
  public string m_EquipID;


  public CustomerInfo m_CusInfo;
  public ServiceManager m_ServiceManager;

  public int m_TargetPos; // target position ID

  public int m_Money;
  public int m_ToyMoney;

  public float m_MoneyRatio;

  /// <summary>
  /// Set only by CustomerEnd; CustomerManage.BAllCustomerFinish waits for every customer to have
  /// it.
  /// </summary>
  public bool m_bFinish;
  /// <summary>
  /// Set when payment finishes; CustomerManage.DisplayCusDoneServe shows only customers with this
  /// flag.
  /// </summary>
  public bool m_bServiceDone;
  public bool m_bStartLeave;
  /// <summary>
  /// StartBuyToyService sets both toy flags, and either one makes BCanBuyToy fail, so a customer
  /// buys at most once.
  /// </summary>
  public bool m_bInBuyToy;
  public bool m_bHasBuyToy;

  public FigureManager m_FigureManager;
  public HeartsManager m_HeartsManager;
  public CustomerEffect m_CustomerEffect;
  public UseEquipManager m_UseEquipManager;
  public CustomerMood m_MoodState; 

  //Private
  private MoveUnit m_move;
  /// <summary>
  /// The active path; ReachOne advances its m_index and reads its end point and end animation.
  /// </summary>
  private MoveTask m_task;

  /// <summary>
  /// The helpers are created here so they exist before Init uses them. Setting callFunc to ReachOne
  /// makes each finished leg continue the move task.
  /// </summary>
  void Awake()
  {
    m_ServiceManager = new ServiceManager();
    m_HeartsManager = new HeartsManager();
    m_FigureManager = new FigureManager();
    m_CustomerEffect = new CustomerEffect();
    m_UseEquipManager = new UseEquipManager();

    m_Money = 0; 
    m_ToyMoney = 0;
    m_MoneyRatio = 1.0f;
    m_bFinish = false;
    m_bServiceDone = false;
    m_bInBuyToy = false;
    m_bHasBuyToy = false;
    m_bStartLeave = false;

    m_Pos = Common.STARTPOS;
    m_move = new MoveUnit();
    m_move.callFunc = ReachOne;
    m_move.m_curPos = TestPath_new.GetSingleton().GetPos(m_Pos);
    SetPos(m_move.m_curPos,false,false);
  }

  /// <summary>
  /// Must run after Awake. It fetches the type info for typeID, builds the figure from its index
  /// and sex, then finds the child objects by fixed names and passes them to the hearts, figure,
  /// equip-use and effect helpers.
  /// </summary>
  public void Init(string ID , string typeID)
  {
    m_ID = ID;
    m_TypeID = typeID;
    
    //init CustomerInfo
    m_CusInfo = CustomerStaticData.GetSingleTon().GetCustomerInfo(m_TypeID);

    if (null == m_CusInfo)
    {
      Debug.LogWarning("顾客类型 信息为空 ID为：" + m_TypeID);
    }

    //初始化形象
    m_FigureManager.InitSprite(m_CusInfo.m_Index, m_CusInfo.m_Sex,m_ID);

    //save hearts sprite node
    Transform node = gameObject.transform.Find(HeartsManager.SpriteName);
    if (null == node)
    {
      Debug.LogWarning("Sprite Hearts is  null");
    }
    GameObject heartsAnim = node.gameObject;
    m_HeartsManager.Init(m_ID, heartsAnim, m_CusInfo.m_PatientType);
    
    // save target sprite node
    node = gameObject.transform.Find("Target");
    if (null == node)
    {
      Debug.LogWarning("Sprite Target is  null");
    }
    GameObject target = node.gameObject;
    // save angry sprite node
    node = gameObject.transform.Find("AngryFace");
    if (null == node)
    {
      Debug.LogWarning("Sprite AngryFace is null");
    }
    GameObject angry = node.gameObject;

    // drag to equip animation node
    node = gameObject.transform.Find("DragToEquipTip");
    if (null == node)
    {
      Debug.LogWarning("Sprite DragToEquipTip is null");
    }
    GameObject dragEquip = node.gameObject;
    // The target, angry-face and drag tip objects go to the figure manager in one call.
    m_FigureManager.SetTarget(target,angry,dragEquip);

    // Read book node 
    node = gameObject.transform.Find("Read_Book");
    if (null == node)
    {
      Debug.LogWarning("Sprite  Book is null");
    }
    GameObject book = node.gameObject;
    m_UseEquipManager.Init(m_ID,book);


    // customer effect
    node = gameObject.transform.Find("HeartAnim");
    if (null == node)
    {
      Debug.LogWarning("Heart Anim is null");
    }
    GameObject heart_effect = node.gameObject;
    node = gameObject.transform.Find("Bag");
    if (null == node)
    {
      Debug.LogWarning("Bag Anim is null");
    }
    GameObject bag = node.gameObject;
    m_CustomerEffect.Init(heart_effect,bag);
  }

  /// <summary>
  /// Receives the ordered list built by CustomerManage.buildServeList.
  /// </summary>
  public void SetServeList(List<Service> servlist)
  {
    m_ServiceManager.SetServiceList(servlist);
  }


  /// <summary>
  /// The service manager is asked to begin and update on every frame. Position is re-applied only
  /// in MOVE state, after the move unit steps, so that the collider and figure follow.
  /// </summary>
  void Update()
  {
    m_HeartsManager.Update();
    m_ServiceManager.BeginService();
    m_ServiceManager.UpdateService();
    
    if (m_State == CustomerState.MOVE)
    {
      m_move.Update();
      SetPos(m_move.m_curPos,false,false);
    }
  }

  public void SetState(CustomerState state)
  {
    m_State = state;
  }

  public bool BCanDrag()
  {
    return m_ServiceManager.BCanDrag();
  }

  public bool BCanServe()
  {
    return m_ServiceManager.BCanServe();
  }

  public bool BeRespond()
  {
    return m_ServiceManager.BeRespond();
  }

  public ServiceType GetServiceType()
  {
    return m_ServiceManager.GetServiceType();
  }

  public EquipType GetServiceEquipType()
  {
    return m_ServiceManager.GetServiceEquipType();
  }

  public void RespondService()
  {
    m_ServiceManager.RespondService();
  }

  /// <summary>
  /// Frees the previous equip, plays the new equip's use animation and places the customer at its
  /// use point. It stores that point ID in m_Pos so later resets come back here, applies the
  /// equip's heart speed, marks the equip taken, and then starts the service.
  /// </summary>
  public void DragToEquip(Equip equip)
  {
    Equip old = LevelManager.m_pIns.GetEquip(m_EquipID);
    if (null != old) {
      old.SetCustomer(false,null);
    }
    //anim
    PlayAnim(equip.GetEquipUseAnim());
    //pos
    SetPos(equip.GetEquipUsePos());
    m_Pos = equip.m_PosUse;

    //log which equip customer used
    m_EquipID = equip.m_ID;
    //set the hearts reduce speed
    m_HeartsManager.SetEquipRatio(equip.GetHeartSpeed());

    // set equip cusID
    equip.SetCustomer(true,m_ID);

    // begin service
    m_ServiceManager.DoService();
  }

  public void ServiceFinish()
  {
    m_ServiceManager.EndService();
  }

  /// <summary>
  /// Snaps the customer back to the point named by m_Pos.
  /// </summary>
  public void ResetCusPos()
  {
    Vector2 pos = TestPath_new.GetSingleton().GetPos(m_Pos);
    SetPos (pos);
  }

  public void ChangeService()
  {
    m_ServiceManager.ChangeService();
  }

  /// <summary>
  /// Returns false and changes nothing when the task manager won't allow removal. A customer being
  /// dragged is first put back at m_Pos. Its services are then cleared, the drag is stopped, and
  /// the leave is counted at the level.
  /// </summary>
  public bool ForceLeave()
  {
    bool can = RoleMove.m_pIns.m_taskManager.BCanRemoveCus(m_ID);
    
    if (!can) {
      return false;
    } 

    if (m_State == CustomerState.DRAG)
    {
      SetPos(TestPath_new.GetSingleton().GetPos(m_Pos));
    }

    m_ServiceManager.ForceClearService(m_ID);
    InputManager.m_pIns.StopDragCus(m_ID);
    
    LevelManager.m_pIns.AddLeaveNum();
    return true;
  }

  public void AddMoney(int money)
  {
    m_Money += money;
  }

  public void CustomerPayFinish()
  {
    m_bServiceDone = true;
  }

  public void CustomerEnd()
  {
    m_bFinish = true;
    m_FigureManager.SetActive(false);
    gameObject.SetActiveRecursively(false);
  }

  public void SetRenderEnable(bool able)
  {
    gameObject.active = able;
    m_FigureManager.SetActive(able);
  }

  public bool BCanUseEquip(string equipName)
  {
    return m_UseEquipManager.BCanUseEquip(equipName);
  }

  public Vector2 GetUsePos()
  {
    return TestPath_new.GetSingleton().GetPos(m_Pos);
  }

  public void UseDragEquip(Equip equip)
  {
    m_UseEquipManager.UseDragEquip(equip);
  }

  public void StopUseDragEquip()
  {
    m_UseEquipManager.StopUseDragEquip();
  }

  public void StartBuyToyService()
  {
    m_bInBuyToy = true;
    m_bHasBuyToy = true;
    m_ServiceManager.StartBuyToyService(m_ID);
  }

  /// <summary>
  /// True only when the customer is not buying, has not bought, is not leaving and is not angry,
  /// sits on an equip of type Equip_WaitChair, and the service manager agrees. A missing equip also
  /// gives false.
  /// </summary>
  public bool BCanBuyToy()
  {
    if (m_bInBuyToy || m_bHasBuyToy || m_bStartLeave || CustomerMood.ANGRY == m_MoodState) {
      return false;
    }

    Equip waitEquip = LevelManager.m_pIns.GetEquip(m_EquipID);
    if (null == waitEquip) {
      return false;
    }

    if (EquipType.Equip_WaitChair != waitEquip.GetEquipType()) {
      return false;
    }

    return m_ServiceManager.BCanBuyToy();
  }

  public CustomerFigure GetCusFigure()
  {
    return m_FigureManager.GetCusFigure();
  }

  public void PlayEffectAnim(string animName)
  {
    m_CustomerEffect.PlayEffectAnim(animName);
  }

  /// <summary>
  /// Nothing happens when the mood is unchanged. The new mood is stored even with no active
  /// service, but the target content and the angry face are refreshed only while a service is
  /// active.
  /// </summary>
  public void SetMoodState(CustomerMood state)
  {
    if(state == m_MoodState) return;
    m_MoodState = state;
      
    ServiceType type = GetServiceType();
    if(ServiceType.Service_NONE == type) return;

    m_FigureManager.SetTargetContent(type,m_FigureManager.m_bTargetShowEquip);

    if (CustomerMood.ANGRY == state) {
      m_FigureManager.EnableAnryFace(true);
    }
    else {
      m_FigureManager.EnableAnryFace(false);
    }
  }

  /////////////////////////////////////////////
  /// Mesh Sprite 
  /////////////////////////////////////////////

  private void Sprite_NotifyFrame(int index)
  {
    m_FigureManager.NotifyFrameChange(index);
  }

  public void PlayAnim(string animName)
  {
    m_FigureManager.SetAnimName(animName);
  }

  public void ChangeBodyPart(BodyPart part,int ID)
  {
    m_FigureManager.ChangeBodyPart(part,ID);
  }

  /// <summary>
  /// By default z takes the y value so depth follows screen height; for example, (100,-50) becomes
  /// (100,-50,-50). bTop sets z to minus the camera's orthographic size, and bTopUI overrides both
  /// with topDepth. m_curPos is updated too, so the next Move starts from here.
  /// </summary>
  public void SetPos(Vector2 pos ,bool bTop = false, bool bTopUI = false, float topDepth = 0.0f)
  {
    m_move.m_curPos = pos;

    if (!bTop) {	
      gameObject.transform.position = new Vector3(pos.x,pos.y,pos.y);		
    } else {
      //paint when power animation
      gameObject.transform.position = new Vector3(pos.x,pos.y,- Camera.main.orthographicSize);
    }

    //ui render depth
    if (bTopUI) {
      gameObject.transform.position = new Vector3(pos.x,pos.y,topDepth);
    }

    ColliderManager.m_pIns.UpdateCustomer(m_ID,pos);
    m_FigureManager.UpdatePosition(gameObject.transform.position);
  }

  /// <summary>
  /// The depth is added to the current z rather than replacing it, so repeated calls add up.
  /// </summary>
  public void SetDepthAndScale(float depth, float scale)
  {
    Vector3 pos = gameObject.transform.position;
    pos.z += depth;
    gameObject.transform.position = pos;

    m_FigureManager.UpdatePosition(gameObject.transform.position);
    m_FigureManager.SetScale(new Vector3(scale,scale,1.0f));
  }


  /////////////
  // move
  /////////////
  public void ReachOne()
  {
    m_task.m_index ++;

    if( m_task.m_index >= m_task.m_pointArray.Length )
    {
      m_task.m_bDone = true;
      m_Pos = m_task.m_EndPos;

      if (Common.NOSTRING != m_task.m_EndAnim) {
        PlayAnim(m_task.m_EndAnim);
      }
      
      // task done begin service 
      m_ServiceManager.DoService();
      return;
    }
    
    Move(m_task.m_pointArray[m_task.m_index]);
  }

  /// <summary>
  /// Points closer than 0.001 units are reached at once and the callback runs straight away.
  /// ReachOne can then call Move again, so consecutive identical points are used up recursively in
  /// a single call.
  /// </summary>
  public void Move(string posID)
  {
    Vector2 endPos = TestPath_new.GetSingleton().GetPos(posID);

    //两个位置相差很小直接设定
    if (Vector2.Distance(m_move.m_curPos, endPos) < 0.001f)
    {
      SetPos(endPos);
      if (m_move.callFunc != null)
      {
        m_move.callFunc();
      }

      return;
    }

    m_move.m_bMove = true;
    m_move.m_targetPos = endPos;  
    m_move.m_startPos = m_move.m_curPos;

    //move direction
    m_move.m_moveDir = m_move.m_targetPos - m_move.m_startPos;
    m_move.m_moveDir.Normalize();

    // 0.5774 is about tan 30°, so a move counts as vertical only when it is more than 60° from
    // horizontal. For example, dir (0.4, -0.9) gives 0.9*0.5774 = 0.52 > 0.4, so Walk_front plays.
    if (Mathf.Abs(m_move.m_moveDir.y) * 0.5774f > Mathf.Abs(m_move.m_moveDir.x))
    {
      // A positive y moves up the screen, away from the viewer.
      if (m_move.m_moveDir.y > 0.0f)
      {
        PlayAnim("Walk_back"); 
      }
      else
      {
        PlayAnim("Walk_front");
      }
    }
    else
    {
      if (m_move.m_moveDir.x > 0.0f)
      {
        PlayAnim("Walk_right"); 
      }
      else
      {
        PlayAnim("Walk_left");
      }
    }
  }

  /// <summary>
  /// Reads m_pointArray[0], so the task needs at least one point. ReachOne increments the task's
  /// own m_index, which should therefore start at 0 to match this first leg.
  /// </summary>
  public void SetMoveTask(MoveTask task)
  {
    m_task = task;
    m_State = CustomerState.MOVE;
    Move(m_task.m_pointArray[0]);
  }

  public void SetParentNode(GameObject obj)
  {
    gameObject.transform.parent = obj.transform;
    m_FigureManager.SetParentNode(obj);
  }

 
  /// <summary>
  /// customer sound 
  /// </summary>
  public void CusPlaySound(string soundName)
  {
    if (soundName == "Drag")
    {
      if (m_CusInfo.m_Sex == SexType.Female)
      {
        SoundController.m_pIns.PlaySoundByName("F_Drag");
      }
      else
      {
        SoundController.m_pIns.PlaySoundByName("M_Drag");
      }
    }
    else if (soundName == "DragBack")
    {
      if (m_CusInfo.m_Sex == SexType.Female)
      {
        SoundController.m_pIns.PlaySoundByName("F_DragBack");
      }
      else
      {
        SoundController.m_pIns.PlaySoundByName("M_DragBack");
      }
    }
    else if ("AddHeart" == soundName)
    {
      if (m_CusInfo.m_Sex == SexType.Female)
      {
        SoundController.m_pIns.PlaySoundByName("F_AddHeart");
      }
      else 
      {
        SoundController.m_pIns.PlaySoundByName("M_AddHeart");
      }
    }
    else if ("SubHeart" == soundName)
    {
      if (m_CusInfo.m_Sex == SexType.Female)
      {
        SoundController.m_pIns.PlaySoundByName("F_SubHeart");
      }
      else
      {
        SoundController.m_pIns.PlaySoundByName("M_SubHeart");
      }
    }
    else if ("LeaveScene" == soundName)
    {
      // The leave sound plays only when the hearts are at the maximum.
      if (HeartsManager.MaxHeartsNum != m_HeartsManager.m_Hearts)
      {
        return;
      }

      if (m_CusInfo.m_Sex == SexType.Female)
      {
        SoundController.m_pIns.PlaySoundByName("F_LeaveScene");
      }
      else
      {
        SoundController.m_pIns.PlaySoundByName("M_LeaveScene");
      }
    }
    else if ("CustomerEnter" == soundName)
    {
      SoundController.m_pIns.PlaySoundByName("CustomerEnter");
    }
  }
}
