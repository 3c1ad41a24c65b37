/*
 * Places two tutorial arrows by step. Awake stores the instance in a static field, and Start
 * starts each arrow's ArrowTip animation through a message. ChangeArrowPos then moves both arrows
 * to the table entries at one step index.
 */
using UnityEngine;

public class TutorialGameArrow : MonoBehaviour
{
	public GameObject m_ArrowOne;

	public GameObject m_ArrowTwo;

	public static TutorialGameArrow m_pIns = null;

	/// <summary>
	/// Both tables have 11 entries, indices 0 to 10. Each Vector3 literal converts to Vector2 and
	/// drops its z.
	/// </summary>
	public static Vector2[] ArrowOnePos = new Vector2[]
	{
		new Vector3(10000f, 10000f, 0f),
		new Vector3(365f, 105f, 0f),
		new Vector3(10000f, 10000f, 0f),
		new Vector3(-256f, 48f, 0f),
		new Vector3(-256f, 48f, 0f),
		new Vector3(1000f, 10000f, 0f),
		new Vector3(10000f, 10000f, 0f),
		new Vector3(365f, 105f, 0f),
		new Vector3(10000f, 10000f, 0f),
		new Vector3(10000f, 10000f, 0f),
		new Vector3(10000f, 10000f, 0f)
	};

	public static Vector2[] ArrowTwoPos = new Vector2[]
	{
		new Vector3(10000f, 10000f, 0f),
		new Vector3(91f, 105f, 0f),
		new Vector3(91f, 105f, 0f),
		new Vector3(91f, 105f, 0f),
		new Vector3(10000f, 10000f, 0f),
		new Vector3(10000f, 10000f, 0f),
		new Vector3(10000f, 10000f, 0f),
		new Vector3(-136f, 48f, 0f),
		new Vector3(-136f, 48f, 0f),
		new Vector3(333f, -215f, 0f),
		new Vector3(10000f, 10000f, 0f)
	};

	private void Awake()
	{
		TutorialGameArrow.m_pIns = this;
	}

	private void Start()
	{
		this.m_ArrowOne.SendMessage("Sprite_PlayAnim", "ArrowTip");
		this.m_ArrowTwo.SendMessage("Sprite_PlayAnim", "ArrowTip");
	}

	/// <summary>
	/// Nothing moves unless the index fits both tables. A Vector2 put into localPosition gets z =
	/// 0. For example, index 3 puts ArrowOne at (-256, 48) and ArrowTwo at (91, 105).
	/// </summary>
	public void ChangeArrowPos(int index)
	{
		if (index >= 0)
		{
			if (index < TutorialGameArrow.ArrowOnePos.Length)
			{
				if (index < TutorialGameArrow.ArrowTwoPos.Length)
				{
					this.m_ArrowOne.transform.localPosition = TutorialGameArrow.ArrowOnePos[index];
					this.m_ArrowTwo.transform.localPosition = TutorialGameArrow.ArrowTwoPos[index];
				}
			}
		}
	}
}
