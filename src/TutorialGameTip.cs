/*
 * Shows one tutorial tip word at a time by switching renderers in m_TipWordsArray, and holds the
 * buttons that TutorialManager shows and hides. Awake stores the static instance and hides the
 * start and finish buttons.
 */
using UnityEngine;

public class TutorialGameTip : MonoBehaviour
{
	public GameObject m_BtnStart;

	public GameObject m_BtnFinish;

	public GameObject[] m_TipWordsArray;

	public GameObject m_BtnFinishBtn;

	public GameObject m_BtnRightBtn;

	public GameObject m_BtnLeftBtn;

	public GameObject m_BtnPause;

	public GameObject m_BtnMenu;

	public static TutorialGameTip m_pIns = null;

	private void Awake()
	{
		TutorialGameTip.m_pIns = this;
		this.m_BtnStart.active = false;
		this.m_BtnFinish.active = false;
	}

	public void DisableAll()
	{
		for (int i = 0; i < this.m_TipWordsArray.Length; i++)
		{
			this.m_TipWordsArray[i].renderer.enabled = false;
		}
	}

	/// <summary>
	/// An index outside the array keeps the word that is already shown.
	/// </summary>
	public void ChangeTipWord(int index)
	{
		if (index >= 0)
		{
			if (index < this.m_TipWordsArray.Length)
			{
				this.DisableAll();
				this.m_TipWordsArray[index].renderer.enabled = true;
			}
		}
	}
}
