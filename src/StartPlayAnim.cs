/*
 * Plays the sprite animation named by m_AnimName once at Start.
 */
using UnityEngine;

public class StartPlayAnim : MonoBehaviour {

    public string m_AnimName = null;

    void Start()
    {
        gameObject.SendMessage("Sprite_PlayAnim",m_AnimName);
    }
}
