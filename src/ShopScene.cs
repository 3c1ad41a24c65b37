/*
 * Gives every static shop object that has a MeshRenderer the material at the selected level's
 * chapter index, and does nothing when no level is selected.
 */
using UnityEngine;

public class ShopScene : MonoBehaviour {
	public Material[] m_MaterialArray;
	public GameObject[] m_StaticObjArray;
	void Start () {
		int selectIndex = 0;
		int levelID = GameRunningData.m_pIns.m_CurrentSelectLevel;
		selectIndex = Common.GetLevelIndex(levelID);
		if(Common.LEVELNONE == levelID){
			return;
		}
		for(int i = 0 ; i < m_StaticObjArray.Length ; ++i){
			MeshRenderer mrd = m_StaticObjArray[i].GetComponent(typeof(MeshRenderer)) as MeshRenderer;
			if(null == mrd){
				continue;
			}else{
				mrd.material = m_MaterialArray[selectIndex];
			}
		}
	}
}
