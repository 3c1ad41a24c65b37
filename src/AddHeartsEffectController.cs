/*
 * Starts each object in AddHeartsEffects in array order, one every 0.05 seconds once PlayAnim sets
 * the flag. Update takes at most one step per frame, and one interval after the last start Reset
 * clears the index, the timer and the flag.
 */
using UnityEngine;

public class AddHeartsEffectController : MonoBehaviour {
    public static AddHeartsEffectController m_pIns;
    public GameObject[] AddHeartsEffects;
    private int m_CurrentEffectIndex = 0;
    private float m_LastingTime = 0.0f;
    private bool m_bPlayingAnim = false;
    private float m_CDTime = 0.05f;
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
                // Leftover time carries into the next interval instead of being dropped, so with
                // four effects the starts fall near 0.05, 0.10, 0.15 and 0.20 s, and Reset runs
                // near 0.25 s.
                m_LastingTime -= m_CDTime;
                if (m_CurrentEffectIndex < AddHeartsEffects.Length)
                {
                    AddHeartsEffects[m_CurrentEffectIndex].SendMessage("Sprite_PlayAnim", "Heart_add_MiniGame");
                    AddHeartsEffects[m_CurrentEffectIndex].animation.Play();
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
