using UnityEngine;

/// <summary>
/// Plant evolution.
/// </summary>
public class PlantEvolution : MonoBehaviour {

	/// <summary>
	/// Title text for evolution require info.
	/// </summary>
	public UILabel UILabel_evoRequire;

	/// <summary>
	/// Tilte text for evolution start info.
	/// </summary>
	public UILabel UILabel_evoStart;
	
	/// <summary>
	/// The base info mark for evolution.
	/// </summary>
	public UILabel UILabel_hp_left;
	public UILabel UILabel_attack_left;
	public UILabel UILabel_defence_left;
	public UILabel UILabel_armor_left;
	public UILabel UILabel_crit_left;
	
	/// <summary>
	/// The evolved base info mark for evolution.
	/// </summary>
	public UILabel UILabel_hp_right;
	public UILabel UILabel_attack_right;
	public UILabel UILabel_defence_right;
	public UILabel UILabel_armor_right;
	public UILabel UILabel_crit_right;
	
	/// <summary>
	/// Text mark for OK button.
	/// </summary>
	public UILabel UILabel_ok;
	
	/// <summary>
	/// Manage evolution info.
	/// </summary>
	public ManageEvolutionInfo evolutionInfoManager;
	
	/// <summary>
	/// Manage succeed tip.
	/// </summary>
	public ManageSucceedTip succeedTipManager;
	
	/// <summary>
	/// Manage evolution map.
	/// </summary>
	public ManageEvolutionMap evolutionMapManager;
	
	/// <summary>
	/// Flag for waiting.
	/// </summary>
	bool isWaiting = false;
	
	/// <summary>
	/// The user plant list.
	/// </summary>
	System.Collections.Generic.List<user_plant> userPlantList;
	
	/// <summary>
	/// The selected plant index.
	/// </summary>
	int currentPlantIndex = -1;
	
	/// <summary>
	/// The camera list for guide.
	/// </summary>
	public System.Collections.Generic.List<Camera> m_cameraList;
	
