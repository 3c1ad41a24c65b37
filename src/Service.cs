///ServiceQuiryType 用户发起服务请求
/// 可以开始移动的服务请求
/// Eg: 用户发起请求之后，在最近的饮料机点击拿饮料，不需要用户拖拽饮料到
///     顾客面前。点击饮料机就自动开始换顾客服务。
///////////////////////////////////////////////////////////////////
public enum ServiceQuiryType
{
    /// <summary>
    /// Numbering starts at 1, so the following members are 2 to 7. The factory below builds no
    /// object for Base_Service.
    /// </summary>
    Base_Service = 1,
    SIT_Service,
    Drag_Service,
    PAY_Service,
    LEAVE_Service,
    BUY_Service,
    SITBACK_Service
}
/// <summary>
/// 服务的基类
/// </summary>
public class Service 
{
    /// <summary>
    /// Each subclass constructor overwrites this value. The factory picks the class from the quiry
    /// type that Common derives from the ServiceType.
    /// </summary>
    public ServiceQuiryType mquiryType = ServiceQuiryType.Base_Service;
    public ServiceType m_serveType     = ServiceType.Service_NONE;
    /// <summary>
    /// The constructor sets this from the service type through Common.ServiceToEquip.
    /// </summary>
    public EquipType m_equipType       = EquipType.Equip_NONE;
    public string m_Pos                = Common.NOSTRING;
    public string m_CustomerID         = Common.NOSTRING;
    public string m_EquipID            = Common.NOSTRING;

    /// <summary>
    /// The subclasses use m_bBegin, m_bDone and m_bEnd as one-shot guards, so BeginService,
    /// DoService and EndService each act at most once per instance.
    /// ServiceManager.StartBuyToyService clears m_bBegin so a paused service can begin again.
    /// </summary>
    public bool m_bBegin               = false;
    public bool m_bEnd                 = false;
    public bool m_bDone                = false;
    /// <summary>
    /// Set only through ServiceManager.RespondService and read back through BeRespond.
    /// </summary>
    public bool m_bRespond             = false;            //响应服务 改变云朵
    
    public Service(ServiceType servtype, string cusID)
    {
        mquiryType = ServiceQuiryType.Base_Service;
        m_serveType = servtype;
        // m_equipType is derived here and exposed through ServiceManager.GetServiceEquipType.
        m_equipType = Common.ServiceToEquip(m_serveType);
        m_Pos       = Common.NOSTRING;
        m_CustomerID= cusID;
        m_EquipID   = Common.NOSTRING;

        m_bBegin    = false;
        m_bEnd      = false;
        m_bDone     = false;
        m_bRespond  = false;
    }

    /// <summary>
    /// The base lifecycle hooks do nothing. Subclasses override the steps they need and inherit
    /// empty behaviour for the rest.
    /// </summary>
    public virtual void BeginService()
    {

    }

    public virtual void DoService()
    {

    }

    public virtual void EndService()
    {

    }

    /// <summary>
    /// By default a service can be neither dragged nor served. ServiceDrag and ServicePay change
    /// these answers.
    /// </summary>
    public virtual bool BCanDrag()
    {
        return false;
    }

    public virtual bool BCanServe()
    {
        return false;
    }

    public virtual void UpdateService()
    {

    }

    
}


public class ServiceSimpleFactory
{
    public ServiceSimpleFactory()
    {

    }

    /// <summary>
    /// Maps the ServiceType to a quiry type and returns a new instance of the matching subclass.
    /// Any other quiry type, including Base_Service, returns null.
    /// </summary>
    public static Service GetService(ServiceType servType, string cusID)
    {
        ServiceQuiryType stype = Common.ServiceToQuiryType(servType);
        if(stype == ServiceQuiryType.SIT_Service)
        {
            return new ServiceSit(servType,cusID);
        }
        else if(stype == ServiceQuiryType.Drag_Service)
        {
            return new ServiceDrag(servType,cusID);
        }
        else if(stype == ServiceQuiryType.PAY_Service)
        {
            return new ServicePay(servType,cusID);
        }
        else if(stype == ServiceQuiryType.LEAVE_Service)
        {
            return new ServiceLeave(servType,cusID);
        }
        else if(stype == ServiceQuiryType.BUY_Service)
        {
            return new ServiceBuy(servType,cusID);
        }
        else if(stype == ServiceQuiryType.SITBACK_Service)
        {
            return new Service_BackSit(servType,cusID);
        }
        else
            return null;
    }
}
