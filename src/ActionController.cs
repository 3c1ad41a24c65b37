/*
 * Relays sprite animation-end events to the object in MainRole by SendMessage: an action end
 * becomes OperateFinish, an effect end EffectFinish, and the greeting end plays Stand_front.
 */
using UnityEngine;

// 模型动画回调脚本
public class ActionController : MonoBehaviour 
{
	public GameObject MainRole;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void ActionFinish()
	{
		if( MainRole != null )
		{
			MainRole.SendMessage("OperateFinish");
		}
		else
		{
			Debug.LogError("MainRole == null at ActionFinish in ActionController");
		}
	}
	
	public void EffectFinish()
	{
		if( MainRole != null )
		{
			MainRole.SendMessage("EffectFinish");
		}
		else
		{
			Debug.LogError("MainRole == null at EffectFinish in ActionController");
		}
	}
	
	public void Callback_SayHelloOver()
	{
		MainRole.SendMessage("Sprite_PlayAnim", "Stand_front");
	}
}
