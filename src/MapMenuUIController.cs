using UnityEngine;

/// <summary>
/// The world map: shows the owner (WorldMapBehavior) in the look of the selected level's city at
/// that level's marker, plays the walk to a newly opened level, and leads to the shop or back to
/// the main menu.
/// </summary>
public class MapMenuUIController : MonoBehaviour {
	public GameObject m_WorldMap;			//地图上的店主，挂WorldMapBehavior
	public GameObject[] m_LevelMarkArray;	//每关一个标记，下标为关卡号-1

	void Start () {
		int level = GameRunningData.m_pIns.m_CurrentSelectLevel;
		m_WorldMap.SendMessage("UpdateRoleInfo", Common.GetLevelIndex(level));
		// The owner stands at the selected level's marker; after a won level it stands at the one
		// before and walks to the newly opened one.
		int standLevel = level;
		if(GameRunningData.m_pIns.m_bNeedPlayLevelFinish){
			standLevel = level - 1;
		}
		Vector3 pos = m_LevelMarkArray[standLevel - 1].transform.position;
		m_WorldMap.transform.position = new Vector3(pos.x, pos.y, pos.z - 3);
		if(GameRunningData.m_pIns.m_bNeedPlayLevelFinish){
			m_WorldMap.SendMessage("FinishLevel", m_LevelMarkArray[level - 1]);
			GameRunningData.m_pIns.m_bNeedPlayLevelFinish = false;
		}
	}

	public void Invoke_LoadShoppingScene()
	{
		GameRunningData.m_pIns.LoadScene("Shopping");
	}

	public void Invoke_LoadMainMenuScene()
	{
		GameRunningData.m_pIns.LoadScene("MainMenu");
	}
}
