/*
 * Tracks one customer's hearts and a countdown for the current heart. Update, while enabled,
 * drains m_curHeartTime at m_SubSpeed times the sum of the speed and equip ratios. When the
 * countdown drops below zero, SubHeart removes a heart and restarts it. At one heart or fewer the
 * customer turns angry. At zero the customer is asked to leave; if that is refused, one heart is
 * given back. AddHeart and the ratio setters redraw the sprite, which switches to the blue UV set
 * when the summed ratio is below 1.
 */
using UnityEngine;

//血条管理，血条对应的sprite位置，血条UV，血条消减速率

//血条控制部分
//1、客人出现的时候，赋予血条
//2、客人等待消息的时候，查询客人是否超时，否的话则发送事件

public class HeartsManager
{
    static public string SpriteName     = "Hearts";                //血条sprite的名字
    /// <summary>
    /// The UV tables are indexed by heart count from 1 to this value; entry 0 is never read because
    /// zero hearts hides the sprite.
    /// </summary>
    static public int    MaxHeartsNum   = 5;                       //总共5个血条
    static public float  MaxHeartTime   = 15.0f;                   //根据血条掉落的速率来设定，默认15s掉落一个血
    static public float  LoseSpeed      = 1.0f;

    //Normal
    static public Vector2[] m_Normal_UVOffset = new Vector2[]{new Vector2 (0,0),
                                                       new Vector2(864,559),
                                                       new Vector2(930,559),
                                                       new Vector2(864,573),
                                                       new Vector2(930,573),
                                                       new Vector2(864,587)};

    //Blue
    static public Vector2[] m_Blue_UVOffset = new Vector2[]{new Vector2 (0,0),
                                                        new Vector2(928,517),
                                                        new Vector2(862,531),
                                                        new Vector2(928,531),
                                                        new Vector2(862,545),
                                                        new Vector2(928,545)};
    /// <summary>
    /// Width and height of each heart-strip region, passed as the last two components of the UV
    /// rect.
    /// </summary>
    static public Vector2 m_UVCood = new Vector2(66, 14);

    public string m_CustomerID;
    public int m_Hearts;
    public float m_SubSpeed;    //客人的掉血速率
    /// <summary>
    /// Counts down from MaxHeartTime; ResetHeart refills it.
    /// </summary>
    private float m_curHeartTime;  //当前剩余的time
    public bool m_bDisplay;       //是否当前显示
    public bool m_bUpdate;        //更新标记
    public GameObject m_Sprite;
    
    public float m_fSpeedRatio;
    public float m_fEquipRatio;

    public HeartsManager()
    {
        m_curHeartTime  = MaxHeartTime;
        m_SubSpeed      = LoseSpeed;

        m_bUpdate       = false;
        m_bDisplay      = true;

        m_Sprite        = null;
    }

    public void Init(string cusID, GameObject sprite, PatientType patientType)
    {
        if (null == sprite)
        {
            Debug.LogWarning("Sprite Hearts is  null");
        }

        m_Sprite = sprite;

        m_CustomerID = cusID;
        // Every customer starts with 3 hearts; only the drain speed depends on the level and
        // patience type.
        m_Hearts = 3;

        m_fSpeedRatio = 1.0f;
        m_fEquipRatio = 0.0f;   //没有道具加速
        //根据具体的游戏模式来存储。
        m_SubSpeed = Common.HeartsSpeedByCity(GameRunningData.m_pIns.m_CurrentSelectLevel, patientType);
        UpdateSprite();
    }

    public void UpdateSprite()
    {
        if (null == m_Sprite || null == m_Sprite.renderer)
        {
            return;
        }

        // Out-of-range counts hide the sprite instead of indexing past the UV tables, which cover
        // 0 to MaxHeartsNum.
        if (m_Hearts <= 0 || m_Hearts > MaxHeartsNum)
        {
            m_Sprite.renderer.enabled = false;
            return;
        }
        m_Sprite.renderer.enabled = true;

        // 这边判断是不是磨砂的
        Vector2 uvOffset = Vector2.zero;

        // A magazine lowers the speed ratio from 1.0 to 0.9; with an equip ratio of 0 the sum 0.9
        // is below 1, so the blue strip is shown.
        float speed = m_fSpeedRatio + m_fEquipRatio;
        if (speed >= 1.0f)
        {
            uvOffset = m_Normal_UVOffset[m_Hearts];
        }
        else
        {
            uvOffset = m_Blue_UVOffset[m_Hearts];
        }

        m_Sprite.SendMessage("Sprite_RebuildUV", new Vector4(uvOffset.x, uvOffset.y, m_UVCood.x, m_UVCood.y));
    }

