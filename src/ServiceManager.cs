/*
 * Holds one customer's ordered queue of Service steps; only element 0 is active. Every forwarding
 * method treats a null or empty list as "no service" and returns false, Service_NONE or
 * Equip_NONE. ChangeService pops the head, and StartBuyToyService inserts a buy step and a
 * sit-back step in front of the current one.
 */
using System.Collections.Generic ;

public class ServiceManager
{
    public List<Service> m_ServiceList          = null;             //服务列表

    public ServiceManager()
    {

    }
    
    //----------------------外部数据调用----------------------------
    public void SetServiceList(List<Service> list)
    {
        // Stores the caller's list reference, so later changes the caller makes to that list show
        // up here.
        m_ServiceList = list;
    }

    public void BeginService()
    {
        if(null == m_ServiceList || m_ServiceList.Count <= 0 )
        {
            return ;
        }
        m_ServiceList[0].BeginService();
    }

    public void UpdateService()
    {
        if(null == m_ServiceList || m_ServiceList.Count <= 0 )
        {
            return ;
        }
        m_ServiceList[0].UpdateService();
    }

    public void DoService()
    {
        if(null == m_ServiceList || m_ServiceList.Count <= 0 )
        {
            return ;
        }
        m_ServiceList[0].DoService();
    }

    public void EndService()
    {
        if(null == m_ServiceList || m_ServiceList.Count <= 0 )
        {
            return ;
        }
        // EndService is followed by BeginService on whatever is now at the head. If the ended step
        // removed itself through ChangeService, this begins the next step. Otherwise the call
        // reaches the already-begun head, and its m_bBegin guard makes it do nothing.
        m_ServiceList[0].EndService();
        BeginService();
    }

    public bool BCanDrag()
    {
        if(null == m_ServiceList || m_ServiceList.Count <= 0 )
        {
            return false;
        }
        return m_ServiceList[0].BCanDrag();
    }

    public bool BCanServe()
    {
        if(null == m_ServiceList || m_ServiceList.Count <= 0 )
        {
            return false;
        }
        return m_ServiceList[0].BCanServe();
    }

    public ServiceType GetServiceType()
    {
        if(null == m_ServiceList || m_ServiceList.Count <= 0 )
        {
            return ServiceType.Service_NONE;
        }
        return m_ServiceList[0].m_serveType;
    }

    public EquipType GetServiceEquipType()
    {
        if(null == m_ServiceList || m_ServiceList.Count <= 0 )
        {
            return EquipType.Equip_NONE;
        }
        return m_ServiceList[0].m_equipType ;
    }

    public bool BeRespond()
    {
        if(null == m_ServiceList || m_ServiceList.Count <= 0 )
        {
            return false;
        }
        return m_ServiceList[0].m_bRespond;
    }

    public void ChangeService()
    {
        if(null == m_ServiceList || m_ServiceList.Count <= 0)
        {
            return ;
        }
        // Removing the head promotes the next step but does not begin it; EndService handles that.
        m_ServiceList.RemoveAt(0);
    }

    public void RespondService()
    {
        if(null == m_ServiceList || m_ServiceList.Count <= 0 )
        {
            return ;
        }
        m_ServiceList[0].m_bRespond = true;
    }

    public void ForceClearService(string cusID)
    {
        // Drops the whole queue and replaces it with a single leave step, which is not begun here.
        m_ServiceList = null;
        m_ServiceList = new List<Service>();
        Service service = ServiceSimpleFactory.GetService(ServiceType.Service_Leave,cusID);
        m_ServiceList.Add(service);
    }

    //购买玩具状态开始
    public bool BCanBuyToy()
    {
        if(null == m_ServiceList || m_ServiceList.Count <= 0 )
        {
            return false;
        }

        // A buy can start only while the current step has not reached DoService.
        if(m_ServiceList[0].m_bDone)
        {
            return false;
        }
        return true;
    }

    public void StartBuyToyService(string cusID)
    {
        if(null == m_ServiceList || m_ServiceList.Count <= 0 )
        {
            return ;
        }
        // Example: queue [X, Y] becomes [Buy, SitBack, X, Y], with X's m_bBegin cleared so that X
        // begins again once the two inserted steps finish. Neither inserted step is begun here.
        m_ServiceList[0].m_bBegin = false;

        Service service =  ServiceSimpleFactory.GetService(ServiceType.Service_BuyItem,cusID);
        m_ServiceList.Insert(0,service);

        service = ServiceSimpleFactory.GetService(ServiceType.Service_SitBack,cusID);
        m_ServiceList.Insert(1,service);
    }
}
