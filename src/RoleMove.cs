/*
 * Walks the main character along a path of position IDs and plays its sprite animations.
 * SetMoveTask installs a MoveTask and Move starts one leg in the MoveUnit; when a leg ends the
 * unit calls ReachOne, which records the reached point and either starts the next leg or, at the
 * last point, plays the task's end animation, tells the TaskManager and drops the task. Update
 * ticks the TaskManager, advances the MoveUnit while in MOVE, and turns four seconds of
 * Stand_front into Idle_bore. OperateFinish and EffectFinish match the messages ActionController
 * sends to its MainRole.
 */
using UnityEngine;
using System;

public class RoleMove : MonoBehaviour 
{
	public enum RoleState
	{
		MOVE = 1,
		STAND = 2,
		IDLE = 3,
	};
	
	public GameObject m_ActionObject;
	public float m_IdleTimer;
	
	private MoveUnit m_move;
	public MoveTask m_task;
	public TaskManager m_taskManager;
	
	public string m_PosID;
	
	/// <summary>
	/// Set in Awake; LevelManager reaches the role through it to hand out move tasks.
	/// </summary>
	public static RoleMove m_pIns;
	public int m_level;
	public string m_AnimName = string.Empty;
	
	public float m_roleSpeed;
	
	public RoleState m_state = RoleState.IDLE;
	
	// Use this for initialization
	void Awake () 
	{
		// Places the role at STARTPOS's coordinates and hooks ReachOne as the leg-done callback,
		// so movement works before Start.
		m_pIns = this;
		m_roleSpeed = 1f;
		
		m_move = new MoveUnit();
		m_move.callFunc = new MoveUnit.DoneCallFunc(this.ReachOne);
		
		m_PosID = Common.STARTPOS;
		m_move.m_curPos = TestPath_new.GetSingleton().GetPos(m_PosID);
		
		m_taskManager = new TaskManager();
	}
	
	void Start()
	{
		// Multiplies the editor scale by ROLESCALE and forces z scale to 1.
		float scaleX = this.gameObject.transform.localScale.x * Common.ROLESCALE.x;
		float scaleY = this.gameObject.transform.localScale.y * Common.ROLESCALE.y;
		this.gameObject.transform.localScale = new Vector3(scaleX, scaleY, 1);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Counts only while standing; PlayAnim resets the timer for any other animation, so
		// Idle_bore plays once per 4-second stand and its end callback returns to Stand_front with
		// the timer at zero.
		if( "Stand_front" == m_AnimName )
		{
			m_IdleTimer += Time.deltaTime;
			if( m_IdleTimer > 4f )
			{
				PlayAnim("Idle_bore");
			}
		}
		
		m_taskManager.Update();
		
		if( m_state == RoleState.MOVE )
		{
			m_move.Update();
			SetPos(m_move.m_curPos);
		}
	}
	
	public string GetTargetMovePos()
	{
		// NOSTRING when there is no task or all points are reached, otherwise the point being
		// walked to.
		if( m_task == null ) return Common.NOSTRING; 
		if( m_task.m_index >= m_task.m_pointArray.Length ) return Common.NOSTRING;
		return m_task.m_pointArray[m_task.m_index];
	}
	
	public void ReachOne()
	{
		// m_index names the point just reached and, after the increment, the next leg. With three
		// points the third arrival makes it 3, which ends the task and sets m_PosID to m_EndPos
		// rather than the last path point.
		m_PosID = m_task.m_pointArray[m_task.m_index];
		m_task.m_index++;
		if( m_task.m_index >= m_task.m_pointArray.Length )
		{
			m_task.m_bDone = true;
			m_PosID = m_task.m_EndPos;
			if( Common.NOSTRING != m_task.m_EndAnim)
			{
				PlayAnim(m_task.m_EndAnim);
			}
			m_taskManager.FinishMove();
			m_task = null;
		}
		else
		{
			Move(m_task.m_pointArray[m_task.m_index]);
		}
	}
	
	public void Move(string posID)
	{
		Vector2 pos = TestPath_new.GetSingleton().GetPos(posID);
		// Already there within 0.001: snap and fire the callback now, which can chain straight
		// into ReachOne and the next leg in this same call.
		if( Vector2.Distance(m_move.m_curPos, pos) < 0.001f)
		{
			SetPos(pos);
			if( m_move.callFunc != null)
			{
				m_move.callFunc();
			}
			return;
		}
		m_move.m_bMove = true;
		m_move.m_targetPos = pos;
		m_move.m_startPos = m_move.m_curPos;
		m_move.m_moveDir = m_move.m_targetPos - m_move.m_startPos;
		m_move.m_moveDir.Normalize();
		
		// 动画：上为0~30 斜上为60~90 变化Y的三分之一时，切换动画
		if( Mathf.Abs(m_move.m_moveDir.y) * 0.5774f > Mathf.Abs(m_move.m_moveDir.x) )
		{
			if( m_move.m_moveDir.y > 0.0f )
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
			if( m_move.m_moveDir.x > 0.0f )
			{
				PlayAnim("Walk_right");
			}
			else
			{
				PlayAnim("Walk_left");
			}
		}
	}
	
