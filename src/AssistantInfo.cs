using UnityEngine;

/// <summary>
/// One helper (or the owner, "MainRole"): its shop shelf, its level prices and the services it
/// takes. m_Price and m_ArrayServiceType are indexed by the current level.
/// </summary>
public class AssistantInfo
{
	public string m_Name;
	public int m_MaxLevel;
	public int[] m_Price;
	public int m_GivenLevel = 1;
	public Vector2 m_Pos;
	public Vector2 m_Size;
	public Vector4 m_UVNone;
	public Vector4 m_UVinfo;
	public string m_PosID = Common.NOSTRING;
	public ServiceType m_ServiceType = ServiceType.Service_NONE;
	public bool m_bMutiService = false;
	public ServiceType[] m_ArrayServiceType;
}
