/*
 * Displays the remaining toy count by choosing one table entry per count. The entry's z and w set
 * the object's scale, and the whole entry is sent to Sprite_RebuildUV.
 */
using UnityEngine;

public class ToyNum : MonoBehaviour {

	public static ToyNum m_pIns;
	public static Vector4[] NumUV = new Vector4[]
	{
		new Vector4(344,664,1,1),//0
		new Vector4(344,705,17,10),//1
		new Vector4(344,694,17,21),//2
		new Vector4(344,684,17,31),//3
		new Vector4(344,673,17,42),//4
		new Vector4(344,663,17,52),//5
		new Vector4(344,652,17,63),//6
		new Vector4(344,642,17,73),//7
		new Vector4(344,631,17,84),//8
		new Vector4(344,621,17,94),//9
		new Vector4(344,610,17,105),//10
		
		new Vector4(344,600,17,115),//11
		new Vector4(344,589,17,126),//12
		new Vector4(344,579,17,136),//13
		new Vector4(344,568,17,147),//14
		new Vector4(344,558,17,157),//15
		new Vector4(344,547,17,168),//16
	};

	void Awake () {
		// ToyManager reaches this instance through m_pIns, so Awake must run before any count is
		// set.
		m_pIns = this;
	}

	public void SetToyNum(int num)
	{
		// Counts outside the table, below 0 or above 16, leave the display unchanged.
		if ( num < 0 || num >= NumUV.Length )
		{
			return;
		}

		gameObject.transform.localScale = new Vector3(NumUV[num].z,NumUV[num].w,1);
		gameObject.SendMessage("Sprite_RebuildUV",NumUV[num]);
	}
}
