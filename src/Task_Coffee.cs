/*
 * A service task at a coffee machine, driven by the DragEquipControl found through m_TaskEquipID.
 * The role walks to the machine's sprite position, starts operating as soon as it arrives, and the
 * machine effect plays when the task ends.
 */
using UnityEngine;

public class Task_Coffee : Task{
	public Task_Coffee()
	{
		m_ServiceType = ServiceType.Service_UseCoffeeMachine;
	}

	public override void RespondToService()
	{
		DragEquipControl equip = LevelManager.m_pIns.GetDragControl(m_TaskEquipID);
		if ( equip == null )
		{
			return;
		}
		
		equip.Respond();
	}

	/// <summary>
	/// Refused when the equipment is missing, cannot trigger a task, or LevelManager reports this
	/// service type as assistable.
	/// </summary>
	public override bool BCanAdd ()
	{
		DragEquipControl equip = LevelManager.m_pIns.GetDragControl(m_TaskEquipID);
		if ( equip == null )
		{
			return false;
		}

		if ( !equip.BCanTriggerTask() )
		{
			return false;
		}
		
		if ( LevelManager.m_pIns.BServiceCanBeAssisted(m_ServiceType) )
		{
			return false;
		}
		
		return true;
	}

	public override void FinishMove () {
		m_bArrive = true;

		// 直接开始操作

		StartOperate();
	}

	public override void StartOperate()
	{
		if ( m_bFinishOp )
		{
			return;
		}
		
		// Set before animating so that repeated arrival calls start the operation only once.
		m_bFinishOp = true;

		RoleMove.m_pIns.SendMessage("Sprite_SetAnimSpeed",RoleMove.m_pIns.m_roleSpeed);
		RoleMove.m_pIns.PlayAnim ("Operate_rightCallBack");

	}

	public override bool EndTask()
	{
		SceneEffectRender.m_pIns.PlayCoffeeMachineEffect();
		return true;
	}

	public override Vector2 GetTaskPos()
	{
		DragEquipControl equip = LevelManager.m_pIns.GetDragControl(m_TaskEquipID);
		if ( equip == null )
		{
			// A missing machine yields the origin as the target.
			return Vector2.zero;
		}
		
		return equip.GetSpritePos();
	}
}
