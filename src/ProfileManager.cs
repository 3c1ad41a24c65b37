using UnityEngine;

/// <summary>
/// Three save slots, 0 to 2, kept in PlayerPrefs: "ProfileName" + slot holds a slot's name and
/// "CurProfileIndex" the slot in use. A profile's name is the prefix of all its own keys.
/// </summary>
public class ProfileManager
{
	private static string PROFILENAME = "ProfileName";
	private static string CURPROFILE = "CurProfileIndex";

	private static ProfileManager m_pInstance = null;

	private ProfileManager()
	{
	}

	public static ProfileManager GetSingleton()
	{
		if (m_pInstance == null)
		{
			m_pInstance = new ProfileManager();
		}
		return m_pInstance;
	}

	/// <summary>
	/// Drops the current slot when it no longer holds a profile.
	/// </summary>
	public void Init()
	{
		int curIndex = PlayerPrefs.GetInt(CURPROFILE, Common.ProfileINIT);
		if (curIndex != Common.ProfileINIT && !ProfileExist(curIndex))
		{
			PlayerPrefs.SetInt(CURPROFILE, Common.ProfileINIT);
		}
	}

	private bool ValidIndex(int index)
	{
		return index >= 0 && index < Common.ProfileNUM;
	}

	public bool ProfileExist(int index)
	{
		return ValidIndex(index) && PlayerPrefs.GetString(PROFILENAME + index) != string.Empty;
	}

	public bool GetProfileNameByIndex(int index, out string name)
	{
		name = string.Empty;
		if (!ProfileExist(index))
		{
			return false;
		}
		name = PlayerPrefs.GetString(PROFILENAME + index);
		return true;
	}

	/// <summary>
	/// True when no slot holds a profile, so one must be created first.
	/// </summary>
	public bool BForceCreate()
	{
		for (int i = 0; i < Common.ProfileNUM; i++)
		{
			if (ProfileExist(i))
			{
				return false;
			}
		}
		return true;
	}

	public bool GetCurProflieIndex(out int index)
	{
		index = PlayerPrefs.GetInt(CURPROFILE, Common.ProfileINIT);
		return ProfileExist(index);
	}

	public bool GetCurProflie(out string name)
	{
		int index;
		name = string.Empty;
		if (!GetCurProflieIndex(out index))
		{
			return false;
		}
		return GetProfileNameByIndex(index, out name);
	}

	public bool SelectProfile(int index)
	{
		if (!ProfileExist(index))
		{
			return false;
		}
		PlayerPrefs.SetInt(CURPROFILE, index);
		return true;
	}

	/// <summary>
	/// Refused when the slot is invalid or another slot holds the name. The new profile becomes the
	/// current one and starts at level 1 with no money.
	/// </summary>
	public bool CreateProfile(int index, string name)
	{
		if (!ValidIndex(index))
		{
			return false;
		}
		for (int i = 0; i < Common.ProfileNUM; i++)
		{
			string other;
			if (i != index && GetProfileNameByIndex(i, out other) && other == name)
			{
				return false;
			}
		}
		PlayerPrefs.SetString(PROFILENAME + index, name);
		PlayerPrefs.SetInt(CURPROFILE, index);
		PlayerPrefs.SetInt(name + "FinalProgressLevel", 1);
		PlayerPrefs.SetInt(name + "Money", 0);
		return true;
	}

	public void DeleteProfile(int index)
	{
		if (!ValidIndex(index))
		{
			return;
		}
		PlayerPrefs.DeleteKey(PROFILENAME + index);
		if (PlayerPrefs.GetInt(CURPROFILE, Common.ProfileINIT) == index)
		{
			PlayerPrefs.SetInt(CURPROFILE, Common.ProfileINIT);
		}
	}
}
