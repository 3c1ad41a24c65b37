/*
 * Drives the map character through stages kept in AnimStage: 0 idle, 1 greeting, 2 walking, 3
 * arrived. FinishLevel stores the target and plays Say_hello; that animation's end callback picks
 * a walk animation by direction and starts stage 2, where Update moves toward the target until it
 * snaps into place and greets again. Outside stage 2 a timer plays Idle_bore every CD_TIME
 * seconds.
 */
using UnityEngine;

public class WorldMapBehavior : MonoBehaviour 
{
	public float CHECK_RANGE = 0.2f;
	public float MOVE_SPEED = 2.0f;
	public float CD_TIME = 10.0f;	
	
	
	// 人物
	public Material[] RoleMaterials;
	
	private GameObject MainRole;
	private GameObject EndPosition;
	private int AnimStage;
	public float m_fLastTime;
	
	
	// Use this for initialization
	void Start () 
	{
		SendMessage("Sprite_PlayAnim", "Stand_front");
		MainRole = this.gameObject;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// 移动
		if( AnimStage == 2 )
		{
			// Held at zero while walking, so idle time counts from arrival.
			m_fLastTime = 0;
			
			if( MainRole == null || EndPosition == null )
			{
				Debug.LogError("gameobject == null at WorldMapBehavior");
				return ;
			}

			// The end point sits 3 units lower on z than the target object.
			Vector3 EndPoint = new Vector3( EndPosition.transform.position.x, EndPosition.transform.position.y, EndPosition.transform.position.z - 3 );
			
			// 向量相减，得方向
			Vector3 Dir = EndPoint - MainRole.transform.position;
			
			// 向量归一化
			Dir = Dir.normalized;
			float DisToEnd = Vector3.Distance(EndPoint, MainRole.transform.position);
			
			// 获取每一帧的距离
			float DisPerframe = Time.deltaTime * MOVE_SPEED;
			
			// Snaps once within the check range plus one step: at MOVE_SPEED 2 and 0.02-second
			// frames the step is 0.04, so the snap comes inside 0.24.
			if( DisToEnd >= CHECK_RANGE + DisPerframe)
			{
				MainRole.transform.position += (Dir * DisPerframe );
			}
			else
			{
				MainRole.transform.position = EndPoint;
				
				CharactorArrayObjectPos();
			}			
		}
		else
		{
			m_fLastTime += Time.deltaTime;
			// Not while greeting: Idle_bore would replace Say_hello, whose end starts the walk.
			if( m_fLastTime >= CD_TIME && AnimStage != 1)
			{
				SendMessage("Sprite_PlayAnim", "Idle_bore");
				m_fLastTime  = 0;
			}
		}
	}
	
	// 人物摆到对应的位置
	void CharactorArrayObjectPos()
	{
		AnimStage = 3;
		SendMessage("Sprite_PlayAnim", "Say_hello");
	}
	
	// 更新人物信息：按城市索引切换材质
	void UpdateRoleInfo( int CityIndex )
	{
		// CityIndex must be a valid index into RoleMaterials.
		renderer.material = RoleMaterials[CityIndex];
	}
	
	void FinishLevel(GameObject EndObj)
	{
		Clear();
		EndPosition = EndObj;
		SendMessage("Sprite_PlayAnim", "Say_hello");
		AnimStage = 1;
	}
	
	void Callback_SayHelloOver()
	{
		if( AnimStage == 1 )
		{
		// The larger horizontal part picks left or right, otherwise back or front: (3, -1) gives 9
		// > 1, so Walk_right, and equal parts pick the vertical animation.
		Vector3 Dir = EndPosition.transform.position - gameObject.transform.position;
		
		// 第一象限
		if( Dir.x >= 0 && Dir.y >= 0 )
		{
			if( Dir.x * Dir.x  >  Dir.y * Dir.y)
			{
				SendMessage("Sprite_PlayAnim", "Walk_right");
			}
			else
			{				
				SendMessage("Sprite_PlayAnim", "Walk_back");
			}
		}
		// 第四象限
		else if( Dir.x >= 0 && Dir.y < 0 )
		{
			if( Dir.x * Dir.x  >  Dir.y * Dir.y)
			{
				SendMessage("Sprite_PlayAnim", "Walk_right");
			}
			else
			{				
				SendMessage("Sprite_PlayAnim", "Walk_front");
			}
		}
		// 第二象限
		else if( Dir.x < 0 && Dir.y >= 0 )
		{
			if( Dir.x * Dir.x  >  Dir.y * Dir.y)
			{
				SendMessage("Sprite_PlayAnim", "Walk_left");
			}
			else
			{				
				SendMessage("Sprite_PlayAnim", "Walk_back");
			}
		}
		// 第三象限
		else if( Dir.x< 0 && Dir.y < 0 )
		{
			if( Dir.x * Dir.x  >  Dir.y * Dir.y)
			{
				SendMessage("Sprite_PlayAnim", "Walk_left");
			}
			else
			{				
				SendMessage("Sprite_PlayAnim", "Walk_front");
			}
		}
		
		AnimStage = 2;
		}
		else if( AnimStage == 3)
		{
			// The arrival greeting ends in Stand_front; stage 3 stays until the next FinishLevel.
			SendMessage("Sprite_PlayAnim", "Stand_front");
		}
	}
	
	void Callback_Idle_boreOver()
	{
		SendMessage("Sprite_PlayAnim", "Stand_front");
	}
	
	void Clear()
	{
		AnimStage = 0;
	}
}