    public void SetEnable(bool able)
    {
        m_bUpdate = able;
        // Disabling also refills the countdown, so a later enable starts a full heart.
        if (!able)
        {
            //关闭的时候重置时间
            ResetHeart();
        }
    }

    public void SetVisible(bool able)            //显示或者隐藏血条
    {
        if (null == m_Sprite || null == m_Sprite.renderer)
        {
            return;
        }

        m_Sprite.renderer.enabled = able;
        
    }

    public void SetSpeedRatioDelta(float deltaSpeed)
    {
        m_fSpeedRatio += deltaSpeed;
        // Clamped at zero; with an equip ratio of 0 the drain in Update then stops entirely.
        if (m_fSpeedRatio <= 0.0f)
        {
            m_fSpeedRatio = 0.0f;
        }

        UpdateSprite();
    }

    public void SetEquipRatio(float ratio)
    {
        m_fEquipRatio = ratio;
        UpdateSprite();
    }

    public void Update()
    {
        //不需要更新，直接返回,相当于不更新
        if (!m_bUpdate)
        {
            return;
        }

        //衰减时间  速率绝对值带入
        m_curHeartTime -= m_SubSpeed * Time.deltaTime * (m_fSpeedRatio + m_fEquipRatio);

        if (m_curHeartTime < 0)
        {
            // SubHeart resets the countdown in the normal case, so one crossing costs one heart
            // and any overshoot below zero is dropped.
            SubHeart();
        }
    }

    public void AddHeart()
    {
        m_Hearts++;
        if (m_Hearts > MaxHeartsNum)
        {
            // Clamped at MaxHeartsNum; the refill, sound and animation still happen when already
            // full.
            m_Hearts = MaxHeartsNum;
        }
        UpdateSprite();
        ResetHeart();

        PlayHeartAnim("Heart_add");

        Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);
        if (null == cus)
        {
            return;
        }
        cus.CusPlaySound("AddHeart");

        // Mood returns to NORMAL only above one heart, the mirror of SubHeart's angry threshold of
        // one or fewer.
        if (m_Hearts > 1)
        {
            cus.SetMoodState(CustomerMood.NORMAL);
        }
    }

    public void SubHeart()
    {
        m_Hearts--;
        Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);

        if (null == cus)
        {
            return;
        }

        if (m_Hearts <= 1)
        {
            //设置客人为不耐烦的状态
            cus.SetMoodState(CustomerMood.ANGRY);
        }
        cus.CusPlaySound("SubHeart");

        if (m_Hearts <= 0)
        {
            //传消息，客人等待超时
            m_Hearts = 0;

            // If the customer refuses to leave, the count goes back to one heart and a fresh
            // countdown starts, so waiting continues.
            if (false == cus.ForceLeave())
            {
                m_Hearts++;
                ResetHeart();
                Debug.LogWarning("KEEP WAITING " + m_Hearts);
            }
            else
            {
                // On leaving, the countdown stops and the strip is hidden before the loss
                // animation plays.
                SetEnable(false);
                SetVisible(false);

                //播放掉血动画
                PlayHeartAnim("Heart_sub");
            }
        }
        else
        {
            UpdateSprite();

            ResetHeart();

            PlayHeartAnim("Heart_sub");
        }

    }

    public void ResetHeart()
    {
        m_curHeartTime = MaxHeartTime;
    }

    //播放hearts相关的动画效果
    private void PlayHeartAnim(string animName)
    {
        // Effects play through the customer object, so nothing plays when the lookup fails.
        Customer cus = LevelManager.m_pIns.GetCustomer(m_CustomerID);

        if (null == cus)
        {
            return;
        }

        cus.PlayEffectAnim(animName);
    }
}
