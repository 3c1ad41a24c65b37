/*
 * MoveTask holds a path of named points with a cursor index, an end animation and flags. MoveUnit
 * moves a 2D position in a straight line toward m_targetPos each frame. The caller sets
 * m_startPos, m_curPos, m_targetPos and m_moveDir, then sets m_bMove. On arrival the position
 * snaps to the target and callFunc runs once.
 */
using UnityEngine;

//人物位置系统
public class MoveTask
{
    public  string[]  m_pointArray;         //寻路数组，足够
    public  bool      m_bDone;              //完成当前工作的标记
    public  int       m_index;              //当前寻路到的下标值
    public  string    m_EndPos;             //终点设置,只有在剩下最后一个点的时候提供给主角使用，其他都不使用
    public  string    m_EndAnim;            //结束后的动画播放
    public  bool      m_bFreeMove;          //自由行走，返回区

    public MoveTask()
    {
        m_pointArray = null;
        m_bDone = false;
        m_index = 0;
        m_EndAnim = Common.NOSTRING;
        m_bFreeMove = false;
    }
}

public class MoveUnit
{
    public delegate void DoneCallFunc();

    //参数
    public float m_fSpeed = Common.MainRoleSpeed;           //速度
    public float m_fSpeedRatio = 1.0f;                      //速度的加速比率

    //标记
    public bool  m_bMove;           //是否移动

    //位置相关
    public  Vector2     m_targetPos;        //目标位置
    public  Vector2     m_startPos;         //开始向目标移动的 起始位置
    public  Vector2     m_curPos;           //当前位置
    public  Vector2     m_moveDir;          //移动方向

    public DoneCallFunc callFunc;       //移动一次结束后，回调的func

    public MoveUnit()
    {
    }

    public void Update()
    {
        if (false == m_bMove)
        {
            return;
        }

        // Speed 100, ratio 1 and a frame of 0.02 s move 2 units along m_moveDir; with a
        // unit-length direction, m_fSpeed is distance per second.
        m_curPos += Time.deltaTime * m_fSpeed * m_fSpeedRatio * m_moveDir;

        if (bArrive())
        {
            //结束
            m_bMove = false;
            m_curPos = m_targetPos;

            //回调信息
            if (null != callFunc)
            {
                // m_bMove is already false here, so the callback can set up and start the next
                // move.
                callFunc();
            }
            return;
        }
    }

    private bool bArrive()
    {

        // Arrival means having passed the target: the distance from the start exceeds the target's
        // distance. An exact landing counts only on the next frame, and the overshoot is undone by
        // the snap in Update.
        if (Vector2.Distance(m_startPos,m_curPos) > Vector2.Distance(m_startPos,m_targetPos))
        {
            return true;
        }
        return false;
    }
}
