/*
 * Builds the shop screen's buyable items and handles clicks on them. On Start it reads each
 * equipment and assistant item's saved level from PlayerPrefs, keyed by the current profile name
 * plus the item ID. It then creates sprites from m_PrefabEquip through CreateEquip and
 * CreateAssistant and registers one RectCollider per item in m_ColliderMap. A click picks the
 * nearest collider, and NotifyBuyItem asks m_UIController through SendMessage to open a can-buy or
 * cannot-buy panel with the price. BuyEquip and BuyAssistant raise the saved level, remove that
 * item's entries from every map, rebuild them and deduct the price from GameRunningData's money.
 */
using UnityEngine;
using System.Collections.Generic;

public class UpgradeEquip : MonoBehaviour {
	public GameObject m_PrefabEquip;
	public GameObject m_PrefabBuyTip;
	public GameObject m_UIController;
	/// <summary>
	/// Clickable rectangles by item ID; PickCollider searches only these, so an item with no entry
	/// here cannot be clicked.
	/// </summary>
	Dictionary<string , RectCollider > m_ColliderMap;
	Dictionary<string , GameObject > m_EquipMap;
	Dictionary<string , GameObject > m_AssistMap;
	/// <summary>
	/// Buy-tip animations and level-0 stand backgrounds by item ID; SetInputEnable and
	/// EnableTipArrow toggle all of them at once.
	/// </summary>
	Dictionary<string , GameObject> m_TipMap;
	/// <summary>
	/// Level badge sprites of owned assistants, placed at a depth just off the shelf sprite.
	/// </summary>
	Dictionary<string , GameObject> m_AssistLevelMap;
	private bool m_bEnable = true;
	public static UpgradeEquip m_pIns = null;
	void  Awake(){
		m_pIns = this;
		// The maps are created in Awake so they exist before Start and the build methods Add into
		// them.
		m_ColliderMap = new Dictionary<string , RectCollider >();
		m_EquipMap = new Dictionary<string , GameObject >();
		m_TipMap = new Dictionary<string,GameObject >();
		m_AssistMap = new Dictionary<string,GameObject >();
		m_AssistLevelMap = new Dictionary<string,GameObject >();
	}
	void Start () {
		print("Current Level:"+GameRunningData.m_pIns.m_CurrentSelectLevel);
		string curProfile = string.Empty;
		// Without a current profile no item, collider or tip is built, so clicks never hit
		// anything.
		if(!ProfileManager.GetSingleton().GetCurProflie(out curProfile)){
			return;
		}
		InitAllEquip(curProfile);
		InitAllAssistant(curProfile);

	}
	//gameController notify disable the input,because the Other UI is enable
	public void	SetInputEnable(bool able){
		// Besides gating HandleInput, this shows or hides every tip in m_TipMap.
		m_bEnable = able;
		foreach(KeyValuePair<string,GameObject> tip in m_TipMap){
			tip.Value.active = able;
		}
	}
	void Update () {
		HandleInput();
	}
	//发射射线，通过碰撞器返回的ID串来通知升级不同装备
	private void HandleInput()
	{
		if(!m_bEnable)
			return;
		if(Input.GetMouseButtonDown(0)){
			// The click is converted to the same orthographic space in which the colliders were
			// built by ScreenToOrtho and PixelToOrtho.
			Vector2 mousePos = Common.InputToOrtho(Input.mousePosition);
			string rtnID = Common.NOSTRING;
			//为了和TempSimulatorHandleInput这个方法解耦，测试版脚本模拟版增加的类公共变量，本无生命周期的重构
			GameRunningData.m_pIns.m_mousePosBuy = mousePos;
			bool PickResult = PickCollider(mousePos,out rtnID);
			if(!PickResult)
				return;
			NotifyBuyItem(rtnID);
		}
	}
	//和HandleInput区别是这个方法在这个区间会隔单位帧被调用，且注册到UpdateManager,BuyItemData是在上次点击操作里保存的
	public void TempSimulatorHandleInput(){
		string rtnID = Common.NOSTRING;
		// Replays the pick at the position saved by the last HandleInput click, so it targets
		// whatever item now sits there.
		bool PickResult = PickCollider(GameRunningData.m_pIns.m_mousePosBuy,out rtnID);
		if(!PickResult)
			return;
		NotifyBuyItem(rtnID);
	}
	private void NotifyBuyItem(string itemID){
		Dictionary<string, AssistantInfo > assistantMap = AssistStaticData.GetSingleton().GetAssistantMap();
		Dictionary<string, EquipLogicInfo > equipMap = EquipStaticData.GetSingleton().GetEquipLogicMap();
		// Equipment is checked first, so an ID present in both static maps opens the equipment
		// panel.
		if(equipMap.ContainsKey(itemID)){
			EnableBuyEquipUI(itemID);
		}else if(assistantMap.ContainsKey(itemID)){
			EnableBuyAssistUI(itemID);
		}else{
			Debug.LogWarning("Buy Equip Type Not Exsit");
		}
	}	
	//主游戏场景里的辅助类，比如杯子不属于装备，是一个商店购买的辅助道具
	private void EnableBuyAssistUI(string AssistID){
		if(null == m_UIController){
			return;
		}
		string curProfile = string.Empty;
		if(!ProfileManager.GetSingleton().GetCurProflie(out curProfile)){
			return;
		}

		AssistantInfo info = AssistStaticData.GetSingleton().GetAssistInfo(AssistID);
		if(null == info){
			return ;
		}
		int AssistLevel = PlayerPrefs.GetInt(curProfile+AssistID,Common.ProfileINIT);
		Debug.Log("Price" + AssistLevel);
		Debug.LogWarning("assist level "+AssistLevel+"  max level  "+info.m_MaxLevel);
		if(AssistLevel >= info.m_MaxLevel){
			return ;
		}
		int price = 0;
		// Common.ProfileINIT marks an assistant that was never bought, and its first purchase uses
		// m_Price[0]; an owned assistant at level n shows m_Price[n], the same index BuyAssistant
		// charges.
		if(Common.ProfileINIT == AssistLevel){
			AssistLevel = 0;
		}
		price = info.m_Price[AssistLevel];
		m_UIController.SendMessage("msg_UpdateItemPriceInfo",string.Empty+price);
		if(info.m_Price[AssistLevel] <= GameRunningData.m_pIns.m_GlobleMoney){//HandMoneyIcup
			m_UIController.SendMessage("msg_OpenCanBuyAssistPanel",AssistID);
		}else{
			m_UIController.SendMessage("msg_OpenCanNotBuyAssistPanel",AssistID);
		}
	}
	private void InitAllAssistant(string curProfile){
		Dictionary<string, AssistantInfo > assistantMap = AssistStaticData.GetSingleton().GetAssistantMap();
		foreach(KeyValuePair<string, AssistantInfo > assist in assistantMap){
			if(assist.Value.m_GivenLevel > GameRunningData.m_pIns.m_CurrentSelectLevel){
				//当前关还不会出现这个尚且没有给出的额外装备
				continue;
			}
			// The raw saved level, ProfileINIT included, goes to CreateAssistant, which uses that
			// value to draw the unowned look and skip the level badge.
			int savedLevel = PlayerPrefs.GetInt(curProfile+assist.Key,Common.ProfileINIT);
			bool bHave = true;
			if(Common.ProfileINIT == savedLevel){
				bHave = false;
			}
			CreateAssistant(assist.Key,savedLevel,assist.Value);
		}

	}
	private void CreateAssistant(string assistID, int assistLevel, AssistantInfo info){
		Debug.Log(info.m_Name);
		//创建购买小货架
		Vector2 ToPos = Common.ScreenToOrtho(info.m_Pos);
		//为什么和pixel相关，因为外部程序设计里SIZE(pixel) = SIZE(Default)*外部设计倍数，所以进行恢复！Screen是左下标定位，偏移距离要手动算
		Vector2 ToSize = Common.PixelToOrtho(info.m_Size);
		GameObject tmp = Instantiate(m_PrefabEquip, Vector3.zero, Quaternion.identity) as GameObject;
		// Depth is derived from screen height as z = y * 0.5, so items are ordered by vertical
		// position; badges and stand backgrounds differ from it by Common.DepthEpsilon so they
		// never share their item's depth.
		tmp.transform.position = new Vector3(ToPos.x,ToPos.y,ToPos.y * 0.5f);
		tmp.transform.localScale = ToSize;
		//创建升级面板
		string name = "Assist"+assistID;
		//材质不同
		if(assistLevel == Common.ProfileINIT){
			tmp.SendMessage("Sprite_RebuildUV",info.m_UVNone);
		}else{
			tmp.SendMessage("Sprite_RebuildUV",info.m_UVinfo);
		}
		// An assistant at max level gets no collider, so it can no longer be clicked or bought.
		if(assistLevel != info.m_MaxLevel){
			//create Collider
			RectCollider collider = new RectCollider();
			collider.Init(assistID,ToPos,ToSize);
			m_ColliderMap.Add(assistID,collider);
		}
		m_AssistMap.Add(assistID,tmp);
		// Unowned assistants stop here, with no level badge and no buy tip.
		if(assistLevel == Common.ProfileINIT){
			return;
		}
		//升级级别显示面板
		float deltaDepth = ToPos.y * 0.5f - Common.DepthEpsilon;
		ToPos = Common.ScreenToOrtho(info.m_Pos+AssistStaticData.LevelDeltaPos);//若为Cup则多此一步，因为外形没有重叠！！
		ToSize = Common.PixelToOrtho(AssistStaticData.LevelSize);
		tmp = Instantiate(m_PrefabEquip, Vector3.zero, Quaternion.identity) as GameObject;
		tmp.transform.position = new Vector3(ToPos.x,ToPos.y,deltaDepth);
		tmp.transform.localScale = ToSize;
		m_AssistLevelMap.Add(assistID,tmp);
		// The badge shows max, level 1 or level 2; below max a buy tip is also placed, offset from
		// the badge at a fixed z of -170. Example: level 1 of max 3 gets the level-one badge, a
		// collider and a tip.
		if(info.m_MaxLevel == assistLevel){
			//max
			tmp.SendMessage("Sprite_RebuildUV",AssistStaticData.AssistLevelMax);
		}else{
			if(assistLevel == 1 ){
				//level 1
				tmp.SendMessage("Sprite_RebuildUV",AssistStaticData.AssistLevelOne);
			}else if(assistLevel == 2 ){
				//level 2
				tmp.SendMessage("Sprite_RebuildUV",AssistStaticData.AssistLevelTwo);
			}
			//create tip
			Vector3 buyTipPos = new Vector3(ToPos.x-5,ToPos.y-80,-170);
			tmp = Instantiate(m_PrefabBuyTip,buyTipPos,m_PrefabBuyTip.transform.localRotation) as GameObject;
			tmp.SendMessage("Sprite_PlayAnim","Buy_tip");
			m_TipMap.Add(assistID,tmp);
		}	
	}
	private void BuyAssistant(string assistID){
		string curProfile = string.Empty;
		if(!ProfileManager.GetSingleton().GetCurProflie(out curProfile)){
			return;
		}
		AssistantInfo info = AssistStaticData.GetSingleton().GetAssistInfo(assistID);
		if(null == info){
			return;
		}
		int AssistLevel = PlayerPrefs.GetInt(curProfile+assistID,Common.ProfileINIT);
		int price = 0;
		// On first purchase the level becomes Common.ProfileTRUE and m_Price[0] is charged; an
		// owned assistant at level n is charged m_Price[n] and moves to n + 1, matching the price
		// EnableBuyAssistUI showed.
		if(Common.ProfileINIT == AssistLevel){
			PlayerPrefs.SetInt(curProfile+assistID,Common.ProfileTRUE);
			price = info.m_Price[0];
			AssistLevel = Common.ProfileTRUE;
		}else if(info.m_MaxLevel > AssistLevel){
		price = info.m_Price[AssistLevel];
		AssistLevel = AssistLevel +1;
		PlayerPrefs.SetInt(curProfile+assistID,AssistLevel);
		}else if(info.m_MaxLevel == AssistLevel){
			return ;
		}
		// Every entry for this ID is removed first because CreateAssistant adds with
		// Dictionary.Add, which throws on an existing key.
		if(m_AssistMap.ContainsKey(assistID)){
			Destroy(m_AssistMap[assistID]);
			m_AssistMap.Remove(assistID);
		}
		if(m_TipMap.ContainsKey(assistID)){
			Destroy(m_TipMap[assistID]);
			m_TipMap.Remove(assistID);
		}
		if(m_AssistLevelMap.ContainsKey(assistID)){
			Destroy(m_AssistLevelMap[assistID]);
			m_AssistLevelMap.Remove(assistID);
		}
		if(m_ColliderMap.ContainsKey(assistID)){
			m_ColliderMap[assistID] = null;
			m_ColliderMap.Remove(assistID);
		}
		CreateAssistant(assistID,AssistLevel,info);
		if(price <= GameRunningData.m_pIns.m_GlobleMoney){//HandMoneyIcup
			GameRunningData.m_pIns.SetMoneyAddcommit(GameRunningData.m_pIns.m_GlobleMoney - price);
			m_UIController.SendMessage("msg_UpdateMoneyInfo");
		}else{
			Debug.LogError("Not Enouth money to buy Assistant: "+info.m_Name);
		}
	}
	/// <summary>
	/// Unlike GetEquipLevel, this returns the raw saved value, so an unowned assistant or a missing
	/// profile reads as Common.ProfileINIT.
	/// </summary>
	public int GetAssistantLevelInfo(string assistID){
		string curProfile = string.Empty;
		if(!ProfileManager.GetSingleton().GetCurProflie(out curProfile)){
			return Common.ProfileINIT;
		}
		int AssistLevel = PlayerPrefs.GetInt(curProfile+assistID,Common.ProfileINIT);
		return AssistLevel;
	}
	private void InitAllEquip(string curProfile){
		Dictionary<string,EquipLogicInfo> equipLogicMap = EquipStaticData.GetSingleton().GetEquipLogicMap();
		foreach(KeyValuePair<string,EquipLogicInfo> lg in equipLogicMap){
			// Items flagged as not shown in the shop get no sprite or collider.
			if(!lg.Value.m_bDisplayInShop)
				continue;
			if(lg.Value.m_GivenLevel > GameRunningData.m_pIns.m_CurrentSelectLevel){
				//当前关还不会出现这个尚且没有给出的装备
				Debug.Log(lg.Value.m_Name);
				// Click-use equipment not yet given at this level also has its use counter hidden
				// on the UI, keyed by its replace key.
				if(lg.Value.m_UseType == EquipUseType.EquipUse_Click){
					m_UIController.SendMessage("HideClickNumGivenLevel",lg.Value.m_ReplaceKey);
				}
				continue;
			}
			//各个级别和Disk
			int savedLevel = PlayerPrefs.GetInt(curProfile+lg.Key,Common.ProfileINIT);
			// On the first visit the level starts at 0, but equipment of given type is granted
			// level 1 and saved, along with the coffee per-level flag and the replace-key mirror,
			// so later visits read 1 directly.
			if(Common.ProfileINIT == savedLevel){
				//第一次设置默认值时，如果是免费道具（无次数概念），则补丁救市改为1级
				savedLevel  = 0;
				if(lg.Value.m_GivenType == EquipGivenType.GIVEN){
					savedLevel++;
					PlayerPrefs.SetInt(curProfile+lg.Key,savedLevel);
						if("CoffeeControl" == lg.Key ){
							Debug.LogWarning("咖啡杯子");
							PlayerPrefs.SetInt(curProfile+"Coffee"+savedLevel,Common.ProfileTRUE);
						}
					if(lg.Value.m_bUseReplaceKeyID){
						PlayerPrefs.SetInt(curProfile+lg.Value.m_ReplaceKey,savedLevel);
					}
				}
			}
			CreateEquip(lg.Key,savedLevel,lg.Value);
		}
		//Fluid特殊，炉火下标定位，和Disk在一起
		m_UIController.SendMessage("HideDiskBackPic");
	}
	public bool GetEquipLevel(string equipID,out int level){
		level = Common.ProfileINIT;
		string curProfile = string.Empty;
		if(!ProfileManager.GetSingleton().GetCurProflie(out curProfile)){
			return false;
		}
		level = PlayerPrefs.GetInt(curProfile+equipID,Common.ProfileINIT);
		// Maps the never-saved value to 0, so callers see level 0 for unowned equipment; false is
		// returned only when there is no profile.
		if(Common.ProfileINIT == level)
		{
			level = 0;
		}
		return true;
	}
	private void EnableBuyEquipUI(string equipID){
		if(null == m_UIController){
			return;
		}
		int equipLevel = Common.ProfileINIT;
		if(!GetEquipLevel(equipID,out equipLevel)){
			return;
		}
		EquipLogicInfo logicInfo = EquipStaticData.GetSingleton().GetEquipLogicInfo(equipID);
		if(logicInfo == null){
			return;
		}
		// Click-use equipment is bought repeatedly at a fixed price and skips the max-level check
		// below.
		if( logicInfo.m_UseType == EquipUseType.EquipUse_Click){
			BuyNextClick(equipID,logicInfo);
			return;
		}
		if(equipLevel >= logicInfo.m_MaxLevel){
			return ;
		}
		EquipLevelInfo levelInfo = EquipStaticData.GetSingleton().GetEquipLevelInfo(logicInfo.m_type);
		if(equipLevel >= 0 && equipLevel < logicInfo.m_MaxLevel && levelInfo != null){
			// The price shown is for the next level: level 0 shows m_Prices[1] and level 2 shows
			// m_Prices[3], so m_Prices needs an entry for every level up to m_MaxLevel.
			m_UIController.SendMessage("msg_UpdateItemPriceInfo",string.Empty+levelInfo.m_Prices[equipLevel+1]);
			if(levelInfo.m_Prices[equipLevel+1] <= GameRunningData.m_pIns.m_GlobleMoney){
				m_UIController.SendMessage("msg_OpenCanBuyEquipPanel",equipID);
			}else{
				m_UIController.SendMessage("msg_OpenCanNotBuyEquipPanel",equipID);
			}
		}
	}
	private void BuyNextClick(string equipID,EquipLogicInfo lgInfo){
		EquipLevelInfo levelInfo = EquipStaticData.GetSingleton().GetEquipLevelInfo(lgInfo.m_type);
		if(null != levelInfo){
			m_UIController.SendMessage("msg_UpdateItemPriceInfo",string.Empty+levelInfo.m_Prices[1]);
			if(levelInfo.m_Prices[1] <= GameRunningData.m_pIns.m_GlobleMoney){
				m_UIController.SendMessage("msg_OpenCanBuyEquipPanel",equipID);
			}else{
				m_UIController.SendMessage("msg_OpenCanNotBuyEquipPanel",equipID);
			}
		}
	}
	private void BuyEquipClick(string curProfile,EquipLogicInfo lgInfo){
		if(lgInfo.m_bUseReplaceKeyID){
			// Each purchase adds 3 uses to the counter stored under profile + replace key + "Num"
			// and marks the replace key as owned with 1; the price is always m_Prices[1].
			int value = PlayerPrefs.GetInt(curProfile+lgInfo.m_ReplaceKey+"Num",0);
			value = value + 3; 
			PlayerPrefs.SetInt(curProfile+lgInfo.m_ReplaceKey+"Num",value);
			PlayerPrefs.SetInt(curProfile+lgInfo.m_ReplaceKey,1);
		}
		EquipLevelInfo levelInfo = EquipStaticData.GetSingleton().GetEquipLevelInfo(lgInfo.m_type);
		if(levelInfo.m_Prices[1] <= GameRunningData.m_pIns.m_GlobleMoney){
			GameRunningData.m_pIns.SetMoneyAddcommit(GameRunningData.m_pIns.m_GlobleMoney-levelInfo.m_Prices[1]);
			m_UIController.SendMessage("msg_UpdateMoneyInfo");
			m_UIController.SendMessage("UpdateEquipClickNumber",curProfile);
		}else{
			Debug.LogError("Not Enouth money to buy ClickEquip: ");
		}
	}
	private void BuyEquip(string ID){
		string curProfile = string.Empty;
		if(!ProfileManager.GetSingleton().GetCurProflie(out curProfile)){
			return;
		}
		int equipLevel = Common.ProfileINIT;
		if(!GetEquipLevel(ID,out equipLevel)){
			return ;
		}
		EquipLogicInfo logicInfo = EquipStaticData.GetSingleton().GetEquipLogicInfo(ID);
		if(logicInfo == null){
			return;
		}
		if(logicInfo.m_UseType == EquipUseType.EquipUse_Click){
			BuyEquipClick(curProfile,logicInfo);
			return;
		}
		if(equipLevel >= logicInfo.m_MaxLevel){
			return ;
		}
		// The level is raised and saved first; CoffeeControl also records a flag for each level
		// reached, under profile + "Coffee" + level.
		equipLevel = equipLevel +1;
		PlayerPrefs.SetInt(curProfile+ID,equipLevel);
		if("CoffeeControl" == ID ){
			PlayerPrefs.SetInt(curProfile+"Coffee"+equipLevel,Common.ProfileTRUE);
		}
		// The old sprite, tip and collider are removed because CreateEquip adds to these maps with
		// Dictionary.Add.
		if(m_EquipMap.ContainsKey(ID)){
			Destroy(m_EquipMap[ID]);
			m_EquipMap.Remove(ID);
		}
		if(m_TipMap.ContainsKey(ID)){
			Destroy(m_TipMap[ID]);
			m_TipMap.Remove(ID);
		}
		if(m_ColliderMap.ContainsKey(ID)){
			m_ColliderMap[ID]=null;
			m_ColliderMap.Remove(ID);
		}
		EquipLogicInfo lgInfo = EquipStaticData.GetSingleton().GetEquipLogicInfo(ID);
		if(lgInfo == null){
			return;
		}
		CreateEquip(ID,equipLevel,lgInfo);
		EquipLevelInfo levelInfo = EquipStaticData.GetSingleton().GetEquipLevelInfo(lgInfo.m_type);
		// m_Prices is indexed by the new level, which is the entry EnableBuyEquipUI showed before
		// the increment. Example: going from level 1 to 2 charges m_Prices[2].
		if(levelInfo.m_Prices[equipLevel] <= GameRunningData.m_pIns.m_GlobleMoney){
			GameRunningData.m_pIns.SetMoneyAddcommit(GameRunningData.m_pIns.m_GlobleMoney-levelInfo.m_Prices[equipLevel]);
			m_UIController.SendMessage("msg_UpdateMoneyInfo");
		}else{
			Debug.LogError("Not Enouth money to buy equip: "+lgInfo.m_Name+"level: "+equipLevel);
		}

	}
	private void CreateEquip(string Name, int level, EquipLogicInfo equipInfo){
		string uvName;
		//是否装备依赖ChapterIndex挂钩，FootSink
		if(level == 1 && equipInfo.m_bChapterDepend){
			int chapterIndex = Common.GetLevelIndex(GameRunningData.m_pIns.m_CurrentSelectLevel);
			level = chapterIndex + 1 ;
		}
		uvName = equipInfo.m_Name+level;
		EquipRenderInfo rdInfo = EquipStaticData.GetSingleton().GetEquipRenderInfo(uvName);
		// Without render info nothing is created, not even a collider, so the item cannot be
		// clicked and GetEquip returns null for it.
		if(null == rdInfo){
			Debug.LogWarning("Equip Render Info Map Don't have Key   :"+uvName);
			return;
		}
		Vector2 toPos = Common.ScreenToOrtho(equipInfo.m_Pos);
		Vector2 toSize = Common.PixelToOrtho(rdInfo.m_Size);
		GameObject tmp = Instantiate(m_PrefabEquip, Vector3.zero, Quaternion.identity) as GameObject;
		tmp.transform.position = new Vector3(toPos.x,toPos.y,toPos.y*0.5f);
		tmp.transform.localScale = toSize;
		// The pixel size doubles as the UV extent, so the sprite shows an atlas region of exactly
		// its own size, starting at m_uvOffset.
		Vector4 uvRect = new Vector4(rdInfo.m_uvOffset.x,rdInfo.m_uvOffset.y,rdInfo.m_Size.x,rdInfo.m_Size.y);
		tmp.SendMessage("Sprite_RebuildUV",uvRect);
		m_EquipMap.Add(Name,tmp);
		// Equipment always gets a collider, even at max level; EnableBuyEquipUI then stops for
		// non-click items that are at max.
		RectCollider collider = new RectCollider();
		collider.Init(Name,toPos,toSize);
		m_ColliderMap.Add(Name,collider);
		//Tip存在于level==0的时候，一直到MaxLevel，不存在于MaxLevel时刻
		//修改GivenLevel为0的物体类型,指炉火
		if(level == 0){
			//if this equip would not be create, Now it have been removed.
			if(!equipInfo.m_bBuyTip){
				// Level-0 items without a buy tip get no stand background either.
				return ;
			}
			//同时也是渲染立座背景图
			toSize = Common.PixelToOrtho(new Vector2(76.0f,58.0f));
			// The same 76 x 58 pixel region serves as both size and UV rect, placed
			// Common.DepthEpsilon off the item's depth.
			tmp = Instantiate(m_PrefabEquip,toPos, Quaternion.identity) as GameObject;
			tmp.transform.position = new Vector3(toPos.x,toPos.y,toPos.y*0.5f-Common.DepthEpsilon);
			tmp.transform.localScale = toSize;

			tmp.SendMessage("Sprite_RebuildUV",new Vector4(268.0f,568.0f,76.0f,58.0f));
			m_TipMap.Add(Name,tmp);
		}else if(level < equipInfo.m_MaxLevel){
		//tips,模拟文字显示[+60shexels]
			Vector3 buyTipPos = new Vector3(toPos.x,toPos.y+60,-170);
			// Owned items below max get an animated tip 60 units above, at a fixed z of -170;
			// items at max level get no tip.
			tmp = Instantiate(m_PrefabBuyTip,buyTipPos,m_PrefabBuyTip.transform.localRotation) as GameObject;
			tmp.SendMessage("Sprite_PlayAnim","Buy_tip");
			m_TipMap.Add(Name,tmp);
		}
	}
	private bool PickCollider(Vector2 mousePos, out string equipID){
		//默认不suport back to front,因为默认建立好的的Equip完全不重叠
		float bestDistance = float.PositiveInfinity;
		// Among all rectangles containing the point, the one with the smallest GetDepth wins, and
		// on a tie the first one enumerated is kept. It returns false with Common.NOSTRING when
		// nothing is hit.
		string ID = Common.NOSTRING;
		foreach(KeyValuePair<string,RectCollider> collider in m_ColliderMap){
			if(!collider.Value.Hit(mousePos)){
				continue;
			}
			if(collider.Value.GetDepth() < bestDistance){
				bestDistance = collider.Value.GetDepth();
				ID = collider.Value.m_ID;
			}
		}
		equipID = ID;
		if(Common.NOSTRING != ID){
			return true;
		}
		return false;
	}
	public GameObject GetEquip(string equipID){
		if(m_EquipMap.ContainsKey(equipID)){
			return m_EquipMap[equipID];
		}
		return null;
	}
	public void EnableTipArrow(bool able){
		foreach(KeyValuePair<string,GameObject> tip in m_TipMap){
			// Only changes visibility; unlike SetInputEnable, it leaves the input flag as it is.
			tip.Value.active = able;
		}
	}
}
