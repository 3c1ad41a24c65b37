/*
 * When the clock animation ends, freezes the clock sprite on a set UV rectangle, ends level time
 * and shows the closed mark.
 */
using UnityEngine;

// 时钟计时回调脚本
public class ClockTime : MonoBehaviour 
{
	// 时间结束回调
	public void TimeClockFinish()
	{
		gameObject.SendMessage("Sprite_StopAnim");
		gameObject.SendMessage("Sprite_RebuildUV", new Vector4(101,693,101,100));
		
		Debug.LogWarning("关卡时间结束");
		LevelManager.m_pIns.LevelTimeEnd();
		
		SceneEffectRender.m_pIns.m_ClosedMark.active = true;
	}
}
