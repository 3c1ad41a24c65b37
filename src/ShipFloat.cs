/*
 * Makes the object bob: every 0.7 seconds its y flips between the starting height and 2 units
 * above it, and a boat animation starts once.
 */
using UnityEngine;

public class ShipFloat : MonoBehaviour {

    private Vector3 m_StartPos = Vector3.zero;
    public float m_fTimer      = 0f;

    void Start()
    {
        m_StartPos = gameObject.transform.position;
        gameObject.SendMessage("Sprite_PlayAnim","Boat_flash");
    }

    void Update()
    {
        m_fTimer += Time.deltaTime;
        if(m_fTimer < 0.7f)
        {
            return;
        }
        m_fTimer = 0f;

        Vector3 pos = gameObject.transform.position;
        // Any y other than the start height, including one set by another script, snaps back to
        // the start.
        if(pos.y == m_StartPos.y)
        {
            pos.y += 2f;
        }
        else
        {
            pos.y = m_StartPos.y;
        }
        gameObject.transform.position = pos;
    }
}
