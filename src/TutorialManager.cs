/*
 * Runs the tutorial as a state machine. ChangeState does each state's one-time setup (tip word,
 * arrow index, buttons, tutorial customers), and Update checks the two tutorial customers and the
 * current mini game each frame to decide when to move on. Nothing here leaves Arrange, so a caller
 * must call ChangeState(StepOne). StepFive and StepEight move on only through TutorialExpression,
 * while PickUpCus and DragBackCus swap tip words without changing state. TutorialGameTip.m_pIns
 * and TutorialGameArrow.m_pIns must already be set before Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialManager
{
	/// <summary>
	/// Seconds spent in Start, added up in Update. It is never reset, so the 6-second wait happens
	/// once per instance.
	/// </summary>
	private float m_TimerStart = 0f;

	/// <summary>
	/// Null until StepOne creates customer 1 (customer 2 until StepSeven). Update skips its checks
	/// on a customer that is still null.
	/// </summary>
	private Customer m_Customer_1 = null;

	private Customer m_Customer_2 = null;

	/// <summary>
	/// Holds 0 until Start runs, because the enum begins at 1. No branch matches 0, so Update does
	/// nothing before then.
	/// </summary>
	public TutorialManager.TutorialState m_State;

	/// <summary>
	/// The equipment is built first because ChangeState(Start) looks up the Mask2 equip.
	/// </summary>
	public void Start()
	{
		LevelManager.m_pIns.m_EquipManager.BuildAllEquip();
		this.ChangeState(TutorialManager.TutorialState.Start);
	}

	public void Update()
	{
		TutorialManager.TutorialState state = this.m_State;
		// Arrange, StepFive, StepEight and StepEleven have no checks here and only leave through
		// outside calls.
		switch (state)
		{
		case TutorialManager.TutorialState.Start:
			this.m_TimerStart += Time.deltaTime;
			// The menu and pause colliders are switched off again on every frame of the intro.
			TutorialGameTip.m_pIns.m_BtnMenu.collider.enabled = false;
			TutorialGameTip.m_pIns.m_BtnPause.collider.enabled = false;
			// At 60 fps deltaTime is about 0.0167, so about 360 frames pass before Arrange.
			if (this.m_TimerStart > 6f)
			{
				this.ChangeState(TutorialManager.TutorialState.Arrange);
			}
			break;
		default:
			// Each nested test below handles one step. A step moves on only when its customer
			// exists and reaches the watched equip, service or mini game.
			if (state != TutorialManager.TutorialState.StepOne)
			{
				if (state != TutorialManager.TutorialState.StepTwo)
				{
					if (state != TutorialManager.TutorialState.StepThree)
					{
						if (state != TutorialManager.TutorialState.StepFour)
						{
							if (state != TutorialManager.TutorialState.StepSix)
							{
								if (state != TutorialManager.TutorialState.StepSeven)
								{
									if (state != TutorialManager.TutorialState.StepNine)
									{
										if (state == TutorialManager.TutorialState.StepTen)
										{
											if (null != this.m_Customer_2 && this.m_Customer_2.GetServiceType() == ServiceType.Service_Leave)
											{
												this.ChangeState(TutorialManager.TutorialState.StepEleven);
											}
										}
									}
									else if (null == this.m_Customer_2)
									{
									}
									else if (this.m_Customer_2.GetServiceType() == ServiceType.Service_PayMoney)
									{
										this.ChangeState(TutorialManager.TutorialState.StepTen);
									}
								}
								else if (null == this.m_Customer_2)
								{
								}
								else
								{
									// This runs on every frame while customer 2 wears Mask1. Index
									// 8 keeps ArrowTwo at StepSeven's (-136, 48) and moves
									// ArrowOne to its 10000 entry.
									if ("Mask1" == this.m_Customer_2.m_EquipID)
									{
										TutorialGameArrow.m_pIns.ChangeArrowPos(8);
									}
									if (GameManager.m_pIns.GetCurrentMiniGameType() == GameType.Game_ChangeMask)
									{
										this.ChangeState(TutorialManager.TutorialState.StepEight);
									}
								}
							}
							else if (null == this.m_Customer_1)
							{
							}
							else if (this.m_Customer_1.GetServiceType() == ServiceType.Service_PayMoney)
							{
								this.ChangeState(TutorialManager.TutorialState.StepSeven);
							}
						}
						else if (GameManager.m_pIns.GetCurrentMiniGameType() == GameType.Game_ChangeMask)
						{
							this.ChangeState(TutorialManager.TutorialState.StepFive);
						}
					}
					else if (null == this.m_Customer_1)
					{
					}
					else if ("Mask1" == this.m_Customer_1.m_EquipID)
					{
						this.ChangeState(TutorialManager.TutorialState.StepFour);
					}
				}
				else if (null == this.m_Customer_1)
				{
				}
				else if (this.m_Customer_1.GetServiceType() == ServiceType.Service_SelectMask)
				{
					this.ChangeState(TutorialManager.TutorialState.StepThree);
				}
			}
			else if (null == this.m_Customer_1)
			{
			}
			else if ("Wash1" == this.m_Customer_1.m_EquipID)
			{
				this.ChangeState(TutorialManager.TutorialState.StepTwo);
			}
			break;
		}
	}

	/// <summary>
	/// m_State is set first. So even if Start returns early for lack of a path, Update still counts
	/// the timer and reaches Arrange after 6 seconds.
	/// </summary>
	public void ChangeState(TutorialManager.TutorialState state)
	{
		this.m_State = state;
		switch (state)
		{
		// Steps One to Eleven are handled here, and each picks a tip word and an arrow index.
		// Words 2 and 5 are never chosen here because PickUpCus shows them. StepTwelve and
		// StepThirteen match no test and only store m_State.
		default:
			if (state != TutorialManager.TutorialState.StepOne)
			{
				if (state != TutorialManager.TutorialState.StepTwo)
				{
					if (state != TutorialManager.TutorialState.StepThree)
					{
						if (state != TutorialManager.TutorialState.StepFour)
						{
							if (state != TutorialManager.TutorialState.StepFive)
							{
								if (state != TutorialManager.TutorialState.StepSix)
								{
									if (state != TutorialManager.TutorialState.StepSeven)
									{
										if (state != TutorialManager.TutorialState.StepEight)
										{
											if (state != TutorialManager.TutorialState.StepNine)
											{
												if (state != TutorialManager.TutorialState.StepTen)
												{
													if (state == TutorialManager.TutorialState.StepEleven)
													{
														// Moves the tip panel to the world origin, away from
														// StepOne's (-282, -156). Word 12 and arrow index 10
														// are the last entries used, and 10 is the final row
														// of both arrow tables.
														TutorialGameTip.m_pIns.gameObject.transform.position = new Vector3(0f, 0f, 0f);
														TutorialGameTip.m_pIns.ChangeTipWord(12);
														TutorialGameArrow.m_pIns.ChangeArrowPos(10);
														InputManager.m_pIns.SetEnable(false);
														TutorialGameTip.m_pIns.m_BtnFinish.active = true;
													}
												}
												else
												{
													TutorialGameTip.m_pIns.ChangeTipWord(11);
													TutorialGameArrow.m_pIns.ChangeArrowPos(9);
												}
											}
											else
											{
												// Hides every tip word and leaves both arrows where
												// StepSeven or StepEight left them.
												TutorialGameTip.m_pIns.DisableAll();
											}
										}
										else
										{
											// TutorialExpression reverses these three button
											// states when a happy expression arrives in StepEight.
											TutorialGameTip.m_pIns.m_BtnRightBtn.active = true;
											TutorialGameTip.m_pIns.m_BtnLeftBtn.active = true;
											TutorialGameTip.m_pIns.m_BtnFinishBtn.active = false;
											TutorialGameTip.m_pIns.ChangeTipWord(10);
										}
									}
									else
									{
										TutorialGameTip.m_pIns.ChangeTipWord(9);
										// Customer 2 is created here, so its checks in Update can
										// only succeed from StepSeven onward.
										this.InitTutorialCustomer_Two();
										TutorialGameArrow.m_pIns.ChangeArrowPos(7);
									}
								}
								else
								{
									TutorialGameTip.m_pIns.ChangeTipWord(8);
									TutorialGameArrow.m_pIns.ChangeArrowPos(6);
								}
							}
							else
							{
								TutorialGameTip.m_pIns.m_BtnFinishBtn.active = false;
								TutorialGameTip.m_pIns.ChangeTipWord(7);
								TutorialGameArrow.m_pIns.ChangeArrowPos(5);
							}
						}
						else
						{
							TutorialGameTip.m_pIns.ChangeTipWord(6);
							TutorialGameArrow.m_pIns.ChangeArrowPos(4);
						}
					}
					else
					{
						TutorialGameTip.m_pIns.ChangeTipWord(4);
						TutorialGameArrow.m_pIns.ChangeArrowPos(3);
					}
				}
				else
				{
					TutorialGameTip.m_pIns.ChangeTipWord(3);
					TutorialGameArrow.m_pIns.ChangeArrowPos(2);
				}
			}
			else
			{
				// The tip panel, hidden during the Start intro, is shown again here and moved near
				// the lower left.
				TutorialGameTip.m_pIns.m_BtnStart.active = false;
				this.InitTutorialCustomer();
				TutorialGameTip.m_pIns.gameObject.SetActiveRecursively(true);
				TutorialGameTip.m_pIns.gameObject.transform.position = new Vector3(-282f, -156f, 0f);
				TutorialGameTip.m_pIns.ChangeTipWord(1);
				TutorialGameArrow.m_pIns.ChangeArrowPos(1);
			}
			break;
		case TutorialManager.TutorialState.Arrange:
			TutorialGameTip.m_pIns.m_BtnStart.active = true;
			TutorialGameTip.m_pIns.gameObject.SetActiveRecursively(true);
			TutorialGameTip.m_pIns.ChangeTipWord(0);
			InputManager.m_pIns.SetEnable(true);
			break;
		case TutorialManager.TutorialState.Start:
		{
			// Marks Mask2 as occupied, and skips this if the equip is not found.
			Equip equip = LevelManager.m_pIns.GetEquip("Mask2");
			if (equip != null)
			{
				equip.m_bHasCustomer = true;
			}
			MoveTask moveTask = new MoveTask();
			moveTask.m_EndPos = Common.MAINROLEPOS;
			moveTask.m_EndAnim = "Say_hello";
			// Writes a path from STARTPOS to MAINROLEPOS into moveTask.m_pointArray. With no path
			// the role does not move and the tip panel stays visible.
			bool hasPath = TestPath_new.GetSingleton().GetPath(Common.STARTPOS, moveTask.m_EndPos, ref moveTask.m_pointArray);
			if (!hasPath)
			{
				return;
			}
			RoleMove.m_pIns.SetMoveTask(moveTask);
			// The tip panel stays hidden during the walk, and Arrange shows it again.
			TutorialGameTip.m_pIns.gameObject.SetActiveRecursively(false);
			break;
		}
		}
	}

	private void InitTutorialCustomer()
	{
		// Customer 1's services run Sit, WashFace, SelectMask, PayMoney, Leave. Update follows the
		// Wash1 equip, the SelectMask service, the Mask1 equip and then PayMoney.
		Customer customer = LevelManager.m_pIns.m_CustomerManager.CreateCustomer(6);
		List<Service> list = new List<Service>();
		Service service = ServiceSimpleFactory.GetService(ServiceType.Service_Sit, customer.m_ID);
		list.Add(service);
		service = ServiceSimpleFactory.GetService(ServiceType.Service_WashFace, customer.m_ID);
		list.Add(service);
		service = ServiceSimpleFactory.GetService(ServiceType.Service_SelectMask, customer.m_ID);
		list.Add(service);
		service = ServiceSimpleFactory.GetService(ServiceType.Service_PayMoney, customer.m_ID);
		list.Add(service);
		service = ServiceSimpleFactory.GetService(ServiceType.Service_Leave, customer.m_ID);
		list.Add(service);
		customer.SetServeList(list);
		// Both tutorial customers get the same -1 speed-ratio delta on their hearts manager.
		customer.m_HeartsManager.SetSpeedRatioDelta(-1f);
		this.m_Customer_1 = customer;
	}

	/// <summary>
	/// Same as customer 1 but without WashFace, so customer 2 goes from Sit straight to SelectMask.
	/// </summary>
	private void InitTutorialCustomer_Two()
	{
		Customer customer = LevelManager.m_pIns.m_CustomerManager.CreateCustomer(10);
		List<Service> list = new List<Service>();
		Service service = ServiceSimpleFactory.GetService(ServiceType.Service_Sit, customer.m_ID);
		list.Add(service);
		service = ServiceSimpleFactory.GetService(ServiceType.Service_SelectMask, customer.m_ID);
		list.Add(service);
		service = ServiceSimpleFactory.GetService(ServiceType.Service_PayMoney, customer.m_ID);
		list.Add(service);
		service = ServiceSimpleFactory.GetService(ServiceType.Service_Leave, customer.m_ID);
		list.Add(service);
		customer.SetServeList(list);
		customer.m_HeartsManager.SetSpeedRatioDelta(-1f);
		this.m_Customer_2 = customer;
	}

	/// <summary>
	/// Shows word 2 in StepOne and word 5 in StepThree. DragBackCus brings back 1 and 4, and every
	/// other state ignores both calls.
	/// </summary>
	public void PickUpCus()
	{
		if (this.m_State == TutorialManager.TutorialState.StepOne)
		{
			TutorialGameTip.m_pIns.ChangeTipWord(2);
		}
		if (this.m_State == TutorialManager.TutorialState.StepThree)
		{
			TutorialGameTip.m_pIns.ChangeTipWord(5);
		}
	}

	public void DragBackCus()
	{
		if (this.m_State == TutorialManager.TutorialState.StepOne)
		{
			TutorialGameTip.m_pIns.ChangeTipWord(1);
		}
		if (this.m_State == TutorialManager.TutorialState.StepThree)
		{
			TutorialGameTip.m_pIns.ChangeTipWord(4);
		}
	}

	/// <summary>
	/// Only a happy expression counts. The two tests are separate, but after StepFive becomes
	/// StepSix the StepEight test fails, so one call moves at most one step.
	/// </summary>
	public void TutorialExpression(ExpressionType type)
	{
		if (type != ExpressionType.Expression_Happy)
		{
			return;
		}
		if (this.m_State == TutorialManager.TutorialState.StepFive)
		{
			// Undoes StepFour's button changes: finish comes back, and left and right are hidden
			// before StepSix.
			TutorialGameTip.m_pIns.m_BtnFinishBtn.active = true;
			TutorialGameTip.m_pIns.m_BtnRightBtn.active = false;
			TutorialGameTip.m_pIns.m_BtnLeftBtn.active = false;
			this.ChangeState(TutorialManager.TutorialState.StepSix);
		}
		if (this.m_State == TutorialManager.TutorialState.StepEight)
		{
			TutorialGameTip.m_pIns.m_BtnFinishBtn.active = true;
			TutorialGameTip.m_pIns.m_BtnRightBtn.active = false;
			TutorialGameTip.m_pIns.m_BtnLeftBtn.active = false;
			this.ChangeState(TutorialManager.TutorialState.StepNine);
		}
	}

	/// <summary>
	/// Start is 1, so Arrange is 2 and StepEleven is 13.
	/// </summary>
	public enum TutorialState
	{
		Start = 1,
		Arrange,
		StepOne,
		StepTwo,
		StepThree,
		StepFour,
		StepFive,
		StepSix,
		StepSeven,
		StepEight,
		StepNine,
		StepTen,
		StepEleven,
		StepTwelve,
		StepThirteen
	}
}
