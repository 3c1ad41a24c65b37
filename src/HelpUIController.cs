using UnityEngine;

public class HelpUIController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void Invoke_LoadMainMenuScene()
	{
		// "LastLoadedScene" is a marker name. The loader goes back to the scene before this one.
		GameRunningData.m_pIns.LoadScene("LastLoadedScene");
	}
}
