/*
 * Runs a step-by-step equipment tutorial that is shown only while the profile's EquipTutorial flag
 * is still ProfileINIT. Start checks that flag and, if it is set, enables the tutorial and enters
 * the Start state. The first Update then disables the menu, back and OK buttons, list item
 * colliders and UpgradeEquip input. SetState drives what is visible in each step: it moves arrows
 * and the select button, switches tips in m_TipArray, and re-enables controls in stages. StepSeven
 * saves the done flag.
 */
using UnityEngine;

public class TutorialEquip : MonoBehaviour
{
    /// <summary>
    /// The values start at 1, so Start is 1 and StepSeven is 9.
    /// </summary>
    public enum TutorialState
    {
      	Start = 1,
        StepZero,
        StepOne,
        StepTwo,
        StepThree,
        StepFour,
        StepFive,
        StepSix,
        StepSeven,
    };

    /// <summary>
    /// Set in Awake, so other scripts can reach it from their Start. If several instances exist,
    /// the last one to run Awake is stored.
    /// </summary>
    public static TutorialEquip m_pIns;
    public GameObject m_UpgradeEquip;
    private TutorialState m_State;
    /// <summary>
    /// Gate for SetState and Update. It is true only when BIsTutorial succeeded in Start.
    /// </summary>
    private bool m_bEnable = false;
    private bool m_bInit = false;

    public GameObject m_BackPic = null;
    public GameObject[] m_TipArray = null;

    public GameObject m_ArrowOne = null;
    public GameObject m_ArrowTwo = null;
    public GameObject m_ArrowThree = null;
    public GameObject m_ArrowFour = null;

    public GameObject m_BtnMenu = null;
    public GameObject m_BtnBack = null;
    public GameObject m_BtnOK = null;
    public GameObject m_BtnStart = null;

    public GameObject m_BtnSelect = null;

	public GameObject[] m_ArrayListItem = null;
    #region mono method
    void Awake()
    {
        m_pIns = this;
    }
	// Use this for initialization
	void Start ()
    {
        
        m_bEnable = false;
        
        // The arrows are told to play their animation before being hidden, so the animation is
        // already running when a step activates one of them.
        m_ArrowOne.SendMessage("Sprite_PlayAnim", "ArrowTip");
        m_ArrowTwo.SendMessage("Sprite_PlayAnim", "ArrowTip");
        m_ArrowThree.SendMessage("Sprite_PlayAnim", "ArrowTip");
        m_ArrowFour.SendMessage("Sprite_PlayAnim", "ArrowTip");

		m_ArrowOne.active = false;
        m_ArrowTwo.active = false;
        m_ArrowThree.active = false;
        m_ArrowFour.active = false;

        if(BIsTutorial())
        {
            m_bEnable = true;
            SetState(TutorialState.Start);
        }
        
	}
	
	// Update is called once per frame
    void Update()
    {
        if(!m_bEnable)
        {
            return;
        }
        // Locks input only once. Later steps release pieces of it: SetUIColliderAble(true) in
        // StepFive and the OK collider in StepSix.
        if(!m_bInit)
        {
            m_bInit = true;            
            UpgradeEquip.m_pIns.SetInputEnable(false);
			m_BtnMenu.collider.enabled = false;
            m_BtnBack.collider.enabled = false;
			m_BtnOK.collider.enabled= false;
			//item=false
			SetUIColliderAble(false);

			
        }
    }
	#endregion //mono method

	#region other method
	/// <summary>
	/// Returns false when there is no current profile, so no tutorial runs without one.
	/// </summary>
	public bool BIsTutorial()
    {
		string kStrProfilePath = string.Empty;	
		if(!ProfileManager.GetSingleton().GetCurProflie(out kStrProfilePath))
		{
			return false;
		}
		int iEquipTutorial = PlayerPrefs.GetInt(kStrProfilePath + "EquipTutorial",Common.ProfileINIT);
		if(Common.ProfileINIT == iEquipTutorial)
		{
			return true;
		}
		return false;
    }

