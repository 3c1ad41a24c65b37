/*
 * A FIFO queue of at most TaskMaxNum player tasks. Only the head runs: AddTask begins it if it has
 * not started, Update and FinishMove forward to it, and FinishAnim ends it before ChangeTask
 * promotes and begins the next one. The constructor creates one label object per slot from the
 * heart prefab, using the per-slot sprite from EffectRenderInfo. This requires Prefabs.m_pIns and
 * EffectRenderInfo to be ready. UpdateLabelDisplay places a label at each queued task's position
 * and hides the labels for empty slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TaskManager
{
    public List<Task> m_taskList;
    /// <summary>
    /// The label array is sized from this value at construction. Changing it later alters the queue
    /// cap but not the number of labels.
    /// </summary>
    public static int TaskMaxNum    = 5;            //最大任务条数
    public GameObject[] m_TaskLabelArray = null ;   //任务列表栏上的任务标示UI物件列表

    public TaskManager()
    {
        m_taskList = new List<Task>();
        InitLabelRender();
    }

    public void AddTask(Task task)
    {
        // A task beyond the cap, or one refused by BCanAdd, is dropped silently, and
        // RespondToService is not called for it.
        if(m_taskList.Count >= TaskMaxNum)
        {
            return ;
        }

        if(!task.BCanAdd())
        {
            return;
        }
        task.RespondToService();
        m_taskList.Add(task);
        // Only the head is ever begun here; a task added behind others waits for ChangeTask.
        if(!m_taskList[0].m_bStart)
        {
            m_taskList[0].BeginTask();
        }
        UpdateLabelDisplay();
    }

    public void Update()
    {
        if(null == m_taskList || m_taskList.Count <= 0)
        {
            return ;
        }
        m_taskList[0].UpdateTask();
    }

    public void FinishMove()
    {
        if(null == m_taskList || m_taskList.Count <= 0)
        {
            return ;
        }
        m_taskList[0].FinishMove();
    }

    //转身动作结束时结束任务  对任务进行变更
    public void FinishAnim()
    {
        if(null == m_taskList || m_taskList.Count <= 0)
        {
            return ;
        }
        // A subclass EndTask that returns false keeps the task at the head.
        if(m_taskList[0].EndTask())   //任务结束
        {
            ChangeTask();
        }
    }

    public void ChangeTask()
    {
        if(null == m_taskList || m_taskList.Count <= 0)
        {
            return ;
        }
        m_taskList.RemoveAt(0);
        UpdateLabelDisplay();

        if(m_taskList.Count <= 0)
        {       
            return ;
        }
        m_taskList[0].BeginTask();   //开始下一个任务
    }

    //自由状态移动是否可以打断  自动发起移动 [底板目前不检测自动发起移动]
    public bool BCanFreeMove()
    {
        // Free movement is allowed only when no tasks are queued.
        if(null == m_taskList || m_taskList.Count <= 0)
        {
            return true;
        }
        return false;
    }

    //顾客离开是否可以被响应
    public bool BCanRemoveCus(string cusID)
    {
        if(null == m_taskList || m_taskList.Count <= 0)
        {
            return true;
        }

        // The scan covers every queued task, not just the head, so a customer with any pending
        // task cannot be removed.
        for (int i=0;i<m_taskList.Count;i++)
        {
            if(m_taskList[i].GetCustomerID() == cusID)
            {
                return false;
            }
        }
        return true;
    }

    public ServiceType GetCurrentTaskType()
    {
        if(null == m_taskList || m_taskList.Count <= 0)
        {
            return ServiceType.Service_NONE;
        }
        return m_taskList[0].m_ServiceType ;
    }

    //--------------------相关私有函数--------------------------
    private void InitLabelRender()
    {
        m_TaskLabelArray = new GameObject[TaskMaxNum];
        for(int i=0; i<m_TaskLabelArray.Length;++i)
        {
            m_TaskLabelArray[i] = GameObject.Instantiate(Prefabs.m_pIns.m_HeartObj,Vector3.zero,Quaternion.identity) as GameObject;
            if(null != m_TaskLabelArray[i].renderer)
                m_TaskLabelArray[i].renderer.enabled = false;
            m_TaskLabelArray[i].transform.localScale = EffectRenderInfo.GetSingleton().m_TaskLabelSize;
            // The slot index selects the sprite, so EffectRenderInfo.m_TaskLabelSprite needs at
            // least TaskMaxNum entries.
            m_TaskLabelArray[i].SendMessage("Sprite_RebuildUV",EffectRenderInfo.GetSingleton().m_TaskLabelSprite[i]);
        }
    }

    private void UpdateLabelDisplay()
    {
        for(int i=0;i<m_TaskLabelArray.Length;++i)
        {
            // Example: with 3 tasks queued, labels 0 to 2 follow their tasks and labels 3 and 4
            // are hidden.
            if(i >= m_taskList.Count)
            {
                if(null == m_TaskLabelArray[i].renderer)
                    continue;
                m_TaskLabelArray[i].renderer.enabled = false;
                continue;
            }
            m_TaskLabelArray[i].renderer.enabled = true;
            Vector2 pos = m_taskList[i].GetTaskPos();
            m_TaskLabelArray[i].transform.position = new Vector3(pos.x,pos.y,-Camera.main.orthographicSize);
        }
    }

}
