/*
 * Creates customers from the prefab, registers them under generated IDs and builds each one's
 * service list. The list is Sit, then the must and random services allowed at the current level
 * sorted by sequence ID, then PayMoney and Leave. Every three seconds Update may start one toy
 * purchase. The other methods count, query or act on all registered customers.
 */
using UnityEngine;
using System.Collections.Generic;


public class CustomerManage  {

  /// <summary>
  /// Static, so IDs keep rising across every CustomerManage instance and are not reused.
  /// </summary>
  static int m_CusID = 0;

  public Dictionary<string,Customer> m_CustomerMap; //Customer Map

  public int m_ServedNum; 
  public int m_LeaveNum;
  public int m_CreateNum;
  private float m_timer;

  public CustomerManage()
  {
    m_CustomerMap = new Dictionary<string,Customer>();
  }

  /// <summary>
  /// no customer can be add
  /// </summary>
  bool BCanCreateCustomer()
  {
    LevelLogicInfo logic = LevelManager.m_pIns.GetLevelInfo();
    if(null == logic) return false;

    if(m_CreateNum >= logic.m_CustomerNum )
    {
      return false;
    }

    return true;
  }

  public void AddCustomer()
  {
    if(!BCanCreateCustomer())
    {
      return;
    }

    Customer customer = CreateCustomer();
    
    InitCustomerService(customer);
  }


/// <summary>
/// create customer
/// </summary>
  public Customer CreateCustomer(int cID = -1)
  {
    //begin start position H
    Vector2 pos = TestPath_new.GetSingleton().GetPos("H");
    Vector3 StartPos = new Vector3(pos.x,pos.y,pos.y);

    //instanitiate 
    GameObject cusInstanse = (GameObject)GameObject.Instantiate(Prefabs.m_pIns.m_Customer,StartPos, Quaternion.identity);
    
    //add ID 
    m_CusID ++;
    string cusID = Common.CUSTOMER + m_CusID;
    
    //take customer script 
    Customer customer = (Customer)cusInstanse.GetComponent(typeof(Customer));
    //customer can't take script
    if( null == customer){
      // The counter has already been incremented, so this ID is skipped.
      GameObject.Destroy(cusInstanse);
      return null;
    }

    m_CustomerMap.Add(cusID,customer);
    
    //add collider
    //ground
    ColliderManager.m_pIns.AddCustomer(cusID,pos,Common.CustomerSize);

    //random type
    int cusType = Random.Range(1, 11);

    //test number
    if (-1 != cID) {
      cusType = cID;
    }

    if (cusType > 0 && cusType < 7)
    {
      //init customer
      customer.Init(cusID,"Woman" + cusType );
    }
    else if (cusType > 6 && cusType < 11)
    {
      cusType = cusType - 6;
      customer.Init(cusID,"Man" + cusType);
    }
    else
    {
      Debug.LogWarning("Random  out of Range");
    }
  
    m_CreateNum ++;

    return customer;
  }

  private void InitCustomerService(Customer cus)
  {
    List<Service> servlist = null;
    buildServeList(ref servlist,cus.m_ID);
    cus.SetServeList(servlist);
  }

