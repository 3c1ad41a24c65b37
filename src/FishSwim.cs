/*
 * Moves a fish back and forth along x between m_LeftPoint and m_RightPoint at 8 units per second,
 * switching its swim animation at each bound. Awake sets speed and a leftward direction before
 * Start places it at m_StartPos.
 */
using UnityEngine;

// 鱼游动脚本
public class FishSwim : MonoBehaviour 
{
	// 左右边距
	public Vector3 m_LeftPoint;
	public Vector3 m_RightPoint;
	public Vector3 m_StartPos;
	// 鱼移动速度
	private float m_fSpeed;
	// 鱼移动方向
	private Vector3 m_Dir;
	
	// Use this for initialization
	void Start () 
	{
		this.gameObject.transform.position = m_StartPos;
		this.gameObject.SendMessage("Sprite_PlayAnim", "Swim_left");
	}
	
	void Awake()
	{
		m_fSpeed = 8f;
		m_Dir = new Vector3(-1, 0, 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 curPos = this.gameObject.transform.position;
		curPos += Time.deltaTime*m_Dir*m_fSpeed;
		
		// Crossing a bound snaps the fish to that whole point, y and z included, so it never
		// overshoots.
		if( curPos.x < m_LeftPoint.x )
		{
			m_Dir = new Vector3(1, 0, 0);
			curPos = m_LeftPoint;
			this.gameObject.SendMessage("Sprite_PlayAnim", "Swim_right");
		}
		else if ( curPos.x > m_RightPoint.x )
		{
			m_Dir = new Vector3(-1, 0, 0);
			curPos = m_RightPoint;
			this.gameObject.SendMessage("Sprite_PlayAnim", "Swim_left");
		}
		
		this.gameObject.transform.position = curPos;
	}
}
