/*
 * Creates helpers from saved profile data and releases them onto the floor one at a time.
 * InitAllAssistant reads each helper's stored level for the current profile, applies the main
 * role's speeds directly and instantiates every other helper that is bought and unlocked at the
 * current level. UpdateMove, called each frame, sends at most one not yet dispatched helper per
 * second from the shared start node to its home node, tracking sent names in m_ListStart.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssistantManager
{
    //名字 - Assistant 的map
    public Dictionary<string, Assistant> m_AssistantMap;
    /// <summary>
    /// Names already sent home; NotifyAssistToStartPos skips these.
    /// </summary>
    public List<string> m_ListStart;

    private float m_MoveTimer;
    private int m_MoveNum;

    public AssistantManager()
    {
        m_AssistantMap = new Dictionary<string, Assistant>();
        m_ListStart = new List<string>();
    }

    //读档时候初始化所有的。
    public void InitAllAssistant()
    {
        string curProfile = string.Empty;

        if (!ProfileManager.GetSingleton().GetCurProflie(out curProfile))
        {
            return;
        }

        Dictionary<string, AssistantInfo> assistMap = AssistStaticData.GetSingleton().GetAssistantMap();
        //获取等级
        foreach (KeyValuePair<string, AssistantInfo> pair in assistMap)
        {
            if (pair.Key == @"MainRole")
            {
                // The main role defaults to ProfileTRUE when nothing is saved; speeds are looked
                // up with level - 1, so level 1 uses the first entry.
                int level = PlayerPrefs.GetInt(curProfile + pair.Key, Common.ProfileTRUE);

                RoleMove.m_pIns.SetSpeedRatioDelta(Common.GetMainRoleSpeed(level - 1));
                RoleMove.m_pIns.m_roleSpeed = Common.GetMainRoleOperateSpeed(level - 1);

                RoleMove.m_pIns.m_level = level;
            }
            else
            {
                int level = PlayerPrefs.GetInt(curProfile + pair.Key, Common.ProfileINIT);

                if (Common.ProfileINIT == level)// 未购买
                {
                    continue;
                }

                // Helpers unlocked at a later level than the one being played are not created even
                // if bought.
                if (pair.Value.m_GivenLevel > LevelManager.m_pIns.GetCurLevelID())
                {
                    continue;
                }

                Debug.LogWarning("Assist Create " + pair.Key + " assist level is " + level);

                CreateAssistant(pair.Value, level);
            }
            
        }
    }

    public void UpdateMove()
    {
        m_MoveTimer += Time.deltaTime;
        if (m_MoveTimer > 1.0f)
        {
            m_MoveTimer = 0.0f;

            // Caps dispatch attempts at one more than the helper count; each attempt sends at most
            // one helper.
            if (m_MoveNum > m_AssistantMap.Count)
            {
                return;
            }

            NotifyAssistToStartPos();
            m_MoveNum++;
        }   
    }

    public void CreateAssistant(AssistantInfo info, int assistLevel)
    {
         
        GameObject assistObj = (GameObject)Object.Instantiate(Prefabs.m_pIns.m_Assistant, Vector3.zero , Quaternion.identity);

        Assistant assist = assistObj.GetComponent(typeof(Assistant)) as Assistant;
        if (null == assist)
        {
            // The instance is destroyed when it lacks an Assistant, so no stray object remains.
            Object.Destroy(assistObj);
            return;
        }

        assist.Init(info.m_Name, assistLevel);
        // Keyed by static name; Dictionary.Add throws if that name was already created.
        m_AssistantMap.Add(info.m_Name, assist);

    }

    public bool BServiceCanBeAssisted(ServiceType type)
    {

        foreach (KeyValuePair<string, Assistant> pair in m_AssistantMap)
        {
            if (pair.Value.ServiceCanBeAssist(type))
            {
                return true;
            }
        }

        return false;
    }

    public void NotifyAssistToStartPos()
    {
        foreach (KeyValuePair<string, Assistant> pair in m_AssistantMap)
        {
            if (BInList(pair.Key))
            {
                continue;
            }

            AssistantInfo info = AssistStaticData.GetSingleton().GetAssistInfo(pair.Key);
            if (null == info)
            {
                continue;
            }
            MoveTask task = new MoveTask();
            task.m_EndPos = info.m_PosID;
            task.m_EndAnim = "Stand_front";
            task.m_bFreeMove = true;

            // The path starts at the shared start node, where Assistant.Start places every helper.
            bool result = TestPath_new.GetSingleton().GetPath(Common.STARTPOS, info.m_PosID, ref task.m_pointArray);
            if (!result)
            {
                continue;
            }

            pair.Value.SetMoveTask(task);
            m_ListStart.Add(pair.Key);
            // Stops after the first dispatch, so each call releases one helper; one whose path
            // fails stays unlisted and is tried again next time.
            break;
        }
    }

    private bool BInList(string asName)
    {
        for (int i = 0; i < m_ListStart.Count; i++)
        {
            if (asName == m_ListStart[i])
            {
                return true;
            }
        }

        return false;
    }
}