  /// <summary>
  /// Must services above the current level are skipped, and entries past m_ServerNumPreCustomer are
  /// dropped. randNum fills the rest; RANDOM_ALL discards the must entries and draws the full count
  /// from the whole list.
  /// </summary>
  private void buildServeList(ref List<Service> servlist,string cusID)
  {
    servlist = new List<Service>();
    //add sit service
    Service ser = ServiceSimpleFactory.GetService(ServiceType.Service_Sit,cusID);
    servlist.Add(ser);

    List<KeyValuePair<int,ServiceType>> serverList = new List<KeyValuePair<int,ServiceType>>();
    //must have service
    List<ServiceType> mustList = ServiceStaticData.GetSingleton().GetServiceMustList();
    for (int i = 0; i < mustList.Count; i ++) {
      ServiceInfo info = ServiceStaticData.GetSingleton().GetServiceInfo(mustList[i]);
      
      if (info.m_iGivenLevel > LevelManager.m_pIns.GetCurLevelID()) {
        continue;
      }

      if (serverList.Count >= LevelManager.m_pIns.m_LevelInfo.m_ServerNumPreCustomer) {
        continue;
      }

      serverList.Add(new KeyValuePair<int, ServiceType>(info.m_SequenceID, mustList[i]));
    }

    //random service num
    int randNum = LevelManager.m_pIns.m_LevelInfo.m_ServerNumPreCustomer - serverList.Count;
    List<ServiceType> randList = ServiceStaticData.GetSingleton().GetServiceRandomList();
    //random for random count 
    if (ServiceRandomType.RANDOM_ALL == LevelManager.m_pIns.m_LevelInfo.m_RandomType) {
      serverList.Clear();
      randNum = LevelManager.m_pIns.m_LevelInfo.m_ServerNumPreCustomer;
      randList = ServiceStaticData.GetSingleton().GetServiceAllList();
    }

    //optional service help
    bool[] mark = new bool [randList.Count];
    int total = 0;
    for (int i = 0; i < randList.Count; i ++ ) {
      ServiceInfo info = ServiceStaticData.GetSingleton().GetServiceInfo(randList[i]);
      if (info.m_iGivenLevel > LevelManager.m_pIns.GetCurLevelID()) {
        mark[i] = false;
      } else {
        mark[i] = true;
        total ++;
      }
    }

    // When more draws are needed than there are eligible entries, total is raised. A draw that
    // lands past the last unmarked entry then adds nothing, so the list comes out shorter.
    if (randNum > total) {
      total = randNum;
    }

    for (int i= 0; i < randNum; i ++) 
    {
      // The draw's range shrinks by one each round to match the entries still marked. The inner
      // loop picks the rand-th one still marked and unmarks it, so nothing is picked twice. For
      // example, with 4 eligible entries, round 0 draws from 0 to 3 and round 1 from 0 to 2.
      int rand = Random.Range(0,total -i);
      int mark_num = 0;
      for (int j = 0; j< randList.Count; j ++) {
        if (!mark[j]) continue;

        if (mark_num == rand) {
          ServiceInfo info = ServiceStaticData.GetSingleton().GetServiceInfo(randList[j]);
          serverList.Add (new KeyValuePair<int,ServiceType>(info.m_SequenceID , randList[j]));
          mark[j] = false;
        }
        mark_num ++;
      }
    }
    //rand must and optional service help
    serverList.Sort((s1,s2)=>{
      return (s1.Key.CompareTo(s2.Key));
    });

    for (int i = 0; i < serverList.Count; i ++) {
      ser = ServiceSimpleFactory.GetService(serverList[i].Value, cusID);
      servlist.Add(ser);
    }

    serverList.Clear();

    //add pay money
    ser = ServiceSimpleFactory.GetService(ServiceType.Service_PayMoney,cusID);
    servlist.Add(ser);
    //add leave service
    ser = ServiceSimpleFactory.GetService(ServiceType.Service_Leave,cusID);
    servlist.Add(ser);
  }

  /// <summary>
  /// The timer is reset to zero rather than reduced, so checks run about every 3 seconds. Without
  /// an equip named ToyCabinet nothing happens.
  /// </summary>
  public void Update()
  {
    m_timer += Time.deltaTime;
    if (m_timer < 3.0f) {
      return;
    }

    m_timer = 0.0f;

    //search the buy customer
    Equip toyCabinet = LevelManager.m_pIns.GetEquip("ToyCabinet");
    if (null == toyCabinet) {
      return;
    }

    foreach (KeyValuePair<string,Customer> pair in m_CustomerMap) {

      if(InputManager.m_pIns.BIsDragingCus(pair.Value.m_ID))
      {
        continue;
      }

      if (!pair.Value.BCanBuyToy()) {
        continue;
      }
 
      // The first customer who is not being dragged and can buy gets a 50% chance. Either way the
      // scan stops, so at most one customer starts buying per check, and after a failed roll no
      // one else is tried.
      if (0 != Random.Range(0, 2)) {
        return;
      }
      pair.Value.StartBuyToyService();
      return;
    }
  }

  public Customer GetCustomer(string cusID)
  {
    if (!m_CustomerMap.ContainsKey(cusID)) {
      return null;
    }

    return m_CustomerMap[cusID];
  }