	// Use this for initialization
	void Start () {
		UILabel_evoRequire.text = StringInfo.getString(StringInfo.STR_EVO_REQUIRE);
		UILabel_evoStart.text = StringInfo.getString(StringInfo.STR_EVO_START);
		
		UILabel_hp_left.text = StringInfo.getString(StringInfo.STR_HP)+":";
		UILabel_attack_left.text = StringInfo.getString(StringInfo.STR_ATTACK)+":";
		UILabel_defence_left.text = StringInfo.getString(StringInfo.STR_DEFENCE)+":";
		UILabel_armor_left.text = StringInfo.getString(StringInfo.STR_ARMOR)+":";
		UILabel_crit_left.text = StringInfo.getString(StringInfo.STR_CRIT)+":";
		
		UILabel_hp_right.text = StringInfo.getString(StringInfo.STR_HP)+":";
		UILabel_attack_right.text = StringInfo.getString(StringInfo.STR_ATTACK)+":";
		UILabel_defence_right.text = StringInfo.getString(StringInfo.STR_DEFENCE)+":";
		UILabel_armor_right.text = StringInfo.getString(StringInfo.STR_ARMOR)+":";
		UILabel_crit_right.text = StringInfo.getString(StringInfo.STR_CRIT)+":";
		
		UILabel_ok.text = StringInfo.getString(StringInfo.STR_OK);
		
		Waiting.ShowWaiting();
		
		observeDataState();
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update()
	{
		// Polls every frame while waiting; observeDataState clears the flag once both sources are
		// ready.
		if(isWaiting)
		{
			observeDataState();
		}
	}
	
	/// <summary>
	/// Observes the state of the data, when all data getted, init plant's list.
	/// </summary>
	void observeDataState()
	{
		if(SpriteHouseData.getInstance().getDataStat() == DataConfig.DATA_STATE.DIRTY ||
			WarehouseMaterialData.getInstance().getDataStat() == DataConfig.DATA_STATE.DIRTY)
		{
			isWaiting = true;
		}
		else
		{
			isWaiting = false;
			
			Waiting.HideWaiting();
			
			initPlantList();
		}
	}
	
	/// <summary>
	/// Inits the plant list.
	/// </summary>
	void initPlantList()
	{
		userPlantList = SpriteHouseData.getInstance().getUserPlantList();
		
		System.Collections.Generic.List<PlantNodeInfo> list = new System.Collections.Generic.List<PlantNodeInfo>();
		for (int i = 0; i < userPlantList.Count; i ++)
		{
			PlantNodeInfo temp = new PlantNodeInfo();
			temp.iconId = userPlantList[i].plantInfo.plantIconId;
			temp.quality = userPlantList[i].plantInfo.plantQualityInfo.quality;
			list.Add(temp);
		}
		
		// List selections call OnPlantSelected by name with the index.
		ListManager.getInstance().ShowList<PlantNodeInfo>(list, gameObject, "OnPlantSelected",true);
		
		// Selects the first plant by default; an empty list returns in initEvolutionInfo and
		// leaves the index at -1.
		initEvolutionInfo(0);
		
		//guide add.
		GuideManager.getInstance().AddStep(m_cameraList);
	}
	
	/// <summary>
	/// Raises the plant selected event.
	/// </summary>
	/// <param name='idx'>
	/// Selected index.
	/// </param>
	void OnPlantSelected(int idx)
	{
		Debug.Log("PlantList->select_index="+idx);
		
		//reload plantInfo by select index.
		initEvolutionInfo(idx);
	}
	
	/// <summary>
	/// Inits the evolution info.
	/// </summary>
	void initEvolutionInfo(int plantIndex)
	{
		// Indexes outside the list are ignored, so currentPlantIndex always points to a valid
		// entry.
		if(userPlantList == null || plantIndex+1 > userPlantList.Count)
		{
			return;
		}
		
		currentPlantIndex = plantIndex;
		
		evolutionInfoManager.initEvolutionInfo(userPlantList[plantIndex]);
	}
	
	/// <summary>
	/// Raises the evolution map clicked event.
	/// </summary>
	/// <param name='go'>
	/// Go.
	/// </param>
	void OnEvolutionMapClicked(GameObject go)
	{
		// No map until a plant has been selected.
		if(currentPlantIndex < 0)
		{
			return;
		}
		
		evolutionMapManager.initEvolutionMap(userPlantList[currentPlantIndex].plantDetail.plant_id);
	}
	
	/// <summary>
	/// Raises the exit clicked event.
	/// </summary>
	/// <param name='go'>
	/// Go.
	/// </param>
	void OnExitClicked(GameObject go)
	{
		LayerManager.removeLayer(gameObject);
		GameObject.Destroy(gameObject);
	}
	
	/// <summary>
	/// Evolutions the succeed.
	/// </summary>
	public void evolutionSucceed(PlayerPlantDetailInfo evolutionPlayerPlantInfo,
		cap_plant_evolution_cost materialCost)
	{
		user_plant newPlant = new user_plant(evolutionPlayerPlantInfo);
		
		//tip succeed
		succeedTipManager.initSucceedTip(userPlantList[currentPlantIndex].plantInfo, evolutionPlayerPlantInfo);
		
		//更新material, recv material数据为脏时，直接跳过更新，这样保证数据是最新的
		if(WarehouseMaterialData.getInstance().getDataStat() != DataConfig.DATA_STATE.DIRTY)
		{
			WarehouseMaterialData.getInstance().removeMaterial(materialCost.consume_ref_id, materialCost.consume_num);
		}
		
		//更新plant list
		if(SpriteHouseData.getInstance().getDataStat() != DataConfig.DATA_STATE.DIRTY)
		{
			SpriteHouseData.getInstance().SetUserPlantByIdx(currentPlantIndex, newPlant);
		}
		
		//update plant list
		PlantNodeInfo info = new PlantNodeInfo();
		info.iconId = evolutionPlayerPlantInfo.plantIconId;
		info.quality = evolutionPlayerPlantInfo.plantQualityInfo.quality;
		Debug.Log("evolutionSucceed->update_plantId="+evolutionPlayerPlantInfo.plantId);
		Debug.Log("evolutionSucceed->update_plantIcon="+info.iconId);
		// Refreshes only the selected node in the list instead of rebuilding it.
		ListManager.getInstance().SetNodeItem<PlantNodeInfo>(currentPlantIndex, info);
		
		//update info
		evolutionInfoManager.initEvolutionInfo(newPlant);
	}
}
