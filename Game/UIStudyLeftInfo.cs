/*
 * Shows the study panel for one skill and sends the study request. SetInfo fills the cost,
 * description and button state from PersistenceGameData and SpriteHouseData. The consume type set
 * through ChangeConsumeType goes into the request. On success the response updates balances, the
 * plant's quality and, through UIPlantSkillLayer, the local skill list; on any failure the guide
 * ends.
 */
using UnityEngine;

public class UIStudyLeftInfo:MonoBehaviour{	
	[SerializeField][HideInInspector]
	public UIPlantSkillManager m_skillManager;
	
	public UILabel m_cost;
	public UILabel m_diamondNum;
	public UILabel m_lv;
	public UILabel m_skillDesc;
	public UILabel m_skillName;
	public int m_skillId;

	public MenuGroupItem radio1;
	public MenuGroupItem radio2;
	public MenuGroup m_group;
	public UIButton m_studyBtn;

	private int m_consumeType = (int)SKILL_CONSUME_TYPE.DIAMOND;
	public void SetInfo(int skillId,int level,string skillName,int idx){
		// Both cost options are shown again first, because an earlier skill without a magic cost
		// may have hidden them.
		radio1.gameObject.SetActiveRecursively(true);
		radio2.gameObject.SetActiveRecursively(true);
		m_group.SetNewSelectItem(1);

		m_skillId = skillId;
		cap_plant_skill_study skill_study = PersistenceGameData.getInstance().getPlantSkillStudyById(skillId,(int)SKILL_OPERATOR_TYPE.STUDY);
		if(skill_study != null){
			// A zero magic_num, or no study record, hides both options. With magic_num 3 the cost
			// reads "[name]x3", and the diamond line reads, for example, "x 50".
			if(skill_study.magic_num != 0){
				cap_magic magicItem = PersistenceGameData.getInstance().getMagicById(skill_study.magic_id);
				if(magicItem != null){
					m_cost.text = "["+magicItem.magic_name+"]"+"x"+skill_study.magic_num;
				}							
				m_diamondNum.text = "x "+skill_study.diamond_cost;
			}else{	
				radio1.gameObject.SetActiveRecursively(false);
				radio2.gameObject.SetActiveRecursively(false);
			}
		}else{
			radio1.gameObject.SetActiveRecursively(false);
			radio2.gameObject.SetActiveRecursively(false);
		}
		m_lv.text = string.Empty;
		
		cap_plant_skill_affect skill_affect = PersistenceGameData.getInstance().getPlantSkillDesc(skillId,level);
		if(skill_affect != null){
			m_skillDesc.text = skill_affect.affect_desc;
			// [FCD608] and [-] are NGUI colour tags around the level text.
			m_skillName.text = skillName+"[FCD608]LV. "+level+"[-]";
		}
		SkillStudyState state = SpriteHouseData.getInstance().GetSkillStudyState(skillId,idx);
		// The button is enabled only for CAN_DO; any other state disables it.
		if(state.returnCode == (int)SKILL_STUDY_STATE.CAN_DO){
			m_studyBtn.isEnabled = true;
		}else{
			m_studyBtn.isEnabled = false;
		}

	}

	/// <summary>
	/// Maps the radio index 0 to MAGIC and any other value to DIAMOND, which is also the starting
	/// value.
	/// </summary>
	public void ChangeConsumeType(int idx){
		if(idx == 0){
			m_consumeType = (int)SKILL_CONSUME_TYPE.MAGIC;
		}else{
			m_consumeType = (int)SKILL_CONSUME_TYPE.DIAMOND;
		}
	}
	
	private void Study(GameObject item){	
		SkillStudyReq req = new SkillStudyReq();
		req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		req.token = UserData.getInstance().getPlayerInfoToken();
		// The plant comes from UIPlantSkillManager's static field, so ShowInfo must have run
		// first.
		req.playerPlantId = UIPlantSkillManager.m_UserPlant.plantInfo.playerPlantId;
		req.consumeType = (byte)m_consumeType;
		req.replacedSkillId = 0;
		req.studySkillId = 0;
		//学习
		req.studySkillId = m_skillId;
		req.operType = (byte)SKILL_OPERATOR_TYPE.STUDY;
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG,MessageCodeConfig.SkillStudyReq_Code,req,onNetworkResponse,onNetworkFail);
		
		Waiting.ShowWaiting();
	}
	private void onNetworkResponse(TaltaNex.Communion.JRCom_Message recvData){	
		Waiting.HideWaiting();	
		SkillStudyResp resp = (SkillStudyResp)recvData.message;
		Debug.Log("resp.errorCode"+resp.errorCode);
		// On errorCode 0 the global balance is changed before the panel shows it, and
		// ReflashSkillList records the study locally.
		if(resp.errorCode == 0){
			CommonFunc.ChangeUserBalance(resp.balanceInfo);
			m_skillManager.SetBalance(resp.balanceInfo);
			UIPlantSkillLayer.getInstance().ReflashSkillList();
			SpriteHouseData.getInstance().ChangePlantQuality(UIPlantSkillManager.m_plantIdx,resp.plantQualityPropertyInfo);
			Toast.showToast(StringInfo.getString(StringInfo.STR_SKILL_UNLOCK_SUC),ToastConfig.ToastShowLength.longLen);
			SoundPlayer.getInstance().playSoundEffectById(69);
			GuideManager.getInstance().AddStep();
		}else{
			Toast.showToast(resp.errorMessage,ToastConfig.ToastShowLength.longLen);
			GuideManager.getInstance().EndGuid();
		}
	}
	private void onNetworkFail(TaltaNex.Communion.JRCom_Message sendData){
		Waiting.HideWaiting();	
		GuideManager.getInstance().EndGuid();
	}	
}
