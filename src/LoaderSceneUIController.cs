/*
 * Runs the loader scene that GameRunningData.LoadScene opens. It shows one random tip and a
 * rotating flower, and fades a cover in and out to swap role pictures. After m_WaitTime seconds it
 * starts an async load of the scene named in GameRunningData.m_WillBeLoadSceneName. The name
 * "LastLoadedScene" sends it back to m_LastLoadedSceneName, or to MainMenu when that is empty.
 * With half-size textures, MapMenu and Shopping load their "_512" variants.
 */
using UnityEngine;

public class LoaderSceneUIController : MonoBehaviour {

	public GameObject[] m_RoleArray;
	public GameObject[] m_TipArray;
	
	public GameObject m_FlowerObj;
	public GameObject m_AlphaCover;
	
	bool m_bAlphaAnim = false;
	float m_fAlphaSpeed = 1.8f;
	/// <summary>
	/// The first fade starts after 0.5 s. Update then raises the interval to 3 s for later fades.
	/// </summary>
	float m_fAlphaAnimInterval = 0.5f;
	float m_fAllphaTimer = 0.0f;
	
	int m_TipIndex = 0;
	int m_RoleIndex=0;
	
	bool m_bLoaded	= false;
	
	//-------------------------------j加载界面显示------------------------------
	float m_WaitTime = 2.0f;//加载界面延时时间
	/// <summary>
	/// A negative value means the wait timer is stopped. Start sets it just above 0 to begin
	/// counting.
	/// </summary>
	float m_Timer = -1.0f;
	
	// Use this for initialization
	void Start () {
		m_Timer = 0.001f;
		m_FlowerObj.SendMessage("Sprite_PlayAnim", "RotateFlower");
		// Role 0 stays visible as the first picture, because ChangeRole only picks from index 1
		// upward.
		for(int i = 1; i < m_RoleArray.Length; i++)
		{
			m_RoleArray[i].active = false;
		}
		
		for(int i=0;i<m_TipArray.Length;i++)
		{
			m_TipArray[i].active =false;
		}
		// The int overload of Random.Range excludes the maximum, so the index is always valid. At
		// least one tip is required.
		int tipIndex = Random.Range(0, m_TipArray.Length);
		Debug.Log("Tip Index   " + tipIndex);
		m_TipArray[tipIndex].active = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		UpdateAlpha();
		m_fAllphaTimer +=Time.deltaTime;
		if(m_fAllphaTimer > m_fAlphaAnimInterval)
		{
			m_fAllphaTimer = 0.0f;
			m_fAlphaAnimInterval = 3.0f;
			StartAlphaAnim();
		}
		
		if(m_Timer >=0.0f)
		{
			m_Timer += Time.deltaTime;
			//如果超过了显示时赶时间
			if(m_Timer > m_WaitTime && !m_bLoaded){
				// The flag makes sure only one load is started, even though Update keeps running
				// until the new scene replaces this one.
				m_bLoaded = true;
				//当前要跳转的场景名应该存储在GameRunningData.m_WillBeLoadSceneName
				if(GameRunningData.m_pIns != null)
				{
					if(GameRunningData.m_pIns.m_WillBeLoadSceneName == "LastLoadedScene")
					{
						//当没有前一场景时，跳转至主菜单，这是游戏刚启动时的场景，test用
						if(string.Empty == GameRunningData.m_pIns.m_LastLoadedSceneName)
						{	//跳转至主菜单
							GameRunningData.m_pIns.m_WillBeLoadSceneName = "MainMenu";
							Application.LoadLevelAsync("MainMenu");
						}else
						{
							// The real name is written back, so later reads see the actual scene
							// instead of "LastLoadedScene".
							GameRunningData.m_pIns.m_WillBeLoadSceneName = GameRunningData.m_pIns.m_LastLoadedSceneName;
							if(Common.GetTexVersion() == TextureVersion.TEX_HALF)
							{
								if( "MapMenu"==  GameRunningData.m_pIns.m_LastLoadedSceneName ||
									"Shopping" == GameRunningData.m_pIns.m_LastLoadedSceneName)
								{
									Application.LoadLevelAsync(GameRunningData.m_pIns.m_LastLoadedSceneName + "_512");
									return;
								}
							}
							Application.LoadLevelAsync(GameRunningData.m_pIns.m_LastLoadedSceneName);
						}
					}else
					{//这是正常流程，跳转至下一场景
						//读资源时，如遇到MapMenu Shopping两个资源删除PNG，caton情形
						if(Common.GetTexVersion() == TextureVersion.TEX_HALF)
						{
							if( "MapMenu"==  GameRunningData.m_pIns.m_WillBeLoadSceneName ||
								"Shopping" == GameRunningData.m_pIns.m_WillBeLoadSceneName)
							{
								Application.LoadLevelAsync(GameRunningData.m_pIns.m_WillBeLoadSceneName + "_512");
								return;
							}
						}
						Application.LoadLevelAsync(GameRunningData.m_pIns.m_WillBeLoadSceneName);
					}
				}else
				{
					Debug.LogError("GameRunningData not found in LoaderSceneUIController");
				}
			}
		}
	}
	
	void StartAlphaAnim()
	{
		m_bAlphaAnim = true;
	}

	void UpdateAlpha()
	{
		if(m_bAlphaAnim)
		{
			// Alpha rises at 1.8 per second. Once it passes 1, the speed flips sign and the role
			// is swapped while the cover is opaque. The fade-out stops the animation once alpha
			// passes 0. A full in-and-out cycle takes about 2 × 1/1.8 ≈ 1.1 s.
			float sp = m_fAlphaSpeed*Time.deltaTime;
			Color c = m_AlphaCover.renderer.material.color;
			c.a+=sp;
			if(sp>0 && c.a>1){
				m_fAlphaSpeed = -m_fAlphaSpeed;
				ChangeRole();
			}else if(sp<0 && c.a<0)	{
				m_fAlphaSpeed = -m_fAlphaSpeed;
				m_bAlphaAnim = false;
			}
			c.a = Mathf.Clamp(c.a, 0.0f, 1.0f);
			m_AlphaCover.renderer.material.color = c;
		}
	}
	
	void ChangeRole()
	{
		m_RoleArray[m_RoleIndex].active = false;
		// Picks an index from 1 to Length - 1. If it matches the current index, it steps to the
		// next one, wrapping to 1. A different role therefore shows whenever the array holds at
		// least three entries.
		int roleIndex=Random.Range(1, m_RoleArray.Length);
		if(m_RoleIndex == roleIndex)
		{
			m_RoleIndex++;
			if(m_RoleIndex>=m_RoleArray.Length)
				m_RoleIndex=1;
		}else{
			m_RoleIndex=roleIndex;
		}
		m_RoleArray[m_RoleIndex].active = true;
	}
}
