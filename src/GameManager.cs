/*
 * Runs the modal mini-games that the player plays on a customer. EnableGame maps the game type to
 * one of the inspector-set game objects and UI panels, reparents this object under that panel,
 * informs the UI controller, starts the game with the customer id and turns touch input off.
 * FinishGame restores input and hands control back to the task given by SetTask. The expression
 * methods swap the face sprite's UV rectangle and add or remove hearts on the current customer.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    //--------------------单例
    public static GameManager m_pIns;

    //--------------------公共
    public GameObject m_UIPanelChange;
    public GameObject m_UIPanelChooseSkin;
    public GameObject m_UIPanelChooseEye;
    public GameObject m_UIPanelPick;

    public GameObject m_ModifyEye;
    public GameObject m_ModifyPic;
    public GameObject m_ChangeHair;
    public GameObject m_ChangeJewel;
    public GameObject m_ChangeCloth;
    public GameObject m_ChangeMask;
    public GameObject m_Expression;

    /// <summary>
    /// Each expression cell is 140x140; men use the three cells from x 0 and women the three from x
    /// 420, all at y 289.
    /// </summary>
    private static Vector2 m_ExpressionSize = new Vector2(140, 140);
    static private Vector2[] m_ManExpression = new Vector2[]
    {
        new Vector2(0, 289),
        new Vector2(140, 289),
        new Vector2(280, 289)
    };
    static private Vector2[] m_WomanExpression = new Vector2[]
    {
        new Vector2(420, 289),
        new Vector2(560, 289),
        new Vector2(700, 289)
    };

    //---------------------私有
    private Task        m_task;
    private string      m_CusID = string.Empty;
    private bool        m_bEnable;

    private GameType    m_GameType;
    private GameObject  m_Game;
    private GameObject  m_UIPanel;

    /// --------------------接口
    public GameType GetCurrentMiniGameType() { return m_GameType; }

    /// ------------MonoBehaviour
    void Awake() 
    {
        m_pIns = this;
    }
    
    /// 激活小游戏, 给小游戏调用, 调用之后好开始小游戏
    public void EnableGame(GameType gtype, string cusID)
    {
        //-------打开UI, 关闭Touch

        if (m_bEnable)
        {
            // Only one mini-game may be active; a second call while active is ignored.
            Debug.LogWarning("重复激活小游戏");
            return;
        }

        SetGame(gtype);
        // An unknown type leaves m_Game null, so nothing opens and m_bEnable stays false.
        if (null == m_Game)
        {
            return;
        }

        m_CusID = cusID;

        if (null != m_UIPanel)
        {
            gameObject.transform.parent         = m_UIPanel.transform;
            // Fixed local offset and 0.85 scale inside the chosen panel.
            gameObject.transform.localPosition  = new Vector3(7.464921f, -29.20635f, 0.0f);
            gameObject.transform.localScale     = new Vector3(0.85f, 0.85f, 0.85f);
        }

        GameObject uiControl = GameObject.FindWithTag("UIController");
        if (uiControl)
        {
            uiControl.SendMessage("msg_ShowMiniGameUI", (int)m_GameType);
        }
        
        //小游戏开始
        m_Game.SetActiveRecursively(true);
        // The customer id is sent before EnableGame, so the game has its target when it starts.
        m_Game.SendMessage("SetCustomer", m_CusID);
        m_Game.SendMessage("EnableGame", true);

        m_bEnable = true;
        // Touch stays off until FinishGame, and any drag in progress is cancelled.
        InputManager.m_pIns.SetEnable(false);
        InputManager.m_pIns.StopDrag();
    }

    /// 结束小游戏, 给任务调用
    public void FinishGame()
    {
        if (!m_bEnable)
        {
            return;
        }
 
        if (null == m_Game)
        {
            return;
        }

        m_Game.SendMessage("EnableGame", false);
        m_Expression.active = false;
        m_GameType = GameType.Game_NONE;
        m_bEnable = false;
        InputManager.m_pIns.SetEnable(true);

        // SetTask must have been called first, because the finished game resumes that task's
        // operation.
        m_task.StartOperate();
    }

    /// 根据点击类型获取小游戏
    private void SetGame(GameType gtype)
    {
        m_GameType = gtype;

        if (m_GameType == GameType.Game_SkinColor)
        {
            m_Game = m_ModifyPic;
            m_UIPanel = m_UIPanelChooseSkin;
        }
        else if (m_GameType == GameType.Game_ModifyEye)
        {
            m_Game = m_ModifyEye;
            m_UIPanel = m_UIPanelChooseEye;
        }
        else if (m_GameType == GameType.Game_ChangeMask)
        {   
            m_Game = m_ChangeMask;
            m_UIPanel = m_UIPanelChange;
        }
        else if (m_GameType == GameType.Game_ChangeHair)
        {       
            m_Game = m_ChangeHair;
            m_UIPanel = m_UIPanelChange;
        }
        else if (m_GameType == GameType.Game_ChangeCloth)
        {
            m_Game = m_ChangeCloth;
            m_UIPanel = m_UIPanelChange;
        }
        else if (m_GameType == GameType.Game_ChangeJewel)
        {
            m_Game = m_ChangeJewel;
            m_UIPanel = m_UIPanelPick;
        }
        else
        {
            Debug.LogWarning("小游戏类型为空");
            // Hair, cloth and mask share one panel; an unknown type clears the game but leaves
            // m_UIPanel as it was.
            m_GameType = GameType.Game_NONE;
            m_Game = null;
        }

    }

    public void SetTask(Task task)
    {
        m_task = task;
    }

    public void EnableExpression(bool able)
    {
        m_Expression.active = able;
    }

    public void SetExpression(SexType sex, ExpressionType exType)
    {
        Vector2 uv = Vector2.zero;

        // The enum value indexes the 3-entry arrays, so it must be 0 to 2; a woman with index 1
        // gets (560, 289, 140, 140).
        int index = ((int)exType);

        if (sex == SexType.Male)
        {
            uv = m_ManExpression[index];
        }
        else
        {
            uv = m_WomanExpression[index];
        }

        m_Expression.SendMessage("Sprite_RebuildUV", new Vector4(uv.x, uv.y, m_ExpressionSize.x, m_ExpressionSize.y));

        //教导中, 表情
        LevelManager.m_pIns.TutorialExpression(exType);

    }

    public void ChangeHeart(ExpressionType Type)
    {
        // Uses the customer id stored by EnableGame; an unknown id changes nothing.
        Customer cus = LevelManager.m_pIns.GetCustomer(m_CusID) ;
        if (null == cus)
        {
            return;
        }

        // Happy adds a heart and Angry removes one, each with its effect; other expressions leave
        // hearts alone.
        if (Type == ExpressionType.Expression_Happy)
        {
            cus.m_HeartsManager.AddHeart();

            AddHeartsEffectController.m_pIns.PlayAnim();
        }
        else if (Type == ExpressionType.Expression_Angry)
        {
            
            cus.m_HeartsManager.SubHeart();

            SubHeartsEffectController.m_pIns.PlayAnim();
        }
    }
}
