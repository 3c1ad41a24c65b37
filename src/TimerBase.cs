/*
 * Acts as a one-shot timer that its owner ticks by calling Update. Once the accumulated time is
 * greater than the interval, it calls the callback and disables itself, and SetEnable(true) rearms
 * it from zero.
 */
using UnityEngine;

public class TimerBase
{
	public delegate void callFunc();
    callFunc m_Func;
    float m_fIntervalTime;
    float m_fTimer;
    bool m_bEnable = true;
	public TimerBase(callFunc func ,float interTime , bool able)
    {
        m_Func = func;
        m_fIntervalTime = interTime;

        m_bEnable = able;

		m_fTimer = 0;
	}

    public void Update()
    {
        if (!m_bEnable)
        {
            return;
        }
        m_fTimer += Time.deltaTime;
        if (m_fTimer > m_fIntervalTime)
        {
            TriggerImmidately();
        }
    }


    public void SetEnable(bool able)
    {
        m_bEnable = able;
        m_fTimer = 0;
    }

    public void TriggerImmidately()
    {
        if (null != m_Func)
        {
            m_Func();
        }

        // This runs after the callback, so a callback that calls SetEnable(true) is disabled again
        // here.
        SetEnable(false);

    }

    public bool IsEnable()
    {
        return m_bEnable;
    }
}