    /// <summary>
    /// The new state is stored before the branches run. So a state with no branch here (StepZero,
    /// StepOne) is still recorded in m_State, even though the final else returns without changing
    /// anything visible.
    /// </summary>
    public void SetState(TutorialState state)
    {
        if(!m_bEnable)
        {
            return;
        }
        m_State = state;
        if(m_State == TutorialState.Start)
        {
            m_BackPic.active = true;
            m_ArrowThree.active = true;
            EnableTip(0);
            
        }
        else if(m_State == TutorialState.StepTwo)
        {
			// From this step on, the select button is placed over each target in turn, and its
			// clicks advance the steps through Invoke_StartSelect.
			ShoppingUIController.m_pIns.m_ToyHelpInfo.renderer.enabled = false;
            m_ArrowThree.active = false;
            m_ArrowTwo.active = true;
            m_BackPic.active = false;
            EnableTip(1);

            m_BtnSelect.active = true;
            m_BtnSelect.transform.position = new Vector3(-30f, -78f, -676f);
        }
        else if(m_State == TutorialState.StepThree)
        {
            m_ArrowTwo.active = false;            
            m_ArrowOne.active = true;
            EnableTip(2);
            
            m_BtnSelect.transform.position = new Vector3(-97f, 39f, -676f);
        }
        else if(m_State == TutorialState.StepFour)
        {
            m_ArrowOne.active = false;
            m_ArrowFour.active = true;
            EnableTip(3);
            
            m_BtnSelect.transform.position = new Vector3(-73f, -34f, -676f);
        }
        else if(m_State == TutorialState.StepFive)
        {
            m_ArrowFour.active = false;
            m_ArrowOne.active = true;
            m_ArrowOne.transform.position = new Vector3(135f, 81f, -700f);
            
            EnableTip(4);
            
            m_BtnSelect.active = false;
            
            SetUIColliderAble(true);
        }
        else if(m_State == TutorialState.StepSix)
        {
      
        
            EnableTip(5);
            m_BtnOK.collider.enabled = true;
            m_ArrowOne.transform.position = new Vector3(190f, -183f, -700f);
        }
        else if(m_State == TutorialState.StepSeven)
        {
            // The tips are hidden even if the profile lookup below fails, but in that case the
            // done flag is not written and the tutorial shows again next time.
            DisableAllTip();
			string kStrProfilePath = string.Empty;	
			if(!ProfileManager.GetSingleton().GetCurProflie(out kStrProfilePath))
			{
				return;
			}
			PlayerPrefs.SetInt(kStrProfilePath + "EquipTutorial",Common.ProfileTRUE);
        }
        else
        {
            return;
        }
    }
    /// <summary>
    /// Moves to StepOne, which has no visual branch in SetState. From StepOne, Invoke_StartSelect
    /// does nothing because it only advances from StepTwo.
    /// </summary>
    public void Invoke_StartTutorial()
    {
        SetState(TutorialState.StepOne);
    }
    /// <summary>
    /// Advances StepTwo to StepThree, StepThree to StepFour, and StepFour to StepFive. In any other
    /// state the call is ignored.
    /// </summary>
    public void Invoke_StartSelect()
    {
        if(m_State == TutorialState.StepTwo)
        {
            SetState(TutorialState.StepThree);
        }
        else if(m_State == TutorialState.StepThree)
        {
            SetState(TutorialState.StepFour);
        }
        else if(m_State == TutorialState.StepFour)
        {
            SetState(TutorialState.StepFive);
        }
    }
	
	
	/// <summary>
	/// Skips null slots and objects without a Collider, so the array may contain gaps.
	/// </summary>
	private void SetUIColliderAble(bool able)
	{
		for(int i = 0 ; i < m_ArrayListItem.Length ; ++i)
		{
			if(null == m_ArrayListItem[i])
			{
				continue;
			}
			
			Collider kCol = m_ArrayListItem[i].GetComponent(typeof(Collider))	as Collider;
			if(null == kCol)
			{
				continue;
			}
			kCol.enabled = able;
		}
		
	}
	
    public void DisableAllTip()
    {
        for(int i = 0 ; i < m_TipArray.Length ; i ++ )
        {
            m_TipArray[i].active = false;
        }
    }

	/// <summary>
	/// An index outside the array leaves the current tip as it is. For example, EnableTip(6) with
	/// six tips does nothing, while EnableTip(2) hides all tips and shows the tip at index 2. The
	/// steps use indices 0 to 5, so m_TipArray needs at least six entries.
	/// </summary>
	public void EnableTip(int index)
	{
		if(index < 0 || index >= m_TipArray.Length)
		{
			return;
		}
		DisableAllTip();
		m_TipArray[index].active = true;
	}
	#endregion //other method
}
