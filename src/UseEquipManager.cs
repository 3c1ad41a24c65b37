/*
 * Applies drag items, a magazine or a coffee, to one customer. BCanUseEquip checks each item
 * against the customer's current service type and, for the magazine, against one already being
 * held. UseDragEquip marks the item in use and hides it. The magazine is then shown on the
 * customer and slows the heart drain by MagazineHeartSpeed; the coffee adds a heart.
 * StopUseDragEquip sends the magazine back to its start position and undoes the speed change.
 */
using UnityEngine;

public class UseEquipManager    //处理消息，装备道具的使用
{
    //外部访问内容
    public bool m_bMagazine;        //客人放杂志行为的状态情况

    private GameObject m_Magazine;    //显示的杂志,给magzine所使用
    /// <summary>
    /// Kept so StopUseDragEquip can look the magazine item up again through LevelManager.
    /// </summary>
    private string m_MagazineID;

    private string m_CustomerID;

    //常用常量数据
    static public Vector4[] MagazineUV = new Vector4[]{new Vector4(974, 27, 50, 40),
                                                       new Vector4(974, 73, 50, 40),
                                                       new Vector4(816, 141, 50, 40),
                                                       new Vector4(816, 186, 50, 40)};

    /// <summary>
    /// Added through SetSpeedRatioDelta on use and negated on stop, so a ratio of 1.0 goes to 0.9
    /// and back to 1.0.
    /// </summary>
    static public float MagazineHeartSpeed = -0.1f;   //杂志情况下，减一点速度

    public void Init(string cusID,GameObject magazine)
    {
        m_bMagazine         = false;
        m_CustomerID        = cusID;

        m_Magazine          = magazine;
    }

    public bool BCanUseEquip(string equipName)      //客人需要和道具进行检测
    {
        //装备类型的数值检查
        if ("Magazine" == equipName)
        {
            if (m_bMagazine)
            {
                return false;
            }

            Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);

            if (null == cus)
            {
                return false;
            }
            //类型判断
            ServiceType serviceType = cus.GetServiceType();
            // The magazine is refused during any of these services.
            if (ServiceType.Service_NONE == serviceType
                || ServiceType.Service_Sit == serviceType
                || ServiceType.Service_BuyItem == serviceType
                || ServiceType.Service_PayMoney == serviceType
                || ServiceType.Service_Leave == serviceType
                || ServiceType.Service_SitBack == serviceType
                || ServiceType.Service_SelectCloth == serviceType
                || ServiceType.Service_Perfume == serviceType)
            {
                return false;
            }

            return true;
        }
        else if ("Coffee" == equipName)   //coffee 随便用
        {
            Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);

            if (null == cus)
            {
                return false;
            }

            //类型判断
            ServiceType serviceType = cus.GetServiceType();
            // The coffee list is shorter, so coffee is allowed during PayMoney, SelectCloth and
            // Perfume while the magazine is not.
            if (ServiceType.Service_NONE == serviceType
                || ServiceType.Service_Sit == serviceType
                || ServiceType.Service_BuyItem == serviceType
                || ServiceType.Service_Leave == serviceType
                || ServiceType.Service_SitBack == serviceType)
            {
                return false;
            }

            return true;
        }

        // Any other item name is refused.
        return false;
    }

    public void SetMagazineRender(bool able)     //设置杂志的sprite显示情况   //逻辑杂志对象与 杂志的显示故意分开
    {
        // The flag changes before the renderer check, so it is updated even when the object has no
        // Renderer.
        m_bMagazine = able;

        Renderer magzineRender = (Renderer)m_Magazine.GetComponent(typeof(Renderer));
        if (null == magzineRender)
        {
            return;
        }

        if (m_bMagazine)
        {
            // The level index selects a row of MagazineUV, which has four entries; with LEVELNONE
            // the previous UV is kept.
            int index = Common.GetLevelIndex(GameRunningData.m_pIns.m_FinalProgressLevel);

            if (Common.LEVELNONE != index)
            {
                m_Magazine.SendMessage("Sprite_RebuildUV", MagazineUV[index]);
            }

            magzineRender.enabled = true;
        }
        else
        {
            magzineRender.enabled = false;
        }
    }

    //装备drag使用相关
    public void UseDragEquip(Equip equip)
    {
        if (null == equip)
        {
            return;
        }

        // Only drag-type items are handled; anything else is ignored.
        if (!equip.BIsType(EquipUseType.EquipUse_Drag))
        {
            return;
        }

        if ("Magazine" == equip.GetEquipName())
        {
            equip.m_UseState = DragEquipState.State_Use;
            equip.EnableRender(false);

            SetMagazineRender(true);

            m_MagazineID = equip.m_ID;
            m_bMagazine = true;

            Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);
            if(null == cus)
            {
                return;
            }

            //心跳变化
            cus.m_HeartsManager.SetSpeedRatioDelta(UseEquipManager.MagazineHeartSpeed);

            // The sound plays only after the customer is found and the speed change has been
            // applied.
            SoundController.m_pIns.PlaySoundByName("Page");
        }
        else if ("Coffee" == equip.GetEquipName())       //increase heart
        {
            //道具的display状态设置为使用中
            equip.m_UseState = DragEquipState.State_Use;
            equip.EnableRender(false);

            Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);

            if (null == cus)
            {
                return;
            }

            // Coffee has no stop path: its item stays hidden and in use until reset elsewhere, for
            // example by DragEquipControl.ResetAllEquip.
            cus.m_HeartsManager.AddHeart();

            SoundController.m_pIns.PlaySoundByName("Drinking");
        }
        else
        {
            Debug.LogWarning("Wrong Equip Use");
        }
    }

    public void StopUseDragEquip()
    {
        // Only a magazine in use has anything to undo.
        if (!m_bMagazine)
        {
            return;
        }

        Equip dragEquip = LevelManager.m_pIns.GetEquip(m_MagazineID);
        if (null == dragEquip)
        {
            return;
        }

        //回复 equip 状态
        dragEquip.m_UseState = DragEquipState.State_CanUse;
        dragEquip.EnableRender(true);
        // The item is restored as usable, visible and at its start position before the customer's
        // magazine display is hidden.
        dragEquip.ResetToInitPos();

        SetMagazineRender(false);
        m_MagazineID = null;
        m_bMagazine = false;

        Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);
        if (null == cus)
        {
            return;
        }

        //reset 回原速度
        cus.m_HeartsManager.SetSpeedRatioDelta(-UseEquipManager.MagazineHeartSpeed);
    }
}
