/*
 * Starts each object in SubHeartsEffects in array order, one every 0.1 seconds after PlayAnim,
 * with at most one step per frame. One interval after the last start, Reset clears the index, the
 * timer and the flag.
 */
using UnityEngine;

public class SubHeartsEffectController : MonoBehaviour {
    public static SubHeartsEffectController m_pIns;
    public GameObject[] SubHeartsEffects;
    private int m_CurrentEffectIndex = 0;
    private float m_LastingTime = 0.0f;
    private bool m_bPlayingAnim = false;
    private float m_CDTime = 0.1f;
    void Start()
    {
    }
    void Awake()
    {
        m_pIns = this;
    }
    void Update()
    {
        if (m_bPlayingAnim)
        {
            m_LastingTime += Time.deltaTime;
            if (m_LastingTime >= m_CDTime)
            {
                // Leftover time carries into the next interval, so with three effects the starts
                // fall near 0.1, 0.2 and 0.3 s, and Reset runs near 0.4 s.
                m_LastingTime -= m_CDTime;
                if (m_CurrentEffectIndex < SubHeartsEffects.Length)
                {
                    SubHeartsEffects[m_CurrentEffectIndex].SendMessage("Sprite_PlayAnim", "Heart_sub_MiniGame");
                    SubHeartsEffects[m_CurrentEffectIndex].animation.Play();
                    m_CurrentEffectIndex++;
                }
                else
                {
                    Reset();
                }
            }
        }
    }
    public void PlayAnim()
    {
        m_bPlayingAnim = true;
    }
    private void Reset()
    {
        m_CurrentEffectIndex = 0;
        m_LastingTime = 0f;
        m_bPlayingAnim = false;
    }
}
