/*
 * Drives the study and upgrade panel for one skill slot: a list of candidate skills plus, for the
 * selected skill, either the study panel or the upgrade panel. ShowInfo must run first. It stores
 * the plant, its index and the slot's equipped skill, partly in static fields that UIStudyLeftInfo
 * also reads. Each study, upgrade or equip sends the change to SpriteHouseData, keeps the returned
 * user_plant, then rebuilds the list and the left panel. The row of the skill equipped in the slot
 * is tinted red.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPlantSkillManager:MonoBehaviour{
	/// <summary>
	/// 植物的相关信息
	/// </summary>
	[SerializeField][HideInInspector]
	public UIPlantSkillLayer m_skillLayer;

	//技能列表
	public MenuGroup m_skillListGroup;
	public UIGrid m_skillListGrid;
	/// <summary>
	/// Skill equipped in the slot when the panel opened, or -1. ChangeSkillEquip sends it as the
	/// one to replace and then moves it to the current choice.
	/// </summary>
	public static int m_initSkillId;

	/// <summary>
	/// Currently selected skill and its row; m_skillId may be -1 until a row is chosen or a
	/// fallback picks the first skill.
	/// </summary>
	public int m_skillId;
	public int m_skillIdx;
	public List<cap_plant_skill> m_skillList;

	//切换植物信息面板
	public GameObject m_StudySkillGO;
	public GameObject m_UpgradeSkillGo;

	public UIStudyLeftInfo m_studyInfo;
	public UIUpgradeInfo m_upgradeInfo;

	//select plant info
	public static user_plant m_UserPlant;
	public List<Camera> m_camerList;
	public static int m_plantIdx;
	//balance
	public UILabel m_balanceCoinNum;
	public UILabel m_balanceDiamondNum;
	public UILabel m_balanceHonorNum;

	public UILabel m_studySkillCostTip;
	public UILabel m_study;
	public UILabel m_titleSkillList;
	public UILabel m_upgradeSkillCostTip;
	public UILabel m_equipBtnText;
	public UILabel m_upgradeSkillBtnText;

	/// <summary>
	/// balanceType 1 is coins, 2 is diamonds and 3 is honor points; any other type changes nothing.
	/// </summary>
	public void SetBalance(BalanceInfo balanceInfo){
		if(balanceInfo.balanceType == 1){
			m_balanceCoinNum.text = string.Empty+balanceInfo.balance;
		}else if(balanceInfo.balanceType == 2){
			m_balanceDiamondNum.text = string.Empty+balanceInfo.balance; 
		}else if(balanceInfo.balanceType == 3){
			m_balanceHonorNum.text = string.Empty+balanceInfo.balance;
		}
	}
	/// <summary>
	/// One BalanceInfo is reused for all three calls because SetBalance only reads it.
	/// </summary>
	public void InitBalance(){
		BalanceInfo info = new BalanceInfo();
		info.balanceType = 1;
		info.balance = UserData.getInstance().getPlayerInfo().billingMoney;
		SetBalance(info);

		info.balanceType = 2;
		info.balance = UserData.getInstance().getPlayerInfo().diamond;
		SetBalance(info);

		info.balanceType = 3;
		info.balance = UserData.getInstance().getPlayerInfo().honorPoint;
		SetBalance(info);
	}

	
	void Start(){
		// Registered here and removed in OnDestroy, so the layer stays listed while this object
		// lives.
		LayerManager.getInstance().addLayerWithoutChangeDepth(gameObject);
		GuideManager.getInstance().AddStep(m_camerList);
		
		m_studyInfo.m_skillManager = this;
		m_upgradeInfo.m_skillManager = this;

		InitBalance();

		m_studySkillCostTip.text = StringInfo.getString(StringInfo.STR_STUDY_SKILL_COST_TIP);
		
		m_study.text = StringInfo.getString(StringInfo.STR_STUDY);
		m_titleSkillList.text = StringInfo.getString(StringInfo.STR_SKILL_LIST);
		m_upgradeSkillCostTip.text = StringInfo.getString(StringInfo.STR_UPGRADE_SKILL_COST_TIP);
		m_equipBtnText.text = StringInfo.getString(StringInfo.STR_EQUIP);
		m_upgradeSkillBtnText.text = StringInfo.getString(StringInfo.STR_SKILL_UPGRADE);
	}
	
	void OnDestroy(){
		LayerManager.removeLayer(gameObject);
	}
	/// <summary>
	/// Row of the skill equipped in the slot; -1 leaves every row untinted. Each manager is a new
	/// prefab instance, so this starts at -1 on every opening.
	/// </summary>
	private int m_originalSkillListIdx = -1;
	
	/// <summary>
	/// An unknown or -1 skill id selects row 0 but does not mark it as the equipped row.
	/// </summary>
	private int HilightSkillListBySkillId(int skillId){
		int idx = GetSkillListIdx(skillId);
		if(idx == -1){
			idx = 0;
		}else{
			m_originalSkillListIdx = idx;
		}
		m_skillListGroup.SetNewSelectItem(idx);
		return idx;
	}
	
	public void ShowInfo(int skillId,user_plant userPlant,int plantIdx){
		m_plantIdx = plantIdx;
		m_UserPlant = userPlant;
		m_initSkillId = skillId;
		m_skillId = skillId;
		
		int idx = HilightSkillListBySkillId(skillId);
		m_skillIdx = idx;
		ShowSkillList();
		// For example, an empty slot passes -1: row 0 is selected and that row's skill, learned or
		// not, fills the left panel.
		skillId = ShowInfoBySkillId(skillId);
		ShowLeftInfo(idx,skillId);
	}

	public void AddUserPlantSkillLevel(){
		int skillId = ShowInfoBySkillId(m_skillId);
		m_UserPlant = SpriteHouseData.getInstance().AddUserPlantSkillLevel(m_UserPlant.plantInfo.playerPlantId,skillId);
		ShowSkillList();	
		ShowLeftInfo(m_skillIdx,skillId);
	}

	/// <summary>
	/// Falls back to the first list skill when nothing was chosen, so m_skillList must not be empty
	/// then.
	/// </summary>
	public void SetEnterSkillId(){
		int skillId = m_skillId;
		if(skillId == -1){
			skillId = m_skillList[0].skill_id;
		}
		m_skillId = skillId;
	}

	public void ReflashSkillList(){
		int skillId = m_skillId;
		if(skillId == -1){
			skillId = m_skillList[0].skill_id;
		}
		// Runs after the server accepted a study: records it locally, then redraws with the
		// studied skill selected.
		m_UserPlant = SpriteHouseData.getInstance().AddUserPlantSkillStudy(m_UserPlant.plantInfo.playerPlantId,skillId);
		m_skillId = skillId;
		ShowSkillList();
		ShowInfoBySkillId(m_skillId);
		ShowLeftInfo(m_skillIdx,m_skillId);
	}
	
	public void ChangeSkillEquip(){
		// Sends the new skill and the previously equipped one. Afterwards the new skill counts as
		// equipped, so its row takes the red tint.
		m_UserPlant = SpriteHouseData.getInstance().ChangeSkillEquip(m_UserPlant.plantInfo.playerPlantId,m_skillId,m_initSkillId);
		m_initSkillId = m_skillId;
		m_originalSkillListIdx = m_skillIdx;
		ShowSkillList();
		ShowLeftInfo(m_skillIdx,m_skillId);
	}
	
	/// <summary>
	/// A skill is locked only when the plant has neither learned it nor reached its study level; a
	/// missing study record counts as cannot study.
	/// </summary>
	private bool IsSkillLock(int skillId){
		bool isStudied = IsSkillHaveStudy(skillId);
		bool isLock = isStudied?false:true;
		if(isLock){
			bool isCanStudy = IsSkillCanStudy(skillId);
			isLock = isCanStudy?false:true;
		}	
		return isLock;
	}
	
	private void ShowSkillList(){
		// All rows are destroyed and the menu group is emptied before the rebuild, so row index i
		// equals m_skillList index i.
		CommonFunc.DestroyAllChild(m_skillListGrid.transform);	
		m_skillListGroup.m_MenuGroup.Clear();

		for(int i =0; i < m_skillList.Count; i++){
			GameObject go = CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/PlantLayer/Skill/SkillListItem",m_skillListGrid.transform,new Vector3(0,0,0));			
			UISkillListItem item = go.GetComponent<UISkillListItem>();
			bool  isLock = IsSkillLock(m_skillList[i].skill_id);

			string limit = GetSkillLimitTip(m_skillList[i].skill_id);
			int lv = SpriteHouseData.getInstance().GetSkillLevel(m_skillList[i].skill_id,m_plantIdx);

			cap_plant_skill plantSkill = PersistenceGameData.getInstance().getPlantSkillById(m_skillList[i].skill_id);
			
			item.SetInfo(plantSkill.skill_icon,isLock,limit,lv,m_skillList[i].skill_name);

			MenuGroupItem g = go.GetComponent<MenuGroupItem>();
			g.m_menuGroup = m_skillListGroup;
			g.m_index = i;
			m_skillListGroup.m_MenuGroup.Add(go);

			if(i == m_originalSkillListIdx){
				UISlicedSprite s = g.m_unselectSprite.GetComponent<UISlicedSprite>();
				s.color =new Color(1f, 0.33f, 0.3f);
			}
		}
		// Asks the grid to lay out the new rows.
		m_skillListGrid.repositionNow = true;
	}


	
	private void ShowLeftInfo(int idx,int skillId){
		// skillId is -1 here only when none was resolved. The first list skill is then shown for
		// study at SKILL_LEVEL.MIN, or nothing if the list is empty.
		if(skillId == -1){
			//没装备就是学习
			if(m_skillList.Count > 0){
				m_studyInfo.SetInfo(m_skillList[0].skill_id,(int)SKILL_LEVEL.MIN,m_skillList[0].skill_name,m_plantIdx);
			}				
		}else if(m_skillList.Count > idx){
			int level = SpriteHouseData.getInstance().GetSkillLevel(skillId,m_plantIdx);
			
			if(!IsSkillHaveStudy(skillId)){
				//没学则是No Study
				m_studyInfo.SetInfo(skillId,level,m_skillList[idx].skill_name,m_plantIdx);
			}else{
				bool isEquip = IsSkillHaveEquip(skillId);
				m_upgradeInfo.SetInfo(skillId,level,m_skillList[idx].skill_desc,m_skillList[idx].skill_name,isEquip,m_plantIdx);
			}
		}
	}	
	
	private void ChangeSkill(int idx){
		m_skillIdx = idx;
		m_skillId = m_skillList[idx].skill_id;
		// The value is a radio index: ChangeConsumeType maps 0 to MAGIC and any other value to
		// DIAMOND.
		m_studyInfo.ChangeConsumeType((int)SKILL_CONSUME_TYPE.DIAMOND-1);
		ShowInfoBySkillId(m_skillId);
		ShowLeftInfo(idx,m_skillId);

		GuideManager.getInstance().AddStep();
	}

	private string GetSkillLimitTip(int skillId){
		if(IsSkillHaveStudy(skillId)){
			SkillUpgradeState state = SpriteHouseData.getInstance().GetSkillUpgradeState(skillId,m_plantIdx);
			if(state.returnCode == (int)SKILL_UPDATE_STATE.CAN_DO){
				return StringInfo.getString(StringInfo.STR_UPGRADE_SKILL);
			}else if(state.returnCode == (int)SKILL_UPDATE_STATE.PLANT_LEVEL_NOT_ARRIVE){
				// Example: with minLevel 10 the tip is the first string, then "10", then the
				// second string.
				return StringInfo.getString(StringInfo.STR_UPGRADE_NOT_ARRIVE_MIN_LEVEL_1)+state.minLevel+StringInfo.getString(StringInfo.STR_UPGRADE_NOT_ARRIVE_MIN_LEVEL_2);
			}else{
				return StringInfo.getString(StringInfo.STR_UPGRADE_SKILL_ARRIVE_MAX_LEVEL);
			}
		}else{
			SkillStudyState state = SpriteHouseData.getInstance().GetSkillStudyState(skillId,m_plantIdx);
			if(state.returnCode == (int)SKILL_STUDY_STATE.CAN_DO){
				return StringInfo.getString(StringInfo.STR_STUDY_SKILL);
			}else if(state.returnCode == (int)SKILL_STUDY_STATE.PLANT_LEVEL_NOT_ARRIVE){
				return StringInfo.getString(StringInfo.STR_STUDY_NOT_ARRIVE_MIN_LEVEL_1)+state.minLevel+StringInfo.getString(StringInfo.STR_STUDY_NOT_ARRIVE_MIN_LEVEL_2);
			}else{
				return StringInfo.getString(StringInfo.STR_STUDY_SKILL_ARRIVE_MAX_LEVEL);
			}
		}
	}
	private bool IsSkillHaveStudy(int skillId){
		for(int i = 0;i<m_UserPlant.plantInfo.currentSkillInfoList.Count;i++){
			if(m_UserPlant.plantInfo.currentSkillInfoList[i].skillId == skillId){
				return true;
			}
		}
		return false;
	}

	private bool IsSkillHaveEquip(int skillId){
		for(int i = 0;i<m_UserPlant.plantInfo.currentSkillInfoList.Count;i++){
			if(m_UserPlant.plantInfo.currentSkillInfoList[i].skillId == skillId){
				// Only the first entry for skillId decides the result.
				if(m_UserPlant.plantInfo.currentSkillInfoList[i].equip == (int)SKILL_EQUIP_STATE.SKILL_EQUIP){
					return true;
				}
				
				return false;
			}
		}
		return false;
	}
	
	private bool IsSkillCanStudy(int skillId){
		cap_plant_skill_study skillStudy = PersistenceGameData.getInstance().getPlantSkillStudyById(skillId,(int)SKILL_OPERATOR_TYPE.STUDY);
		if(skillStudy != null){
			int minLevel = skillStudy.study_plant_min_level;
			// A plant exactly at study_plant_min_level can study.
			if(m_UserPlant.plantInfo.plantLevel >= minLevel){
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Resolves -1 to the first list skill and shows the upgrade panel for a learned skill or the
	/// study panel otherwise. It returns the resolved id.
	/// </summary>
	private int ShowInfoBySkillId(int skillId){
		if(skillId == -1&&m_skillList.Count>0){
			skillId = m_skillList[0].skill_id;
		}
		if(IsSkillHaveStudy(skillId)){
			m_StudySkillGO.SetActiveRecursively(false);		
			m_UpgradeSkillGo.SetActiveRecursively(true);		
		}else{	
			m_UpgradeSkillGo.SetActiveRecursively(false);
			m_StudySkillGO.SetActiveRecursively(true);
		}
		return skillId;
	}
	
	private int GetSkillListIdx(int skillId){
		for(int i =0;i<m_skillList.Count;i++){
			if(m_skillList[i].skill_id == skillId){
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Close handler; the layer destroys this object, which also runs OnDestroy.
	/// </summary>
	private void StudyClose(GameObject item){
		m_skillLayer.SkillManagerClose();
	}
}
/// <summary>
/// returnCode is compared with SKILL_UPDATE_STATE values, and minLevel is used in the
/// level-not-reached tip.
/// </summary>
public class SkillUpgradeState{
	public int returnCode;
	public int minLevel;
}
public class SkillStudyState{
	public int returnCode;
	public int minLevel;
}
