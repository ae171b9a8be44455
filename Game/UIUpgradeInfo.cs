/*
 * Shows one plant skill's description, level, next-level cost and success rate, and enables the
 * upgrade and equip buttons. SetInfo must run first, since both requests send m_skillId and the
 * upgrade reply relies on m_level. Requests name the plant through UIPlantSkillManager's static
 * fields. One response handler branches on response code, updates balance, plant quality and skill
 * layer animations, then advances or ends the guide.
 */
using UnityEngine;

public class UIUpgradeInfo : MonoBehaviour {

	public UILabel m_costTitle;
	public UILabel m_cost;
	public UILabel m_upgradeSucRate;
	private int m_level;
	public UILabel m_skillDesc;
	public UILabel m_skillNameAndLevel;
	public UIButton m_upgrade;
	public UIButton m_equip;
	public UISprite m_payType;
	private int m_skillId;

	/// <summary>
	/// Hidden in the inspector but still serialized; given the new balance after replies.
	/// </summary>
	[HideInInspector] [SerializeField] public UIPlantSkillManager m_skillManager = null;

	/// <summary>
	/// Study data for level + 1 drives the cost rows; when none exists the cost texts clear and the
	/// pay icon hides. The rate is a fraction times 100, so 0.25 shows as 25%. Upgrade is enabled
	/// only when GetSkillUpgradeState returns code 1.
	/// </summary>
	public void SetInfo(int skillId,int level,string desc,string skillName,bool isEquip,int plantIdx)
	{
		m_level = level;
		m_skillId = skillId;
		if(isEquip)
		{
			m_equip.isEnabled = false;
		}
		else
		{
			m_equip.isEnabled = true;
		}
		cap_plant_skill_affect affectInfo = PersistenceGameData.getInstance().getPlantSkillDesc(skillId,level);
		m_skillDesc.text = affectInfo.affect_desc;
		m_skillNameAndLevel.text = skillName +"[FCD608]LV. " + level + "[-]";
		cap_plant_skill_study studyInfo = PersistenceGameData.getInstance().getPlantSkillStudyById(skillId,level + 1);
		if(studyInfo != null)
		{
			m_costTitle.text = StringInfo.getString(StringInfo.STR_UPGRADE_COST_1);
			m_cost.text = "x  " + studyInfo.money_cost;
			m_upgradeSucRate.text =StringInfo.getString(StringInfo.STR_UPGRADE_COST_2) + studyInfo.study_success_rate * 100 + "%";
		}
		else
		{
			m_costTitle.text = string.Empty;
			m_cost.text = string.Empty;
			m_payType.gameObject.SetActiveRecursively(false);
			m_upgradeSucRate.text =string.Empty;
		}

		SkillUpgradeState skillState = SpriteHouseData.getInstance().GetSkillUpgradeState(skillId,plantIdx);
		if(skillState.returnCode == 1)
		{
			m_upgrade.isEnabled = true;
		}
		else
		{
			m_upgrade.isEnabled = false;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	private void UpdateSkillByDiamond(GameObject item)
	{
		// Sends cost type 1; the reply arrives in onNetworkResponse.
		UpgradeSkillReq request = new UpgradeSkillReq();
		request.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		request.token =UserData.getInstance().getPlayerInfoToken();
		request.playerPlantId = UIPlantSkillManager.m_UserPlant.plantInfo.playerPlantId;
		request.skillId = m_skillId;
		request.costType = 1;
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.UpgradeSkillReq_Code, request, onNetworkResponse,onNetworkFail);
		Waiting.ShowWaiting();
	}
	
	private void Equip(GameObject item)
	{	
		SkillStudyReq request = new SkillStudyReq();
		request.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		request.token =UserData.getInstance().getPlayerInfoToken();
		request.playerPlantId = UIPlantSkillManager.m_UserPlant.plantInfo.playerPlantId;
		request.consumeType = 2;

		// With no initial skill (id 0 or below) the replaced id is sent as 0.
		if(UIPlantSkillManager.m_initSkillId > 0)
		{
			request.replacedSkillId = UIPlantSkillManager.m_initSkillId;
		}
		else
		{
			request.replacedSkillId = 0;
		}
		request.studySkillId = m_skillId;
		request.operType = 2;
	
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.SkillStudyReq_Code, request, onNetworkResponse,onNetworkFail);
		Waiting.ShowWaiting();
	}

	private void onNetworkResponse(TaltaNex.Communion.JRCom_Message recvData) 
	{
		Waiting.HideWaiting();
		if (recvData.head.code == MessageCodeConfig.UpgradeSkillResp_Code)
		{
			UpgradeSkillResp resp = recvData.message as UpgradeSkillResp;
			// Balance is applied before errorCode is checked, so a failed upgrade still updates
			// it; the equip branch applies it only on success.
			CommonFunc.ChangeUserBalance (resp.balanceInfo);
			m_skillManager.SetBalance(resp.balanceInfo);
			if(resp.errorCode == 0)
			{
				UIPlantSkillLayer.getInstance().ChangeSkillLevel(m_skillId);
				// Raised locally to show the next level's description; cost and rate labels are
				// left as they were.
				m_level = m_level + 1;
				cap_plant_skill_affect affectInfo = PersistenceGameData.getInstance().getPlantSkillDesc(m_skillId,m_level);
				m_skillDesc.text = affectInfo.affect_desc;
				SpriteHouseData.getInstance().ChangePlantQuality(UIPlantSkillManager.m_plantIdx,resp.plantQualityPropertyInfo);
				UIPlantSkillLayer.getInstance().UpgradeSkill();//播放训练技能动画
				Toast.showToast(StringInfo.getString(StringInfo.STR_SKILL_UPDATE_SUC), ToastConfig.ToastShowLength.longLen);
				SoundPlayer.getInstance().playSoundEffectById(16);
				GuideManager.getInstance().AddStep();
			}
			else
			{
				Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.longLen);
				SoundPlayer.getInstance().playSoundEffectById(18);
				GuideManager.getInstance().EndGuid();
			}
		}
		else if (recvData.head.code == MessageCodeConfig.SkillStudyResp_Code)
		{
			SkillStudyResp resp = recvData.message as SkillStudyResp;

			Debug.Log("resp.errorCode"+resp.errorCode);
			if(resp.errorCode == 0)
			{
				CommonFunc.ChangeUserBalance (resp.balanceInfo);
				m_skillManager.SetBalance(resp.balanceInfo);
				SpriteHouseData.getInstance().ChangePlantQuality(UIPlantSkillManager.m_plantIdx,resp.plantQualityPropertyInfo);
				UIPlantSkillLayer.getInstance().SetEnterSkillId();
				UIPlantSkillLayer.getInstance().ChangeSkillEquip();//播放技能镶嵌动画
				Toast.showToast(StringInfo.getString(StringInfo.STR_SKILL_EQUIP_SUC), ToastConfig.ToastShowLength.longLen);
				SoundPlayer.getInstance().playSoundEffectById(69);
				GuideManager.getInstance().AddStep();
			}
			else
			{
				Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.longLen);
				GuideManager.getInstance().EndGuid();
			}
		}
	}

	/// <summary>
	/// Hides the overlay and ends the guide without changing any label.
	/// </summary>
	private void onNetworkFail(TaltaNex.Communion.JRCom_Message sendData)
	{
		Waiting.HideWaiting();
		GuideManager.getInstance().EndGuid();
	}
}
