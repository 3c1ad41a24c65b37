using UnityEngine;

/// <summary>
/// The game's mesh sprite: shows one UV rect of its atlas, or plays an animation of
/// SpriteAnimStaticData frame by frame. Driven by messages (Sprite_RebuildUV, Sprite_PlayAnim,
/// Sprite_SetAnimSpeed, Sprite_StopAnim, Sprite_BuildAnim). A one-shot animation sends its end
/// message to this object when its last frame has shown.
/// </summary>
public class Sprite : MonoBehaviour {

	public delegate void FrameCallBack(int frame);

	public Vector4 m_UV;							//x, y, width, height in the atlas
	public string m_AnimSet = SpriteAnimStaticData.COMMONSET;
	public string m_AnimName = string.Empty;		//current animation, empty when none
	public int m_Frame = 0;
	public bool m_bPlaying = false;
	public float m_Speed = 1.0f;

	private SpriteAnimInfo m_AnimInfo = null;
	private float m_Timer = 0.0f;
	private FrameCallBack m_FrameCallBack = null;

	public void Sprite_SetFrameCallBack(FrameCallBack callBack)
	{
		m_FrameCallBack = callBack;
	}

	void Sprite_RebuildUV(Vector4 uv)
	{
		m_UV = uv;
	}

	void Sprite_BuildAnim(string animSet)
	{
		m_AnimSet = animSet;
	}

	void Sprite_SetAnimSpeed(float speed)
	{
		m_Speed = speed;
	}

	void Sprite_StopAnim()
	{
		m_bPlaying = false;
	}

	/// <summary>
	/// A looping animation that is already playing goes on; anything else starts at frame 0.
	/// </summary>
	void Sprite_PlayAnim(string animName)
	{
		SpriteAnimInfo info = SpriteAnimStaticData.GetSingleton().GetAnimInfo(m_AnimSet, animName);
		if (null == info)
		{
			Debug.LogWarning("Sprite_PlayAnim: no animation " + animName + " in " + m_AnimSet);
			return;
		}
		if (m_bPlaying && m_AnimName == animName && info.m_bLoop)
		{
			return;
		}
		m_AnimInfo = info;
		m_AnimName = animName;
		m_bPlaying = true;
		m_Timer = 0.0f;
		SetFrame(0);
	}

	void SetFrame(int frame)
	{
		m_Frame = frame;
		if (null != m_FrameCallBack)
		{
			m_FrameCallBack(frame);
		}
	}

	void Update()
	{
		if (!m_bPlaying)
		{
			return;
		}
		m_Timer += Time.deltaTime * m_Speed;
		while (m_bPlaying && m_Timer >= m_AnimInfo.m_FrameTime)
		{
			m_Timer -= m_AnimInfo.m_FrameTime;
			if (m_Frame + 1 < m_AnimInfo.m_FrameNum)
			{
				SetFrame(m_Frame + 1);
			}
			else if (m_AnimInfo.m_bLoop)
			{
				SetFrame(0);
			}
			else
			{
				m_bPlaying = false;
				if (Common.NOSTRING != m_AnimInfo.m_EndMessage)
				{
					gameObject.SendMessage(m_AnimInfo.m_EndMessage);
				}
			}
		}
	}
}
