/*
 * Builds a fixed lookup table of toy definitions, keyed by ID, and serves it through a lazily
 * created singleton. The first GetSingleton call runs the private constructor, which fills the
 * static map once. GetToyInfo then only reads that map. Each entry is built by the same pattern: a
 * fresh ToyInfo is created, its fields are set from literal values, and it is added under a key
 * equal to its m_ID. Entries are grouped by m_ToyType: Toy1–5 are movie, Toy6–10 game, and
 * Toy11–16 comic.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToyStaticData
{
	/// <summary>
	/// Static, but only created and filled by the instance constructor, so it is null until
	/// GetSingleton has run once. Any lookup must go through the singleton.
	/// </summary>
	private static Dictionary<string, ToyInfo> m_ToyInfoMap;
	private ToyStaticData()
	{
		InitToyMap();
	}
	/// <summary>
	/// Public and writable. Setting it back to null makes the next GetSingleton build a new
	/// instance and rebuild the whole map from scratch.
	/// </summary>
	public static ToyStaticData m_pInstance = null;
	/// <summary>
	/// Lazy creation: the first call constructs the instance and fills the map, and later calls
	/// return that same object.
	/// </summary>
	public static ToyStaticData GetSingleton()
	{
		if(null == ToyStaticData.m_pInstance)
		{
			ToyStaticData.m_pInstance = new ToyStaticData();
		}
		return ToyStaticData.m_pInstance;
	}
	
    /// <summary>
    /// Returns the shared ToyInfo object stored in the map, not a copy, so changes made by callers
    /// are seen by every later lookup. An unknown ID returns null, and a null ID makes Dictionary
    /// throw ArgumentNullException.
    /// </summary>
    public ToyInfo GetToyInfo(string ID)
    {
        if(m_ToyInfoMap.ContainsKey(ID))
        {
            return m_ToyInfoMap[ID];
        }
        return null;
    }

    /// <summary>
    /// Every Add uses a literal key. Reusing an existing ID throws ArgumentException from
    /// Dictionary.Add, and construction then fails. Keep each key equal to the m_ID set just above
    /// it, because lookups go by the key while callers may read m_ID.
    /// </summary>
    private void InitToyMap()
    {
        m_ToyInfoMap = new Dictionary<string, ToyInfo>();

        // One variable is reused for every entry. Each block must start with new ToyInfo(), or it
        // would overwrite the object already stored under the previous key.
        ToyInfo tmpInfo = null;

        // Placeholder entry under the key "ToyNONE". Its fields are filled the same way as the
        // real toys, including a money effect of 1.1.
        tmpInfo = new ToyInfo();
        tmpInfo.m_ID = "ToyNONE";
		tmpInfo.m_Name = "ToyNONE";
        tmpInfo.m_Quality = 1;
        tmpInfo.m_Level = 2;
        tmpInfo.m_LockLevel = 1;
        tmpInfo.m_UVOffset = new Vector2(456, 0);
        // Every entry in this table uses the same 64 by 64 m_UVCoord; only m_UVOffset differs
        // between toys.
        tmpInfo.m_UVCoord = new Vector2(64, 64);
        tmpInfo.m_ToyType = ToyType.Type_Movie;
        tmpInfo.m_ToyEffect = ToyEffect.Effect_AddMoney;
        // Across the table, Effect_AddMoney entries carry values above 1 (1.1 to 1.5),
        // Effect_SlowHeart entries carry negative values (-0.1 to -0.4), and Effect_AddHeart
        // entries carry whole positive values (1 to 3).
        tmpInfo.m_EffectValue = 1.1f;
        m_ToyInfoMap.Add("ToyNONE", tmpInfo);

        tmpInfo = new ToyInfo();
        tmpInfo.m_ID = "Toy1";
        tmpInfo.m_Name = "Indigenous";
        tmpInfo.m_Quality = 1;
        tmpInfo.m_Level = 2;
        tmpInfo.m_LockLevel = 1;
        tmpInfo.m_UVOffset = new Vector2(0, 225);
        tmpInfo.m_UVCoord = new Vector2(64, 64);
        tmpInfo.m_ToyType = ToyType.Type_Movie;
        tmpInfo.m_ToyEffect = ToyEffect.Effect_AddMoney;
        tmpInfo.m_EffectValue = 1.1f;
        m_ToyInfoMap.Add("Toy1", tmpInfo);
	
		tmpInfo = new ToyInfo();
		tmpInfo.m_ID = "Toy2";
		tmpInfo.m_Name = "Buccaneer";
		
		tmpInfo.m_Quality = 2;
		tmpInfo.m_Level = 4;
		tmpInfo.m_LockLevel = 1;
		tmpInfo.m_UVOffset = new Vector2(64, 225);
		tmpInfo.m_UVCoord = new Vector2(64, 64);
		tmpInfo.m_ToyType = ToyType.Type_Movie;
		tmpInfo.m_ToyEffect = ToyEffect.Effect_SlowHeart;
		tmpInfo.m_EffectValue = -0.1f;
		m_ToyInfoMap.Add("Toy2", tmpInfo);
		
		tmpInfo = new ToyInfo();
		tmpInfo.m_ID = "Toy3";
		tmpInfo.m_Name = "Alloy Man";
		
		tmpInfo.m_Quality = 3;
		tmpInfo.m_Level = 3;
		tmpInfo.m_LockLevel = 4;
		tmpInfo.m_UVOffset = new Vector2(256, 225);
		tmpInfo.m_UVCoord = new Vector2(64, 64);
		tmpInfo.m_ToyType = ToyType.Type_Movie;
		tmpInfo.m_ToyEffect = ToyEffect.Effect_AddHeart;
		tmpInfo.m_EffectValue = 1f;
		m_ToyInfoMap.Add("Toy3", tmpInfo);
		
		tmpInfo = new ToyInfo();
		tmpInfo.m_ID = "Toy4";
		tmpInfo.m_Name = "Dark Boss";
		
		// Quality values in the table run from 1 to 5. Level and m_LockLevel are set
		// independently, so a lock level can be above the level; for example, Toy9 has level 7 and
		// lock level 8.
		tmpInfo.m_Quality = 4;
		tmpInfo.m_Level = 8;
		tmpInfo.m_LockLevel = 7;
		tmpInfo.m_UVOffset = new Vector2(128, 225);
		tmpInfo.m_UVCoord = new Vector2(64, 64);
		tmpInfo.m_ToyType = ToyType.Type_Movie;
		tmpInfo.m_ToyEffect = ToyEffect.Effect_AddMoney;
		tmpInfo.m_EffectValue = 1.2f;
		m_ToyInfoMap.Add("Toy4", tmpInfo);
		
		tmpInfo = new ToyInfo();
		tmpInfo.m_ID = "Toy5";
		tmpInfo.m_Name = "Hellhound";
		
		tmpInfo.m_Quality = 5;
		tmpInfo.m_Level = 8;
		tmpInfo.m_LockLevel = 8;
		tmpInfo.m_UVOffset = new Vector2(576, 225);
		tmpInfo.m_UVCoord = new Vector2(64, 64);
		tmpInfo.m_ToyType = ToyType.Type_Movie;
		tmpInfo.m_ToyEffect = ToyEffect.Effect_AddHeart;
		tmpInfo.m_EffectValue = 3f;
		m_ToyInfoMap.Add("Toy5", tmpInfo);
		
		//Game
		tmpInfo = new ToyInfo();
		tmpInfo.m_ID = "Toy6";
		tmpInfo.m_Name = "Stupid Bird";
		
		tmpInfo.m_Quality = 1;
		tmpInfo.m_Level = 3;
		tmpInfo.m_LockLevel = 1;
		tmpInfo.m_UVOffset = new Vector2(384, 225);
		tmpInfo.m_UVCoord = new Vector2(64, 64);
		tmpInfo.m_ToyType = ToyType.Type_Game;
		tmpInfo.m_ToyEffect = ToyEffect.Effect_AddMoney;
		tmpInfo.m_EffectValue = 1.1f;
		m_ToyInfoMap.Add("Toy6", tmpInfo);
		
		tmpInfo = new ToyInfo();
		tmpInfo.m_ID = "Toy7";
		tmpInfo.m_Name = "Rampage";
		
		tmpInfo.m_Quality = 2;
		tmpInfo.m_Level = 4;
		tmpInfo.m_LockLevel = 2;
		tmpInfo.m_UVOffset = new Vector2(512, 225);
		tmpInfo.m_UVCoord = new Vector2(64, 64);
		tmpInfo.m_ToyType = ToyType.Type_Game;
		tmpInfo.m_ToyEffect = ToyEffect.Effect_SlowHeart;
		tmpInfo.m_EffectValue = -0.1f;
		m_ToyInfoMap.Add("Toy7", tmpInfo);
		
		tmpInfo = new ToyInfo();
		tmpInfo.m_ID = "Toy8";
		tmpInfo.m_Name = "Drunken Panda";
		
		tmpInfo.m_Quality = 3;
		tmpInfo.m_Level = 6;
		tmpInfo.m_LockLevel = 5;
		tmpInfo.m_UVOffset = new Vector2(320, 225);
		tmpInfo.m_UVCoord = new Vector2(64, 64);
		tmpInfo.m_ToyType = ToyType.Type_Game;
		tmpInfo.m_ToyEffect = ToyEffect.Effect_AddHeart;
		tmpInfo.m_EffectValue = 2f;
		m_ToyInfoMap.Add("Toy8", tmpInfo);
		
		tmpInfo = new ToyInfo();
		tmpInfo.m_ID = "Toy9";
		tmpInfo.m_Name = "Red Fighter";
		
		tmpInfo.m_Quality = 3;
		tmpInfo.m_Level = 7;
		tmpInfo.m_LockLevel = 8;
		tmpInfo.m_UVOffset = new Vector2(448, 225);
		tmpInfo.m_UVCoord = new Vector2(64, 64);
		tmpInfo.m_ToyType = ToyType.Type_Game;
		tmpInfo.m_ToyEffect = ToyEffect.Effect_SlowHeart;
		tmpInfo.m_EffectValue = -0.2f;
		m_ToyInfoMap.Add("Toy9", tmpInfo);
		
		tmpInfo = new ToyInfo();
		tmpInfo.m_ID = "Toy10";
		tmpInfo.m_Name = "Dragon";
		
		tmpInfo.m_Quality = 5;
		tmpInfo.m_Level = 9;
		tmpInfo.m_LockLevel = 9;
		tmpInfo.m_UVOffset = new Vector2(960, 225);
		tmpInfo.m_UVCoord = new Vector2(64, 64);
		tmpInfo.m_ToyType = ToyType.Type_Game;
		tmpInfo.m_ToyEffect = ToyEffect.Effect_AddMoney;
		tmpInfo.m_EffectValue = 1.5f;
		m_ToyInfoMap.Add("Toy10", tmpInfo);
		
		//Comic
		tmpInfo = new ToyInfo();
		tmpInfo.m_ID = "Toy11";
		tmpInfo.m_Name = "BatCat";
		
		tmpInfo.m_Quality = 2;
		tmpInfo.m_Level = 2;
		tmpInfo.m_LockLevel = 1;
		tmpInfo.m_UVOffset = new Vector2(192, 225);
		tmpInfo.m_UVCoord = new Vector2(64, 64);
		tmpInfo.m_ToyType = ToyType.Type_Comic;
		// The only entry with Effect_NONE, and its m_EffectValue is set to 0.
		tmpInfo.m_ToyEffect = ToyEffect.Effect_NONE;
		tmpInfo.m_EffectValue = 0.0f;
		m_ToyInfoMap.Add("Toy11", tmpInfo);
		
		tmpInfo = new ToyInfo();
		tmpInfo.m_ID = "Toy12";
		tmpInfo.m_Name = "Cactus";
		
		tmpInfo.m_Quality = 1;
		tmpInfo.m_Level = 2;
		tmpInfo.m_LockLevel = 1;
		tmpInfo.m_UVOffset = new Vector2(768, 225);
		tmpInfo.m_UVCoord = new Vector2(64, 64);
		tmpInfo.m_ToyType = ToyType.Type_Comic;
		tmpInfo.m_ToyEffect = ToyEffect.Effect_AddMoney;
		tmpInfo.m_EffectValue = 1.1f;
		m_ToyInfoMap.Add("Toy12", tmpInfo);
		
		tmpInfo = new ToyInfo();
		tmpInfo.m_ID = "Toy13";
		tmpInfo.m_Name = "Egg Dragon";
		
		tmpInfo.m_Quality = 2;
		tmpInfo.m_Level = 4;
		tmpInfo.m_LockLevel = 3;
		tmpInfo.m_UVOffset = new Vector2(832, 225);
		tmpInfo.m_UVCoord = new Vector2(64, 64);
		tmpInfo.m_ToyType = ToyType.Type_Comic;
		tmpInfo.m_ToyEffect = ToyEffect.Effect_AddHeart;
		tmpInfo.m_EffectValue = 2f;
		m_ToyInfoMap.Add("Toy13", tmpInfo);
		
		tmpInfo = new ToyInfo();
		tmpInfo.m_ID = "Toy14";
		tmpInfo.m_Name = "Polly Sheep";
		
		tmpInfo.m_Quality = 3;
		tmpInfo.m_Level = 5;
		tmpInfo.m_LockLevel = 6;
		tmpInfo.m_UVOffset = new Vector2(640, 225);
		tmpInfo.m_UVCoord = new Vector2(64, 64);
		tmpInfo.m_ToyType = ToyType.Type_Comic;
		tmpInfo.m_ToyEffect = ToyEffect.Effect_SlowHeart;
		tmpInfo.m_EffectValue = -0.2f;
		m_ToyInfoMap.Add("Toy14", tmpInfo);
		
		tmpInfo = new ToyInfo();
		tmpInfo.m_ID = "Toy15";
		// Toy15 has the same m_Name as Toy14 but different stats. Lookups are by key, so both
		// entries stay reachable.
		tmpInfo.m_Name = "Polly Sheep";
		
		tmpInfo.m_Quality = 4;
		tmpInfo.m_Level = 6;
		tmpInfo.m_LockLevel = 9;
		tmpInfo.m_UVOffset = new Vector2(704, 225);
		tmpInfo.m_UVCoord = new Vector2(64, 64);
		tmpInfo.m_ToyType = ToyType.Type_Comic;
		tmpInfo.m_ToyEffect = ToyEffect.Effect_AddMoney;
		tmpInfo.m_EffectValue = 1.3f;
		m_ToyInfoMap.Add("Toy15", tmpInfo);
		
		tmpInfo = new ToyInfo();
		tmpInfo.m_ID = "Toy16";
		tmpInfo.m_Name = "Skull Dragon";
		
		tmpInfo.m_Quality = 5;
		tmpInfo.m_Level = 10;
		tmpInfo.m_LockLevel = 10;
		tmpInfo.m_UVOffset = new Vector2(896, 225);
		tmpInfo.m_UVCoord = new Vector2(64, 64);
		tmpInfo.m_ToyType = ToyType.Type_Comic;
		tmpInfo.m_ToyEffect = ToyEffect.Effect_SlowHeart;
		tmpInfo.m_EffectValue = -0.4f;
		m_ToyInfoMap.Add("Toy16", tmpInfo);
		
    }
	
}
