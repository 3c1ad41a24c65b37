/*
 * A general customer service task. It checks that its customer can be served and moves the role to
 * where the customer's equipment is used. On arrival it either opens a mini game for the service
 * type or plays the operate animation for it.
 */
using UnityEngine;

public class Task_Common : Task {

	public Task_Common()
	{
		
	}

	public override void RespondToService()
	{
		Customer cus = LevelManager.m_pIns.GetCustomer(m_TaskCustomerID);
		
		if ( null == cus )
		{
			return;
		}

		cus.RespondService();
	}

	public override bool BCanAdd ()
	{
		// The checks run in order and the first failure refuses the task. Only a customer that
		// exists, has not been responded to, and whose service is not assistable reaches
		// BCanServe.
		if ( Common.NOSTRING == m_TaskCustomerID )
		{
			return false;
		}
		
		Customer cus = LevelManager.m_pIns.GetCustomer(m_TaskCustomerID);
		
		if ( null == cus )
		{
			return false;
		}
		if ( cus.BeRespond() )
		{
			return false;
		}
		if ( LevelManager.m_pIns.BServiceCanBeAssisted(m_ServiceType) )
		{
			return false;
		}
		return cus.BCanServe();
	}

	public override void FinishMove()
	{
		if ( Common.NOSTRING == m_TaskCustomerID )
		{
			RoleMove.m_pIns.m_taskManager.ChangeTask();
			return;
		}

		Customer cus = LevelManager.m_pIns.GetCustomer(m_TaskCustomerID);

		// If the customer has gone or can no longer be served by the time the role arrives,
		// control passes to the task manager's ChangeTask.
		if ( null == cus || !cus.BCanServe() )
		{
			RoleMove.m_pIns.m_taskManager.ChangeTask();
			return;
		}

		if ( m_bTriggerGame )
		{
			RoleMove.m_pIns.PlayAnim("Stand_front");
			GameManager.m_pIns.EnableGame(Common.ServiceToGameType(m_ServiceType),m_TaskCustomerID);
			// The game gets this task so it can be reached once the game is over.
			GameManager.m_pIns.SetTask(this);
		}
		else
		{
			this.StartOperate();
		}
	}

	public override void StartOperate()
	{
		if ( m_bFinishOp )
		{
			return;
		}

		// The flag is set before the ServiceInfo lookup, so a service type without info still
		// counts as operated and only the plain animation plays.
		m_bFinishOp = true;
		RoleMove.m_pIns.PlayAnim ("Operate_right");

		ServiceInfo info = ServiceStaticData.GetSingleton().GetServiceInfo(m_ServiceType);
		if ( null == info )
		{
			return;
		}
		RoleMove.m_pIns.PlayOperateAnim(info);
	}

	public override Vector2 GetTaskPos()
	{
		Customer cus = LevelManager.m_pIns.GetCustomer(m_TaskCustomerID);
		if ( null == cus )
		{
			return Vector2.zero;
		}

		Equip equip = LevelManager.m_pIns.GetEquip(cus.m_EquipID);
		if ( equip == null )
		{
			return Vector2.zero;
		}

		return equip.GetEquipUsePos();
	}
}
