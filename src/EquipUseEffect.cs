/*
 * Runs the timed effects of the four click-used disks and records which ones are active in
 * DiskUsingArray, which Equip reads to refuse a second use. UseEquip dispatches by ID to a use
 * method and then enables that disk's timer, which Update ticks each frame while the component is
 * enabled. Each timer is paired with the matching reset method. Every use and reset also switches
 * the music and the gramophone animation through tagged scene objects. Awake sets the shared
 * instance and the timers; Start allocates the flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipUseEffect : MonoBehaviour {

    private Dictionary<string, TimerBase> m_TimerMap;

    public bool[] DiskUsingArray;

    private bool m_bEnable = true;

    public static EquipUseEffect m_pIns = null;

    void Awake()
    {
        m_pIns = this;

        InitTimerMap();
    }

	// Use this for initialization
	void Start () {

        //目前最多只有4个装备可以点击使用
        DiskUsingArray = new bool[4];
	
	}

    void InitTimerMap()
    {
        m_TimerMap = new Dictionary<string, TimerBase>();

        TimerBase timer;

        // Each timer is keyed by its equipment ID and holds that disk's reset method; UseEquip
        // turns it on with SetEnable(true).
        timer = new TimerBase(Disk1_ResetEffect, 20.0f, false);

        m_TimerMap.Add("Disk1", timer);

        timer = new TimerBase(Disk2_ResetEffect, 14.5f, false);

        m_TimerMap.Add("Disk2", timer);

        timer = new TimerBase(Disk3_ResetEffect, 15.8f, false);

        m_TimerMap.Add("Disk3", timer);

        timer = new TimerBase(Disk4_ResetEffect, 16.5f, false);

        m_TimerMap.Add("Disk4", timer);
    }



    public void UseEquip(string equipID)
    {
        string timerKey = string.Empty;

        // IDs other than Disk1 to Disk4 log a warning and enable no timer. The use method runs
        // first, so the StopAll inside it is called before this disk's timer is switched on.
        if ("Disk1" == equipID)
        {
            Disk1_UseEffect();

            timerKey = "Disk1";
        }
        else if ("Disk2" == equipID)
        {
            Disk2_UseEffect();

            timerKey = "Disk2";
        }
        else if ("Disk3" == equipID)
        {
            Disk3_UseEffect();

            timerKey = "Disk3";
        }
        else if ("Disk4" == equipID)
        {
            Disk4_UseEffect();

            timerKey = "Disk4";
        }
        else
        {
            Debug.LogWarning("Use  Equip  ID Error :  " + equipID);
            return;
        }

        if (m_TimerMap.ContainsKey(timerKey))
        {
            m_TimerMap[timerKey].SetEnable(true);
        }
    }


    /// <summary>
    /// While disabled, Update advances no timer.
    /// </summary>
    public void SetEnable(bool able)
    {
        m_bEnable = able;
    }

	// Update is called once per frame
	void Update () 
    {
        if(false == m_bEnable)
        {
            return;
        }

        foreach (KeyValuePair<string, TimerBase> timerPair in m_TimerMap)
        {
            timerPair.Value.Update();
        }
	}

    public void Disk1_UseEffect()
    {
        DiskUsingArray[0] = true;

        //移动加速

        RoleMove.m_pIns.SetSpeedRatioDelta(1.0f);

        TriggerGramophoneEffect(1, true);
    }

    /// <summary>
    /// Undoes Disk1_UseEffect: its +1 speed delta is taken back with -1, as Disk3 pairs -0.5 with
    /// +0.5.
    /// </summary>
    public void Disk1_ResetEffect()
    {
        DiskUsingArray[0] = false;

        RoleMove.m_pIns.SetSpeedRatioDelta(-1.0f);

        TriggerGramophoneEffect(1, false);

    }

    public void Disk2_UseEffect()
    {
        DiskUsingArray[1] = true;

        //时钟时间停止
        SceneEffectRender.m_pIns.FreezeTimeClock();

        TriggerGramophoneEffect(2, true);
    
    }

    public void Disk2_ResetEffect()
    {
        //重置 时钟时间停止
        DiskUsingArray[1] = false;

        SceneEffectRender.m_pIns.ResetTimeClock();

        TriggerGramophoneEffect(2, false);
    
    }

    public void Disk3_UseEffect()
    {
        DiskUsingArray[2] = true;

        //客人红心刷新率减慢
        LevelManager.m_pIns.AllCustomerHeartSpeedDelta(-0.5f);

        TriggerGramophoneEffect(3, true);
    
    }

    public void Disk3_ResetEffect()
    {

        DiskUsingArray[2] = false;

        LevelManager.m_pIns.AllCustomerHeartSpeedDelta(0.5f);

        TriggerGramophoneEffect(3, false);
    }

    public void Disk4_UseEffect()
    {
        DiskUsingArray[3] = true;

        //客人红心立即加一格
        LevelManager.m_pIns.AllCustomerAddHeart();

        TriggerGramophoneEffect(4, true);
    }

    public void Disk4_ResetEffect()
    {
        // Disk4 adds hearts once on use, so its reset only clears the flag and the music.
        DiskUsingArray[3] = false;

        TriggerGramophoneEffect(4, false);
    
    }

    void TriggerGramophoneEffect(int index, bool bOpen)
    {
        if (true == bOpen)
        {
            // StopAll first calls TriggerImmidately on every timer that reports itself enabled,
            // before this disk's music and gramophone animation start.
            StopAll();

            GameObject musicObj = GameObject.FindWithTag("MusicController");

            musicObj.SendMessage("PlayMusicByIndex", index);

            GameObject gameEffect = GameObject.FindWithTag("GramophoneEffect");

            gameEffect.SendMessage("PlayGramophoneEffectByIndex", index);



        }
        else
        {
            // Closing restores the original music and stops the gramophone animation.
            GameObject musicObj = GameObject.FindWithTag("MusicController");

            musicObj.SendMessage("PlayOriginalMusic");

            GameObject gameEffect = GameObject.FindWithTag("GramophoneEffect");

            gameEffect.SendMessage("StopAnim");
        }
    }

    void StopAll()
    {
        foreach (KeyValuePair<string, TimerBase> timerPair in m_TimerMap)
        {
            if (true == timerPair.Value.IsEnable())
            {
                timerPair.Value.TriggerImmidately();
            }
        }


    }

}
