/*
 * Serves the queue of customers waiting to pay at one piece of equipment. On arrival it takes
 * LevelManager's current pay list, responds to each customer in it and picks the top one.
 * UpdateTask then starts operating once that customer can be served. EndTask finishes that
 * customer and plays the money effect, then either ends the task or clears the current customer so
 * that UpdateTask picks the next top customer.
 */
using UnityEngine;
using System.Collections.Generic;
public class Task_Pay : Task {

	public Task_Pay()
	{
		m_ServiceType = ServiceType.Service_PayMoney;
	}

	public override void RespondToService()
	{	
		for ( int i = 0;i < m_TaskCustomerList.Count; ++ i )
		{
			Customer cus = LevelManager.m_pIns.GetCustomer(m_TaskCustomerList[i]);

			if ( null == cus )
			{
				continue;
			}
			cus.RespondService();
		}
	}

	/// <summary>
	/// Refused if any listed customer is missing or has already been responded to.
	/// </summary>
	public override bool BCanAdd()
	{
		for ( int i = 0; i < m_TaskCustomerList.Count; ++ i )
		{
			Customer cus = LevelManager.m_pIns.GetCustomer(m_TaskCustomerList[i]);

			if ( null == cus )
			{
				return false;
			}
			if ( cus.BeRespond() )
			{
				return false;
			}
		}

		// Only one paying task may run at a time, so it is refused while the role's current task
		// is already a payment.
		if ( ServiceType.Service_PayMoney == RoleMove.m_pIns.GetCurrentTaskType() )
			return false;

		return true;
	}

	public override void UpdateTask()
	{
		if ( !m_bArrive || m_bFinishOp )
		{
			return;
		}

		// After EndTask clears the current customer, the next one comes from the top of the pay
		// list; if there is none, the task waits.
		if ( Common.NOSTRING == m_TaskCustomerID )
		{
			m_TaskCustomerID = LevelManager.m_pIns.GetPayCustomerListTop();

			if(Common.NOSTRING == m_TaskCustomerID)
				return;
		}

		Customer cus = LevelManager.m_pIns.GetCustomer(m_TaskCustomerID);

		if ( null == cus )
		{
			return;
		}

		// 判断这个顾客是否可以服务
		
		bool bCanServe = cus.BCanServe();

		if(bCanServe)
		{	
			StartOperate();
		}
	}

	public override void FinishMove ()
	{
		m_bArrive = true;
		// The list is rebuilt on arrival, so customers who joined the queue during the walk are
		// included.
		m_TaskCustomerList = new List<string>();
		LevelManager.m_pIns.GetPayCustomerList(m_TaskCustomerList);

		for ( int i = 0;i < m_TaskCustomerList.Count; ++ i )
		{
			Customer cus = LevelManager.m_pIns.GetCustomer(m_TaskCustomerList[i]);
			
			if ( null == cus )
			{
				continue;
			}
			cus.RespondService();
		}

		m_TaskCustomerID = LevelManager.m_pIns.GetPayCustomerListTop();
	}

	public override void StartOperate()
	{
		if ( m_bFinishOp )
		{
			return;
		}
		
		m_bFinishOp = true;
		
		RoleMove.m_pIns.SendMessage("Sprite_SetAnimSpeed",RoleMove.m_pIns.m_roleSpeed);
		
		RoleMove.m_pIns.PlayAnim ("Operate_frontCallBack");
	}

	public override bool EndTask()
	{
		Customer cus = LevelManager.m_pIns.GetCustomer(m_TaskCustomerID);
		if ( null == cus )
		{
			// A vanished customer ends the task at once.
			return true;
		}

		cus.ServiceFinish();

		SceneEffectRender.m_pIns.PlayMoneyAnim();

		for ( int i = 0; i < m_TaskCustomerList.Count; ++ i )
		{
			Customer cuss = LevelManager.m_pIns.GetCustomer(m_TaskCustomerList[i]);

			if ( null == cuss )
			{
				continue;
			}

			// A found customer still wanting to pay keeps the task alive. True is returned only
			// when the final entry is a found customer and no earlier found customer still pays.
			// An empty list or a missing final entry falls through to the reset below.
			if ( cuss.GetServiceType() == ServiceType.Service_PayMoney )
			{
				break;
			}
			else
			{	
				if ( i == m_TaskCustomerList.Count - 1 )
					return true;
			}
		}
		
		m_TaskCustomerID = Common.NOSTRING;
		m_bFinishOp = false;
		return false;
	}

	public override Vector2 GetTaskPos()
	{
		
		Equip equip = LevelManager.m_pIns.GetEquip(m_TaskEquipID);
		if ( equip == null )
		{
			return Vector2.zero;
		}
		
		return equip.GetSpritePos();
	}

}
