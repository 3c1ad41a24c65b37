/*
 * Keeps the day's toys on sale and sells them to customers. InitAllToy builds the toy array from
 * the model caps data and reads the day's favoured toy types. BuyToy picks an unbought toy at
 * random, weighted by type preference, quality and level. It then applies the toy's effect to the
 * buyer, adds its price to the earnings and refreshes the on-screen toy count.
 */
using UnityEngine;

public class ToyManager  {

	public ToyManager()
	{	

	}

	public void InitAllToy()
	{
		// Two passes: the first counts entries that are not MINUSONE to size the array, and the
		// second creates a toy per entry named from its value plus one, so 0 becomes "Toy1".
		int[] all = GameRunningData.m_pIns.m_ArrayModelCapsInfo;
		int num = 0;
		for ( int i = 0; i < all.Length; ++ i )
		{
			if ( Common.MINUSONE == all[i] )
			{
				continue;
			}
			num ++;
		}
		m_ToyNum = num;
		m_ToyArray = new Toy[m_ToyNum];

		num = 0;
		for ( int i = 0; i < all.Length; ++ i )
		{
			if ( all[i] == Common.MINUSONE )
			{
				continue;
			}
			int k = all[i] + 1;
			m_ToyArray[num] = new Toy("Toy" + k);
			num ++;
		}


		int []welcome = GameRunningData.m_pIns.m_TodayWelcomeLevels;

		// Entries 0, 1 and 2 stand for movie, game and comic. A value of 3 makes that type the
		// first favourite and 2 the second, with later entries overwriting earlier ones.
		if(welcome[0] == 2)
			m_SecType = ToyType.Type_Movie;
		else if(welcome[0] == 3)
			m_FirstType = ToyType.Type_Movie;

		if(welcome[1] == 2)
			m_SecType = ToyType.Type_Game;
		else if(welcome[1] == 3)
			m_FirstType = ToyType.Type_Game;


		if(welcome[2] == 2)
			m_SecType = ToyType.Type_Comic;
		else if(welcome[2] == 3)
			m_FirstType = ToyType.Type_Comic;



		UpdateToyNumDisplay();
	}

	/// <summary>
	/// Buys the toy.
	/// </summary>
	/// <returns><c>true</c>, if toy was bought, <c>false</c> otherwise.</returns>
	/// <param name="cusID">ID of customer.</param>
	public bool BuyToy(string cusID)
	{
		int nIndex = SelectToy();
		if ( -1 == nIndex )
		{
			SceneEffectRender.m_pIns.BuyToyEffect("ToyNONE");
			return false;
		}
		SceneEffectRender.m_pIns.BuyToyEffect(m_ToyArray[nIndex].m_ID);
		// The count must drop together with setting m_bBought, because GetRandomID relies on both
		// agreeing.
		m_ToyNum --;
		m_ToyArray[nIndex].m_bBought = true;
		
		TriggerToyEffect(cusID,m_ToyArray[nIndex].m_ID);

		UpdateToyNumDisplay();

		m_ToyMoney += m_ToyArray[nIndex].GetToyPrice();

		SoundController.m_pIns.PlaySoundByName("ToyGet");

		Customer cus = LevelManager.m_pIns.GetCustomer(cusID);
		if(cus != null)
			cus.m_ToyMoney = m_ToyArray[nIndex].GetToyPrice();

		return true;
	}

	public int SelectToy()
	{
		if ( m_ToyNum <= 0 )
		{
			return -1;
		}

		// Makes up to TOYSELECTNUM draws; each picks an unbought toy uniformly and keeps it only
		// if it passes the weighted roll, otherwise the sale fails.
		for ( int i = 0; i < Common.TOYSELECTNUM; ++ i )
		{
			int randIndex = GetRandomID();
			if ( -1 == randIndex )
			{
				continue;
			}
			
			if ( !ToyPassRand(m_ToyArray[randIndex].m_Info) )
			{
				continue;
			}
			
			return randIndex;
		}
		
		return -1;
	}

	private int GetRandomID()
	{
		// Returns the n-th unbought toy. Example: with A bought, B and C not, and m_ToyNum 2, a
		// draw of 1 skips A, counts B as 0 and returns C's index 2.
		int randIndex = Random.Range(0,m_ToyNum);
		int comIndex = 0;
		for ( int i = 0; i < m_ToyArray.Length; ++ i )
		{
			if ( m_ToyArray[i].m_bBought )
			{
				continue;
			}
			if ( comIndex == randIndex )
			{
				return i;
			}
			comIndex += 1;
		}
		
		return -1;
	}

	private bool ToyPassRand(ToyInfo info)
	{
		// 受当前小孩影响性格（spirit）影响 最高3 最低： 1
		float spiritRate = 1;
		if (m_FirstType == info.m_ToyType)
			spiritRate = 3;
		else if (m_SecType == info.m_ToyType)
			spiritRate = 2;

		// Example: a first-favourite type with quality 2 and level 4 gives 3 / 3 * 2 / 4 = 0.5; a
		// rate of 1 or more always passes.
		float rate = spiritRate / 3f * info.m_Quality / info.m_Level;

		float fRand = Random.Range(0f, 1f);

		if ( rate >= fRand )
		{
			return true;
		}
		
		return false;
	}

	public int m_ToyNum;
	public Toy[] m_ToyArray;
	public int m_ToyMoney;


	/// <summary>
	/// 喜欢的玩具--两种
	/// </summary>
	public ToyType m_FirstType;
	public ToyType m_SecType;


	private void TriggerToyEffect(string cusID,string toyID)
	{
		Customer cus = LevelManager.m_pIns.GetCustomer(cusID);
		ToyInfo info = ToyStaticData.GetSingleton().GetToyInfo(toyID);
		if ( null == cus || null == info )
		{
			return;
		}
		if ( info.m_ToyEffect == ToyEffect.Effect_AddMoney )
		{
			cus.m_MoneyRatio = info.m_EffectValue;
		}
		else if ( info.m_ToyEffect == ToyEffect.Effect_SlowHeart )
		{
			cus.m_HeartsManager.SetSpeedRatioDelta(info.m_EffectValue);
		}
		else if ( info.m_ToyEffect == ToyEffect.Effect_AddHeart )
		{
			// The value is truncated, so 2.7 adds two hearts.
			int num = (int)info.m_EffectValue;
			for ( int i = 0; i < num; ++ i )
			{
				cus.m_HeartsManager.AddHeart();
			}
		}
	}

	private void UpdateToyNumDisplay()
	{
		ToyNum.m_pIns.SetToyNum(m_ToyNum);
	}
}
