/*
 * Runs the plant skill screen and waits until SpriteHouseData is no longer dirty before showing
 * the chosen plant's header and skill slots. OnSkillItemClick opens a UIPlantSkillManager for one
 * slot. Slot state in m_skillSlotInfoList is rebuilt from scratch each time, in the order
 * defaults, locks, equipped skills, UI, then menu group. Slot 0 holds the active skill and slots 1
 * to 3 hold passive ones. After the manager writes a change through SpriteHouseData, the layer
 * reloads the plant list and redraws the slots.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPlantSkillLayer:MonoBehaviour{
	/// <summary>
	/// Set in Start and returned by getInstance; UIStudyLeftInfo calls back through it after a
	/// successful study.
	/// </summary>
	public static UIPlantSkillLayer instance;	
	public List<Camera> m_cameraList;
	public ManagePlantModel m_model;
	
	private List<user_plant> m_UserPlantList;
	private List<cap_plant_skill> m_initiativeSkillList;
	private List<cap_plant_skill> m_passiveSkillList;
	
	public SkillItem[] m_UISkillSlotList;

	public UIPlantSkillManager m_UISkillManager;
	
	public MenuGroup m_group;

	public SkillPlantInfo m_plantInfo;

	private bool m_isUpdating = false;
	/// <summary>
	/// Index into m_UserPlantList of the plant on show; it stays -1 until a plant is chosen.
	/// </summary>
	private int m_plantIndex = -1;

	enum SkillType{
		Initiative,
		Passive
	}
	
	private List<SkillSlotInfo> m_skillSlotInfoList = new List<SkillSlotInfo>();
	
	private void InitiativeSkillSlotNotLock(){
		m_skillSlotInfoList[0].isLock = false;
	}
	
	/// <summary>
	/// Slot 0 is the active slot, so passive slot n is entry n+1. With passiveSkillMaxNum 2,
	/// entries 1 and 2 are unlocked and entry 3 stays locked, so the list needs at least four
	/// entries.
	/// </summary>
	private void PassiveSkillSlotLockByAvailableSkillMaxNum(int passiveSkillMaxNum){
		//从位置1开始是passive
		for(int i =0;i<passiveSkillMaxNum;i++){
			m_skillSlotInfoList[i+1].isLock = false;
		}

		for(int i = passiveSkillMaxNum;i<3;i++){
			m_skillSlotInfoList[i+1].isLock = true;
		}
	}
	
	private void SetSkillSlotLock(int passiveSkillMaxNum){
		InitiativeSkillSlotNotLock();
		PassiveSkillSlotLockByAvailableSkillMaxNum(passiveSkillMaxNum);
	}
	
	/// <summary>
	/// Only skills with equip 1 are placed. The first one found in the active list goes to slot 0,
	/// and later active ones are skipped. Each one found in the passive list takes the next slot
	/// from 1 upward, in currentSkillInfoList order.
	/// </summary>
	private void SetSkillSlotInfo(){
		int passiveIdx = 1;
		bool isHaveInitiativeSkill = false;
		
		List<SkillInfo> skillInfoList = m_UserPlantList[m_plantIndex].plantInfo.currentSkillInfoList;
		for(int i = 0;i<skillInfoList.Count;i++){
			if(skillInfoList[i].equip == 1){
				if(!isHaveInitiativeSkill && IsInSkillList(skillInfoList[i].skillId,SkillType.Initiative)){
					ChangeEquipListItemBySkillInfo(0,skillInfoList[i]);
					isHaveInitiativeSkill = true;
				}
				
				if(IsInSkillList(skillInfoList[i].skillId,SkillType.Passive)){
					ChangeEquipListItemBySkillInfo(passiveIdx,skillInfoList[i]);
					passiveIdx++;
				}
			}
		}
	}
	
	private void ChangeEquipListItemBySkillInfo(int idx,SkillInfo info){
		m_skillSlotInfoList[idx].isEmpty = false;
		m_skillSlotInfoList[idx].level = info.skillLevel;
		m_skillSlotInfoList[idx].skillIcon = info.skillIconId;

		// The name comes from the static skill table, not from the plant's SkillInfo.
		cap_plant_skill skill = PersistenceGameData.getInstance().getPlantSkillById(info.skillId);
		m_skillSlotInfoList[idx].skillName = skill.skill_name;
		m_skillSlotInfoList[idx].skillId = info.skillId;
	}
	/// <summary>
	/// Raises the level of the first slot holding skillId by one and redraws only that slot's level
	/// label.
	/// </summary>
	public void ChangeSkillLevel(int skillId){
		for(int i =0;i<m_skillSlotInfoList.Count;i++){
			if(m_skillSlotInfoList[i].skillId == skillId){
				m_skillSlotInfoList[i].level = m_skillSlotInfoList[i].level + 1;
				m_UISkillSlotList[i].SetLevel(m_skillSlotInfoList[i].level);
				break;
			}
		}
	}
	
	private void ChangePlantInfo(string plantName,int plantId,int plantFamily,int plantAttactType,short plantLevel){
		m_plantInfo.SetInfo(plantName,plantFamily,plantAttactType,plantLevel,plantId);
	}
	public static UIPlantSkillLayer getInstance(){
		return instance;
	}
	
	void Start(){
		instance = this;
		// While the data is dirty, the waiting view stays up and Update polls each frame, calling
		// Init once the state changes.
		if(SpriteHouseData.getInstance().getDataStat() == DataConfig.DATA_STATE.DIRTY){
			Waiting.ShowWaiting();
			m_isUpdating = true;
		}else{
			Init();
		}
	}
	
	void Update(){
		if(m_isUpdating == true){
			if(SpriteHouseData.getInstance().getDataStat() != DataConfig.DATA_STATE.DIRTY){
				m_isUpdating = false;
				Waiting.HideWaiting();
				Init();
			}
		}
	}

	void Init(){
		m_UserPlantList = SpriteHouseData.getInstance().getUserPlantList();
		// With no plants, no slots or list are built and m_plantIndex stays -1; the guide step is
		// added either way.
		if(m_UserPlantList.Count > 0){
			ChangeShowPlantList(0);
			InitPlantList();
		}
		GuideManager.getInstance().AddStep(m_cameraList);
	}
	private void ChangeShowPlantList(int idx){
		m_plantIndex = idx;
		ChangePlantInfo(m_UserPlantList[idx].plantInfo.nickName,m_UserPlantList[idx].plantInfo.plantId,m_UserPlantList[idx].plantDetail.family,m_UserPlantList[idx].plantDetail.attact_type,m_UserPlantList[idx].plantInfo.plantLevel);
		GetSkillList(idx);
		InitAndShowSkillSlotList(true);
	}
	private void GetSkillList(int idx){
		// Active skills are filtered by the plant's family, but passive skills only by nature, so
		// every plant gets the same passive list.
		m_initiativeSkillList = PersistenceGameData.getInstance().getPlantSkillByFamilyAndNature(m_UserPlantList[idx].plantDetail.family,(int)PLANT_SKILL_NATURE.PLANT_SKILL_NATURE_ACTIVE);
		m_passiveSkillList = PersistenceGameData.getInstance().getPlantSkillByFamilyAndNature((int)PLANT_SKILL_NATURE.PLANT_SKILL_NATURE_PASSIVE);
	}
	private bool IsInSkillList(int skillId,SkillType type){
		List<cap_plant_skill> list = m_passiveSkillList;
		if(type == SkillType.Initiative){
			list = m_initiativeSkillList;
		}
		
		foreach(cap_plant_skill skill in list){
			if(skill.skill_id == skillId){
				return true;
			}
		}
		return false;
	}
	
	private void UI_ShowSkillSlotList(){
		for(int i=0;i<(int)SLOT_NUM.TOTAL_NUM;i++){
			m_UISkillSlotList[i].SetInfo(m_skillSlotInfoList[i].isLock,m_skillSlotInfoList[i].isEmpty,m_skillSlotInfoList[i].skillIcon,m_skillSlotInfoList[i].skillName,m_skillSlotInfoList[i].level);
		}
	}
	
	/// <summary>
	/// reset true (a plant change) resets the slot menu group; false (after an equip or upgrade)
	/// only refreshes it.
	/// </summary>
	private void InitAndShowSkillSlotList(bool reset){
		InitSkillSlotInfoList();
		SetSkillSlotLock(m_UserPlantList[m_plantIndex].plantInfo.availablePassiveSkillMaxNum);
		SetSkillSlotInfo();
		UI_ShowSkillSlotList();
		if(!reset){
			m_group.MenuGroupRefresh();
		}else{
			m_group.Reset();
		}
	}
	private void InitSkillSlotInfoList(){
		m_skillSlotInfoList.Clear();
		for(int i = 0;i<(int)SLOT_NUM.TOTAL_NUM;i++){
			SkillSlotInfo info = new SkillSlotInfo();
			info.isEmpty = true;
			info.isLock = true;
			info.skillIcon = -1;
			info.skillId = -1;
			info.level = 0;
			info.skillName = string.Empty;
			m_skillSlotInfoList.Add(info);
		}
	}
	private void InitPlantList(){
		List<PlantNodeInfo> list = new List<PlantNodeInfo>();
		for(int i =0;i<m_UserPlantList.Count;i++){
			PlantNodeInfo node = new PlantNodeInfo();
			node.iconId = m_UserPlantList[i].plantInfo.plantIconId;
			node.quality = m_UserPlantList[i].plantInfo.plantQualityInfo.quality;
			list.Add(node);
		}
		// The list calls ChangeShowPlantList by name with the tapped row index. That index matches
		// m_UserPlantList because the rows are built in the same order.
		ListManager.getInstance().ShowList<PlantNodeInfo>(list,gameObject,"ChangeShowPlantList");
	}

	public void SetEnterSkillId(){
		m_UISkillManager.SetEnterSkillId();
	}
	
	public void ReflashSkillList(){
		m_UISkillManager.ReflashSkillList();
	}
	
	/// <summary>
	/// The manager writes the change through SpriteHouseData first; the list is then fetched again
	/// so that the redrawn slots reflect it.
	/// </summary>
	public void ChangeSkillEquip(){
		m_UISkillManager.ChangeSkillEquip();
		m_UserPlantList = SpriteHouseData.getInstance().getUserPlantList();
		InitAndShowSkillSlotList(false);
	}
	private void ShowSkillManager(int idx){
		GameObject go = CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/PlantLayer/Skill/StudyLayer",null,new Vector3(5,0,0));
		m_UISkillManager = go.GetComponent<UIPlantSkillManager>();
		m_UISkillManager.m_skillLayer = this;
		// Slot 0 opens the active skill list and any other slot opens the passive list; an empty
		// slot passes skill id -1.
		if(idx == 0){
			m_UISkillManager.m_skillList = m_initiativeSkillList;
		}else{
			m_UISkillManager.m_skillList = m_passiveSkillList;
		}
		m_UISkillManager.ShowInfo(m_skillSlotInfoList[idx].skillId,m_UserPlantList[m_plantIndex],m_plantIndex);
	}
	
	private void OnSkillItemClick(int idx){
		m_model.setModelCamera(false,16);
		ShowSkillManager(idx);
	}
	
	/// <summary>
	/// Undoes OnSkillItemClick: turns the plant model camera back on and destroys the manager
	/// object.
	/// </summary>
	public void SkillManagerClose(){
		m_model.setModelCamera(true,16);
		Destroy(m_UISkillManager.gameObject);
	}
	
	public void UpgradeSkill(){
		m_UISkillManager.AddUserPlantSkillLevel();
		m_UserPlantList = SpriteHouseData.getInstance().getUserPlantList();
		InitAndShowSkillSlotList(false);
	}

	/// <summary>
	/// Removes the layer, then the plant list built by ListManager, then this object.
	/// </summary>
	private void Close(GameObject item){
		LayerManager.removeLayer(gameObject);
		ListManager.getInstance().DestroyList();
		Destroy(gameObject);
	}
}

/// <summary>
/// Display state of one slot; skillIcon and skillId -1 mean no skill, and isLock and isEmpty start
/// true.
/// </summary>
internal class SkillSlotInfo{
	public bool isLock;
	public bool isEmpty;
	public int skillIcon;
	public string skillName;
	public int level;
	public int skillId;
}
