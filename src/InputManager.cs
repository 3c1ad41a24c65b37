/*
 * Turns mouse input into game actions every frame while enabled. A press on equipment is first
 * offered in turn to a drag-control task, a click-use equip, the cashier and a seat, and stops at
 * the first that accepts it. Separately, a press starts dragging a customer or, failing that, a
 * draggable equip. While the button is held the object follows the pointer and snaps to a valid
 * target. Release drops it on that target or sends it back. The drag state lives in m_opState,
 * m_DragObjType, DragObjID and AbsorbObjID, and every path that ends a drag clears all four
 * together.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class InputManager : MonoBehaviour
{

    public enum OperateState
    {
        Op_None = 1,
        Op_Drag = 2
    }

    private enum DragObjType
    {
        Type_None = 1,
        Type_Customer = 2,
        Type_Equip = 3
    }

    public GameObject UIobj;
    // drag

    public static InputManager m_pIns = null;
    private OperateState m_opState = OperateState.Op_None;
    private DragObjType m_DragObjType = DragObjType.Type_None;

    /// <summary>
    /// ID of the customer or equip being dragged; null when nothing is held.
    /// </summary>
    private string DragObjID = null;
    /// <summary>
    /// Snap target for the current drag: an equip ID while dragging a customer, a customer ID while
    /// dragging an equip. Null means release returns the object.
    /// </summary>
    private string AbsorbObjID = null;

    private bool m_bEnable;

    private void Awake()
    {
        m_pIns = this;
    }

    /// <summary>
    /// ClickHandle runs before DragHandle, so a single press can both trigger a tap action and
    /// begin a drag.
    /// </summary>
    private void Update()
    {

        if (!m_bEnable)
        {
            return;
        }

        ClickHandle();

        DragHandle();
    }

    /// <summary>
    /// True only while that customer is the current drag object.
    /// </summary>
    public bool BIsDragingCus(string cusID)
    {
        if (DragObjType.Type_Customer == m_DragObjType
            && cusID == DragObjID)
        {
            return true;
        }

        return false;
    }

    public void SetEnable(bool able)
    {
        m_bEnable = able;
    }

    /// <summary>
    /// If this customer is being dragged, it is put back and all drag state cleared. If an equip is
    /// being dragged with this customer as its snap target, only the target is dropped, so
    /// releasing will return the equip instead.
    /// </summary>
    public void StopDragCus(string cusID)
    {
        if (DragObjType.Type_Customer == m_DragObjType &&
            OperateState.Op_Drag == m_opState &&
            cusID == DragObjID)
        {
            Customer cus = LevelManager.m_pIns.GetCustomer(DragObjID);
            if (null == cus)
            {
                return;
            }

            cus.ResetCusPos();

            m_DragObjType = DragObjType.Type_None;
            m_opState = OperateState.Op_None;
            DragObjID = null;
            AbsorbObjID = null;
        }
        else if (DragObjType.Type_Equip == m_DragObjType &&
            OperateState.Op_Drag == m_opState &&
            cusID == AbsorbObjID)
        {
            AbsorbObjID = null;
        }
    }

    /// <summary>
    /// Cancels any drag: a customer is put back; an equip is marked usable and returned to its
    /// start. The state is cleared even when nothing was being dragged.
    /// </summary>
    public void StopDrag()
    {

        if (DragObjType.Type_None != m_DragObjType &&
            OperateState.Op_Drag == m_opState &&
            null != DragObjID)
        {
            if (DragObjType.Type_Customer == m_DragObjType)
            {
                Customer cus = LevelManager.m_pIns.GetCustomer(DragObjID);
                if (null != cus)
                {
                    cus.ResetCusPos();
                }
            }
            else if (DragObjType.Type_Equip == m_DragObjType)
            {
                Equip equip = LevelManager.m_pIns.GetEquip(DragObjID);
                if (null != equip)
                {
                    equip.m_UseState = DragEquipState.State_CanUse;
                    equip.ResetToInitPos();
                }
            }
        }

        m_DragObjType = DragObjType.Type_None;
        m_opState = OperateState.Op_None;
        DragObjID = null;
        AbsorbObjID = null;
    }

    private void DragHandle()
    {
        // Release while holding something: finish the drag by type, then reset the state whatever
        // the type was.
        if (!Input.GetMouseButton(0) && null != DragObjID)
        {
            if (OperateState.Op_Drag == m_opState)
            {
                if (DragObjType.Type_Customer == m_DragObjType)
                {
                    EndDragCustomer();
                }
                else if (DragObjType.Type_Equip == m_DragObjType)
                {
                    EndDragEquip();
                }
                else
                {
                    Debug.LogWarning("DragObjType error when stop drag");
                }
            }

            m_DragObjType = DragObjType.Type_None;
            m_opState = OperateState.Op_None;
            DragObjID = null;
            AbsorbObjID = null;
        }
        else
        {
            if (OperateState.Op_None == m_opState)
            {
                // A customer under the pointer takes priority over equipment. If neither can be
                // picked, the method returns and the state stays idle.
                if (Input.GetMouseButtonDown(0))
                {
                    // get the customer pick up
                    string dragID = BeginDragCustomer();

                    if (null != dragID)
                    {
                        m_DragObjType = DragObjType.Type_Customer;

                        Customer cus = LevelManager.m_pIns.GetCustomer(dragID);
                        if (null != cus)
                        {
                            cus.CusPlaySound("Drag");
                        }

                        LevelManager.m_pIns.PickUpCus();
                    }
                    else
                    {
                        dragID = BeginDragEquip();
                        if (null == dragID)
                        {
                            return;
                        }
                        m_DragObjType = DragObjType.Type_Equip;

                        SoundController.m_pIns.PlaySoundByName("EquipDrag");
                    }

                    DragObjID = dragID;
                    m_opState = OperateState.Op_Drag;
                }
            }
            else if (OperateState.Op_Drag == m_opState)
            {
                if (null == DragObjID)
                {
                    return;
                }

                if (DragObjType.Type_Customer == m_DragObjType)
                {
                    DragCustomer();
                }
                else if (DragObjType.Type_Equip == m_DragObjType)
                {
                    DragEquip();
                }
                else
                {
                    Debug.LogWarning("DragObjType error when stop drag");
                }
            }
        }
    }

    /// <summary>
    /// Succeeds when the tapped equip has a drag control that can trigger its task; a coffee task
    /// toward Common.COFFEEPOS is then queued on the main role.
    /// </summary>
    private bool ClickEquipControl(string equipID)
    {
        DragEquipControl equipControl = LevelManager.m_pIns.GetDragControl(equipID);
        if (null == equipControl)
        {
            return false;
        }

        if (!equipControl.BCanTriggerTask())
        {
            return false;
        }

        Task task = TaskSimpleFactory.GetTask(TaskQuiryType.Coffee_TASK);
        task.Init(equipControl.m_Name, Common.COFFEEPOS);
        RoleMove.m_pIns.m_taskManager.AddTask(task);

        SoundController.m_pIns.PlaySoundByName("TapEquip");

        return true;
    }

    /// <summary>
    /// A cashier with no paying customers just walks the main role to it, which still counts as
    /// handled. Otherwise a pay task carrying every paying customer is queued.
    /// </summary>
    private bool ClickCashEquip(string equipID)
    {
        Equip equip = LevelManager.m_pIns.GetEquip(equipID);
        if (null == equip)
        {
            return false;
        }

        if (EquipType.Equip_Cashier != equip.GetEquipType())
        {
            return false;
        }

        List<string> cusList = new List<string>();
        LevelManager.m_pIns.GetPayCustomerList(cusList);
        if (0 == cusList.Count)
        {
            MainRoleFreeMove(equip);
            return true;
        }

        Task task = TaskSimpleFactory.GetTask(TaskQuiryType.Pay_TASK);
        task.Init(equipID, equip.GetEquipType(), equip.m_PosServe, cusList);
        RoleMove.m_pIns.m_taskManager.AddTask(task);

        SoundController.m_pIns.PlaySoundByName("TapEquip");

        return true;
    }

    /// <summary>
    /// Applies only to seat-type equip: an empty seat walks the role over, and an occupied one
    /// queues a service task for the seated customer's service type.
    /// </summary>
    private bool ClickCommonEquip(string equipID)
    {
        Equip equip = LevelManager.m_pIns.GetEquip(equipID);
        if (null == equip)
        {
            return false;
        }

        if (!equip.BIsType(EquipUseType.EquipUse_Sit))
        {
            return false;
        }

        if (!equip.m_bHasCustomer)
        {
            MainRoleFreeMove(equip);
            return true;
        }

        Customer cus = LevelManager.m_pIns.GetCustomer(equip.m_customerID);
        if (null == cus)
        {
            return false;
        }

        Task task = TaskSimpleFactory.GetTask(TaskQuiryType.Common_TASK);
        task.Init(cus.GetServiceType(),
            equip.GetEquipType(),
            equip.m_PosServe,
            equip.m_customerID);
        RoleMove.m_pIns.m_taskManager.AddTask(task);

        SoundController.m_pIns.PlaySoundByName("TapEquip");

        return true;
    }

    /// <summary>
    /// Sends the main role to the equip's serve position as a free move. Nothing happens if the
    /// role is already there, the task manager forbids free moves, or no path exists.
    /// </summary>
    public void MainRoleFreeMove(Equip equip)
    {
        if (null == equip)
        {
            return;
        }

        if (equip.m_PosServe == RoleMove.m_pIns.m_PosID)
        {
            return;
        }

        if (!RoleMove.m_pIns.m_taskManager.BCanFreeMove())
        {
            return;
        }

        MoveTask moveTask = new MoveTask();
        moveTask.m_bFreeMove = true;
        moveTask.m_EndPos = equip.m_PosServe;
        moveTask.m_EndAnim = "Stand_front";
        bool hasPath = TestPath_new.GetSingleton().GetPath(RoleMove.m_pIns.m_PosID, equip.m_PosServe, ref moveTask.m_pointArray);
        if (!hasPath)
        {
            return;
        }

        // modify pos ID
        string firstPos = RoleMove.m_pIns.GetTargetMovePos();
        // When the role is already heading to the path's second point, the first point is replaced
        // by it, so the path starts from where the role is moving to.
        if (Common.NOSTRING != firstPos &&
            moveTask.m_pointArray.Length >= 2 &&
            moveTask.m_pointArray[1] == firstPos)
        {
            moveTask.m_pointArray[0] = firstPos;
        }

        RoleMove.m_pIns.SetMoveTask(moveTask);
    }

    /// <summary>
    /// Uses the same pointer conversion and equip pick as dragging. The handlers are tried in order
    /// and the first to return true ends the press.
    /// </summary>
    private void ClickHandle()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 inputPos = Common.InputToOrtho(Input.mousePosition);

            string equipID = Common.NOSTRING;
            bool isEquip = ColliderManager.m_pIns.PickEquip(inputPos, out equipID);
            if (!isEquip)
            {
                return;
            }

            if (ClickEquipControl(equipID))
            {
                return;
            }

            if (UseClickEquip(equipID))
            {
                return;
            }

            if (ClickCashEquip(equipID))
            {
                return;
            }

            if (ClickCommonEquip(equipID))
            {
                return;
            }
        }
    }

    /// <summary>
    /// Uses a click-type equip when it allows a click, then stores its click count per profile
    /// under the key profile + equipID + "Num", e.g. "P1E3Num", and tells the UI object to refresh.
    /// Without a current profile nothing is stored.
    /// </summary>
    private bool UseClickEquip(string equipID)
    {
        Equip equip = LevelManager.m_pIns.GetClickEquip(equipID);
        if (null == equip)
        {
            return false;
        }

        if (!equip.BIsType(EquipUseType.EquipUse_Click))
        {
            return false;
        }

        // can be clicked
        if (!equip.BCanClickEquip())
        {
            return false;
        }

        // begin to use the equip

        equip.UseClickEquip();

        string curProfile = string.Empty;
        if (ProfileManager.GetSingleton().GetCurProflie(out curProfile))
        {
            PlayerPrefs.SetInt(curProfile + equipID + "Num", equip.m_clickNum);
            UIobj.SendMessage("UpdateEquipClickNumber", curProfile);
        }

        return true;
    }

    /// <summary>
    /// Returns null, not Common.NOSTRING, on failure, because DragHandle tests for null.
    /// </summary>
    private string BeginDragCustomer()
    {
        Vector2 worldPos = Common.InputToOrtho(Input.mousePosition);

        string cusID = Common.NOSTRING;
        bool isCus = ColliderManager.m_pIns.PickCustomer(worldPos, out cusID);
        if (!isCus)
        {
            return null;
        }

        Customer cus = LevelManager.m_pIns.GetCustomer(cusID);
        if (null == cus || !cus.BCanDrag())
        {
            return null;
        }

        return cusID;
    }

    /// <summary>
    /// With no snap target the customer goes back to its position and LevelManager is told of the
    /// drag-back; with one, the customer is handed to that equip.
    /// </summary>
    private void EndDragCustomer()
    {
        Customer cus = LevelManager.m_pIns.GetCustomer(DragObjID);
        if (null == cus)
        {
            return;
        }

        if (null == AbsorbObjID)
        {
            cus.ResetCusPos();
            cus.CusPlaySound("DragBack");
            LevelManager.m_pIns.DragBackCus();
        }
        else
        {
            Equip equip = LevelManager.m_pIns.GetEquip(AbsorbObjID);
            if (null != equip)
            {
                cus.DragToEquip(equip);
            }
        }
    }

    private void DragCustomer()
    {
        Vector2 worldPos = Common.InputToOrtho(Input.mousePosition);

        Customer cus = LevelManager.m_pIns.GetCustomer(DragObjID);
        if (null == cus || !cus.BCanDrag())
        {
            return;
        }

        string equipID = Common.NOSTRING;
        bool isEquip = ColliderManager.m_pIns.PickEquip(worldPos, out equipID);

        // Lowers the customer by half its height relative to the pointer.
        Vector2 absorbPos = worldPos;
        absorbPos.y -= Common.CustomerSize.y * 0.5f;

        //判断是否有对应正在drag的客户可以吸附过来
        bool needAbsorb = false;
        if (isEquip)
        {
            Equip equip = LevelManager.m_pIns.GetEquip(equipID);
            // Snaps only to an empty equip whose type matches the service the customer wants, and
            // places the customer at its use position.
            if (null != equip && !equip.m_bHasCustomer &&
                cus.GetServiceEquipType() == equip.GetEquipType())
            {
                absorbPos = equip.GetEquipUsePos();
                needAbsorb = true;

                AbsorbObjID = equipID;
            }
        }

        // Snapping is sticky: once a target is set, the customer stays on it while the pointer is
        // within Common.DragAbsorbDis of its collider, and the target is dropped beyond that.
        if (!needAbsorb && null != AbsorbObjID)
        {
            RectCollider collider = ColliderManager.m_pIns.GetEquipCollider(AbsorbObjID);
            if (null != collider)
            {
                float dis = collider.PointDis(worldPos);
                if (dis < Common.DragAbsorbDis)
                {
                    Equip equip = LevelManager.m_pIns.GetEquip(AbsorbObjID);
                    if (null != equip)
                    {
                        absorbPos = equip.GetEquipUsePos();
                    }
                }
                else
                {
                    AbsorbObjID = null;
                }
            }
        }

        cus.SetState(Customer.CustomerState.DRAG);
        cus.SetPos(absorbPos, true, false, 0.0f);
    }

    /// <summary>
    /// The ID returned is the usable equip supplied by the picked equip's drag control, which may
    /// differ from the collider that was hit. It must support dragging.
    /// </summary>
    private string BeginDragEquip()
    {
        Vector2 worldPos = Common.InputToOrtho(Input.mousePosition);

        string equipID = Common.NOSTRING;
        bool bPick = ColliderManager.m_pIns.PickEquip(worldPos, out equipID);
        if (!bPick)
        {
            return null;
        }

        DragEquipControl control = LevelManager.m_pIns.GetDragControl(equipID);
        if (null == control)
        {
            return null;
        }

        Equip curCanUseEquip = control.GetEquipCanUse();
        if (null == curCanUseEquip || !curCanUseEquip.BIsType(EquipUseType.EquipUse_Drag))
        {
            return null;
        }

        SoundController.m_pIns.PlaySoundByName("Pickup");
        return curCanUseEquip.m_ID;
    }

    /// <summary>
    /// An unsnapped equip is made usable again and returned; a snapped one is used by the target
    /// customer.
    /// </summary>
    private void EndDragEquip()
    {
        Equip equip = LevelManager.m_pIns.GetEquip(DragObjID);
        if (null == equip)
        {
            return;
        }

        if (null == AbsorbObjID)
        {
            equip.m_UseState = DragEquipState.State_CanUse;
            equip.ResetToInitPos();

            SoundController.m_pIns.PlaySoundByName("DropBack");
        }
        else
        {
            Customer cus = LevelManager.m_pIns.GetCustomer(AbsorbObjID);
            if (null != cus)
            {
                cus.UseDragEquip(equip);
            }
        }
    }

    private void DragEquip()
    {
        Vector2 worldPos = Common.InputToOrtho(Input.mousePosition);
        // The pointer is raised by Common.DragBias before picking and placing the equip.
        worldPos.y += Common.DragBias;

        Equip equip = LevelManager.m_pIns.GetEquip(DragObjID);
        if (null == equip || !equip.BIsType(EquipUseType.EquipUse_Drag))
        {
            return;
        }

        string cusID = Common.NOSTRING;
        bool isCus = ColliderManager.m_pIns.PickCustomer(worldPos, out cusID);
        Vector2 lockPos = worldPos;

        bool needAbsorb = false;

        if (isCus)
        {
            Customer cus = LevelManager.m_pIns.GetCustomer(cusID);
            // Snaps when the customer accepts this equip by name, placing it half a customer
            // height above the customer's use position.
            if (null != cus && cus.BCanUseEquip(equip.GetEquipName()))
            {
                lockPos = cus.GetUsePos();
                lockPos.y += Common.CustomerSize.y * 0.5f;
                needAbsorb = true;
                AbsorbObjID = cusID;
            }
        }

        // Same sticky snapping as DragCustomer, measured against the customer's collider.
        if (!needAbsorb && null != AbsorbObjID)
        {
            RectCollider collider = ColliderManager.m_pIns.GetCustomerCollider(AbsorbObjID);
            if (null != collider)
            {
                float dis = collider.PointDis(worldPos);
                if (dis < Common.DragAbsorbDis)
                {
                    Customer cus = LevelManager.m_pIns.GetCustomer(AbsorbObjID);
                    if (null != cus)
                    {
                        lockPos = cus.GetUsePos();
                        lockPos.y += Common.CustomerSize.y * 0.5f;
                    }
                }
                else
                {
                    AbsorbObjID = null;
                }
            }
        }

        equip.SetPos(lockPos, true);
        // Marked as being dragged every frame; releasing or cancelling sets it back to usable when
        // it returns.
        equip.m_UseState = DragEquipState.State_Drag;
    }
}
