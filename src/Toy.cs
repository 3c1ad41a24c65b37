/*
 * Holds one toy's ID, its static ToyInfo and a bought flag, and prices it at (level + 1) * 5, so
 * level 2 costs 15.
 */
using UnityEngine;

public class Toy {
	public Toy(string ID)
	{
		m_ID = ID;
		m_Info = ToyStaticData.GetSingleton().GetToyInfo(m_ID);
		if ( null == m_Info )
		{
			Debug.LogWarning("Wrong Toy ID : " + m_ID);
		}

		m_bBought = false;
	}

	public int GetToyPrice()
	{
		if ( null == m_Info )
		{
			return 0;
		}
		return (m_Info.m_Level + 1) * 5;
	}


	public string m_ID;
	public ToyInfo m_Info;

	public bool m_bBought;
}