	public void SetPos(Vector2 pos)
	{
		m_move.m_curPos = pos;
		// z takes the y value.
		this.gameObject.transform.position = new Vector3(m_move.m_curPos.x, m_move.m_curPos.y, m_move.m_curPos.y);
	}
	
	public bool SetMoveTask(MoveTask task)
	{
		// 如果当前为空， 并且 必须执行到结束
		if( m_task == null )
		{
			m_task = task;
			Move(m_task.m_pointArray[0]);
			return true;
		}
		// 如果 自由移动 ，移动目标一致，等待当前移动完
		else if( task.m_bFreeMove && task.m_EndPos == m_task.m_EndPos )
		{
			return false;
		}
		// 如果 执行到结束 ， 或 移动目标不一致， 执行新的移动
		else
		{
			m_task = task;
			Move(m_task.m_pointArray[0]);
			return true;
		}
	}
	
	public void SetSpeedRatioDelta(float ratio)
	{
		// Adds to the speed ratio rather than setting it, so opposite deltas cancel out.
		m_move.m_fSpeedRatio += ratio;
	}
	
	public void PlayAnim(string animName)
	{
		m_AnimName = animName;
		// m_AnimName keeps the last requested animation for the idle check in Update.
		this.gameObject.SendMessage("Sprite_PlayAnim", animName);
		if( "Stand_front" != m_AnimName )
		{
			m_IdleTimer = 0.0f;
		}
	}
	
	// 动作回调
	void OperateFinish()
	{
		// Hides the effect, returns to standing and resets the sprite speed to 1 before telling
		// the TaskManager the action is over.
		m_ActionObject.renderer.enabled = false;
		PlayAnim("Stand_front");
		m_pIns.SendMessage("Sprite_SetAnimSpeed", 1.0f);
		m_taskManager.FinishAnim();
	}
	public void PlayOperateAnim(ServiceInfo Info)
	{
		if( Common.NOSTRING == Info.OpAnimName )
		{
			return;
		}
		// The action animation speed follows m_roleSpeed.
		m_ActionObject.SendMessage("Sprite_SetAnimSpeed", m_pIns.m_roleSpeed);
		Debug.Log("speed" + m_pIns.m_roleSpeed);
		m_ActionObject.SendMessage("Sprite_PlayAnim", Info.OpAnimName);
		// 先取消之前的变换 再设置 偏移 缩放
		m_ActionObject.transform.parent = null;
		
		// Set while unparented, so the world scale is 100 times m_EffectScole; reparenting keeps
		// that world size.
		m_ActionObject.transform.localScale = new Vector3(Info.m_EffectScole.x * 100f, 
															Info.m_EffectScole.y* 100f, 
															1);
		
		m_ActionObject.transform.parent = this.transform;
		
		// Offsets are divided by the role's scale so m_EffectOffset is in world units, added to a
		// fixed local offset of (0.7, 0.6).
		m_ActionObject.transform.localPosition = new Vector3(0.7f + Info.m_EffectOffset.x/this.transform.localScale.x, 
															 0.6f + Info.m_EffectOffset.y/this.transform.localScale.y, 
															 -5);
		// Effect IDs 1 and 2 pick a material; any other ID keeps the current one.
		if( Info.m_EffectID == 1 )
		{
			m_ActionObject.renderer.material = Prefabs.m_pIns.Effect[0];
		}
		else if( Info.m_EffectID == 2 )
		{
			m_ActionObject.renderer.material = Prefabs.m_pIns.Effect[1];
		}
		
		m_ActionObject.renderer.enabled = true;
		// A NOSTRING sound name means no sound.
		if( Common.NOSTRING == Info.SoundName ) 
		{
			return;
		}
		
		SoundController.m_pIns.PlaySoundByName(Info.SoundName);
	}
	
	public void EffectFinish()
	{
		m_ActionObject.renderer.enabled = false;
	}
	
	public void Callback_SayHelloOver()
	{
		PlayAnim("Stand_front");
	}
	
	public void Callback_Idle_boreOver()
	{
		PlayAnim("Stand_front");
	}
	
	public ServiceType GetCurrentTaskType()
	{
		return m_taskManager.GetCurrentTaskType();
	}
}
