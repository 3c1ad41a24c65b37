using UnityEngine;

public class ModelPanelScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Loads the scene for the level currently selected in GameRunningData.
	/// </summary>
	private void Event_ModelAnimFinish() {
		string strLevelID = Common.GetLevelID(GameRunningData.m_pIns.m_CurrentSelectLevel);
		GameRunningData.m_pIns.LoadScene(strLevelID);
	}
}
