using UnityEngine;

/// <summary>
/// How the owner's task markers are drawn: marker i (0..TaskManager.TaskMaxNum-1) shows sprite
/// m_TaskLabelSprite[i] at scale m_TaskLabelSize. There is no atlas here, so the rects are
/// placeholders: one 48x48 cell per marker along the bottom row of a 1024 texture.
/// </summary>
public class EffectRenderInfo
{
	public Vector3 m_TaskLabelSize;
	public Vector4[] m_TaskLabelSprite;

	private EffectRenderInfo()
	{
		m_TaskLabelSize = new Vector3(48, 48, 1);

		m_TaskLabelSprite = new Vector4[TaskManager.TaskMaxNum];
		for (int i = 0; i < m_TaskLabelSprite.Length; i++)
		{
			m_TaskLabelSprite[i] = new Vector4(i * 48, 976, 48, 48);
		}
	}

	private static EffectRenderInfo m_pInstance = null;
	public static EffectRenderInfo GetSingleton()
	{
		if (null == m_pInstance)
		{
			m_pInstance = new EffectRenderInfo();
		}
		return m_pInstance;
	}
}