  /// <summary>
  /// True for an empty map.
  /// </summary>
  public bool BAllCustomerFinish()
  {
    foreach (KeyValuePair<string,Customer> pair in m_CustomerMap)
    {
      if (!pair.Value.m_bFinish) {
        return false;
      }
    }

    return true;
  }

  public void AddServedNum()
  {
    m_ServedNum ++;
  }

  public void AddLeaveNum()
  {
    m_LeaveNum ++;
  }

  /// <summary>
  /// Returns the first customer in map order that has not yet been responded to, whose current
  /// service is the given type, and that can be served; otherwise null.
  /// </summary>
  public Customer GetAssistServeCustomer(ServiceType type)
  {
    foreach (KeyValuePair<string,Customer> pair in m_CustomerMap)
    {
      if (pair.Value.BeRespond()) {
        continue;
      }

      if (pair.Value.GetServiceType() != type) {
        continue;
      }

      if (!pair.Value.BCanServe()) {
        continue;
      }

      return pair.Value;
    }

    return null;
  }

  /// <summary>
  /// Served customers are counted first, because the height of row 0 depends on the total. They are
  /// then laid out eight to a row: x is count%8 and y is count/8. For example, count 10 gives x 2
  /// and y 1, so the customer goes to (-150,-195). Customers past the sixteenth keep their previous
  /// position.
  /// </summary>
  public void DisplayCusDoneServe()
  {
    GameObject panel = GameObject.Find("FinishPanel");
    GameObject parentNode = GameObject.Find("CustomerAttachDisplay");

    int totalNum =0;
    foreach (KeyValuePair<string, Customer> pair in m_CustomerMap)
    {
      if (!pair.Value.m_bServiceDone) {
        continue;
      }

      totalNum ++;
    }

    int count = 0;
    foreach (KeyValuePair<string, Customer> pair in m_CustomerMap) { 
      if (!pair.Value.m_bServiceDone) {
        continue;
      }

      pair.Value.SetRenderEnable(true);
      pair.Value.SetState(Customer.CustomerState.STAND);
      int y = count/8; 
      int x = count%8;
      
       if ( 0 == y) {
        int w = -170;
        if (totalNum > 8) {
          w = -145;
        }
        pair.Value.SetPos(new Vector2(x*45 - 265,w ), true, true, -500); 
      } else if (1 == y) {
        pair.Value.SetPos(new Vector2(x*45 - 240,- 195 ), true,true, -500); 
      }
     
      if (null != panel && null != parentNode) {
          pair.Value.SetParentNode(parentNode);
          // Applied after the -500 depth, so count 10 ends at z -512; later slots get smaller z.
          pair.Value.SetDepthAndScale(-y*10 - x, 0.9f);
      }

      count ++;  
    }

    // The holder node is attached to the panel with a fixed local offset and scale only after all
    // the customers have been placed under it.
    if (null != panel  && null != parentNode){
      parentNode.transform.parent = panel.transform;
      parentNode.transform.localPosition = new Vector3(12, -2, -50);
      parentNode.transform.localScale = new Vector3(0.6f, 0.6f, 0.3f);
    }
  }

  /// <summary>
  /// Customers who have started leaving are skipped.
  /// </summary>
  public void AllCustomerAddHeart()
  {
    foreach (KeyValuePair<string, Customer> pair in m_CustomerMap) { 
      if (pair.Value.m_bStartLeave) {
        continue;
      }
      pair.Value.m_HeartsManager.AddHeart();
    }
  }

  public void AllCustomerHeartSpeedDelta(float deltaSpeed)
  {
    foreach (KeyValuePair<string, Customer> pair in m_CustomerMap) {
      if (pair.Value.m_bStartLeave) {
        continue;
      }
      pair.Value.m_HeartsManager.SetSpeedRatioDelta(deltaSpeed);
    }
  }

  /// <summary>
  /// Appends, without clearing, the IDs of customers who are not leaving and whose current service
  /// is PayMoney.
  /// </summary>
  public void GetPayCustomerList(List<string>cusList)
  {
    foreach (KeyValuePair<string, Customer> pair in m_CustomerMap) { 
      if (pair.Value.m_bStartLeave) {
        continue;
      }

      if (pair.Value.GetServiceType() != ServiceType.Service_PayMoney) {
        continue;
      }

      cusList.Add(pair.Key);
    }
  }
}
