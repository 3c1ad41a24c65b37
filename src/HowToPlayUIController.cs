using UnityEngine;


public class HowToPlayUIController : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Invoke_LoadMainMenuScene()
	{
		// Marker name: the loader returns to the previous scene, or to MainMenu if there is none.
		GameRunningData.m_pIns.LoadScene("LastLoadedScene");
	}
	
	public void Invoke_LoadTutorialScene()
	{
		string curProFile = string.Empty;
		if( ProfileManager.GetSingleton().GetCurProflie(out curProFile) == false)
		{//获取当前档失败
			return;
		}
		// Marks the story tutorial before leaving. This is skipped when there is no current
		// profile.
		PlayerPrefs.SetInt( curProFile + "StoryTutorial", Common.ProfileTRUE);
		GameRunningData.m_pIns.LoadScene("MapMenu");
	}
}
