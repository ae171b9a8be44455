/*
 * Drives a plant screen with two tabs: the player's own plants and a handbook of species. Each tab
 * fills the shared list through ListManager, and the list calls ChangeShowPlantList back with the
 * tapped index. That method stores m_plantIndex and, depending on the selected tab, fills
 * UIPlantLayerInfo with the owned plant's stats or the species maximums. Quality upgrade, aptitude
 * upgrade and trading a plant away each open a dialog and send a request. Each then finishes in
 * onNetworkResponse, which updates the plant data and redraws the current index.
 */
using System.Collections.Generic;
using UnityEngine;
using TaltaNex.Communion;

public class UIPlantLayer : MonoBehaviour
{
	public UILabel UILabel_hp;
	public UILabel UILabel_attack;
	public UILabel UILabel_defence;
	public UILabel UILabel_armor;
	public UILabel UILabel_crit;
	public UILabel UILabel_quality;
	public UILabel UILabel_aptitude;
	public UILabel UILabel_exp;
	public List<user_plant> m_UserPlantList;
	public List<Camera> m_cameraList;
	public UIPlantLayerInfo plantLayerInfo;
	public UILabel m_exp;
	public UISlider m_expBg;
	public UISprite m_levelMaxFlag;
	/// <summary>
	/// Kept so that a successful quality response can destroy the dialog that its OK button left
	/// open.
	/// </summary>
	DialogText m_dialog;
	public MenuGroup m_group;
	/// <summary>
	/// Null until a handbook response succeeds. ShowManual uses null to decide whether to send the
	/// request.
	/// </summary>
	List<HandBookInfo> m_handBookInfo = null;
	/// <summary>
	/// Index into m_UserPlantList or m_handBookInfo, depending on the tab shown. A value of -1
	/// means no selection, and both detail methods return early on it.
	/// </summary>
	public int m_plantIndex = -1;
	public UISlicedSprite m_title;
	public UILabel m_desc;
	public UILabel m_manualNum;
	public GameObject m_modifyPlantName;
	
	
	/// <summary>
	/// Tab 0 is the owned-plant list and any other index shows the handbook. The old list is
	/// destroyed first, so each tab builds on an empty one.
	/// </summary>
	void OnTabChange(int idx)
	{
		ListManager.getInstance().DestroyList();
		
		if (idx == 0) {
			// The selection falls back to -1 when the player has no plants, so ChangeShowPlantList
			// draws no detail.
			m_plantIndex = -1;
			if (m_UserPlantList.Count > 0) {
				m_plantIndex = 0;
			}
			ShowPlantList();
			ChangeShowPlantList(m_plantIndex);
		} else {
			ShowManual();
		}
	}
	
	/// <summary>
	/// Sends the handbook request. The reply goes to onNetworkResponse, which caches the list and
	/// builds the manual list. The waiting overlay is hidden in both the response handler and the
	/// failure handler.
	/// </summary>
	void getPlantHandbook()
	{
		GetPlantHandbookReq req = new GetPlantHandbookReq();
		
		req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		req.token = UserData.getInstance().getPlayerInfoToken();
		
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG,
			MessageCodeConfig.GetPlantHandbookReq_Code,
			req, 
			new NetworkManager.ResponseDelegate(onNetworkResponse),
			new NetworkManager.SendFailDelegate(onNetworkFail));
		Waiting.ShowWaiting();
	}
	
	/// <summary>
	/// Requires m_handBookInfo to be set. It turns each handbook plant id into a row with that
	/// species' icon.
	/// </summary>
	void ShowManualPlantList()
	{
		List<PlantNodeInfo> iconIdList = new List<PlantNodeInfo>();
		for (int i=0; i<m_handBookInfo.Count; ++i) {
			cap_plant plantDetail = PersistenceGameData.getInstance().getPlantById(m_handBookInfo[i].plantId);
			PlantNodeInfo info = new PlantNodeInfo();
			info.iconId = plantDetail.plant_icon;
			// Every handbook entry uses quality 10, the value that QualityUp treats as the top
			// quality.
			info.quality = 10;
			iconIdList.Add(info);
		}
		// The list calls ChangeShowPlantList on this object with the tapped index.
		ListManager.getInstance().ShowList(iconIdList, gameObject, "ChangeShowPlantList");
		// The first entry is selected only if one exists. With an empty handbook, the detail panel
		// keeps whatever it last showed.
		if (m_handBookInfo.Count > 0) {
			ChangeShowPlantList(0);
		}
		GuideManager.getInstance().AddStep(m_cameraList);
	}
	
	void ShowManual()
	{
		m_title.spriteName = "Menual_Text_1";
		// The first visit requests the handbook and returns, and the response then builds the
		// list. Later visits reuse the cached list.
		if (m_handBookInfo == null) {
			getPlantHandbook();
			return;
		} else {
			ShowManualPlantList();
		}
	}
	
	void ShowPlantList()
	{
		m_title.spriteName = "Details_Text_01";
		List<PlantNodeInfo> iconIdList = new List<PlantNodeInfo>();
		// Icon id and quality are cast to int from the plant's info for each owned plant, in list
		// order, so row i matches m_UserPlantList[i].
		for (int i=0; i<m_UserPlantList.Count; ++i) {
			PlantNodeInfo info = new PlantNodeInfo();
			info.iconId = (int) m_UserPlantList[i].plantInfo.plantIconId;
			info.quality = (int) m_UserPlantList[i].plantInfo.plantQualityInfo.quality;
			iconIdList.Add(info);
		}
		ListManager.getInstance().ShowList(iconIdList, gameObject, "ChangeShowPlantList");
	}
	
	void Start()
	{
		UILabel_hp.text = StringInfo.getString(StringInfo.STR_HP);
		UILabel_attack.text = StringInfo.getString(StringInfo.STR_ATTACK);
		UILabel_defence.text = StringInfo.getString(StringInfo.STR_DEFENCE);
		UILabel_armor.text = StringInfo.getString(StringInfo.STR_ARMOR);
		UILabel_crit.text = StringInfo.getString(StringInfo.STR_CRIT);
		UILabel_quality.text = StringInfo.getString(StringInfo.STR_QUALITY);
		UILabel_aptitude.text = StringInfo.getString(StringInfo.STR_APTITUDE);
		UILabel_exp.text = StringInfo.getString(StringInfo.STR_EXP);
		// The rename panel starts hidden, and ModifyPlantName shows it.
		m_modifyPlantName.SetActiveRecursively(false);
		
		m_UserPlantList = SpriteHouseData.getInstance().getUserPlantList();
		// With no plants, m_plantIndex keeps its default of -1, so the detail call below returns
		// at once.
		if (m_UserPlantList.Count > 0) {
			m_plantIndex = 0;
		}
		ShowPlantList();
		ChangeShowPlantList(m_plantIndex);
		GuideManager.getInstance().AddStep(m_cameraList);
	}
	
	void Update()
	{
	}
	
	void Close(GameObject item)
	{
		CommonFunc.LoadNewLevel( "MainMenuScene" );
	}
	
	/// <summary>
	/// Called by the list with a tapped index, and by the response handlers to redraw. m_group's
	/// selected item is the tab: 0 reads m_UserPlantList and any other value reads m_handBookInfo,
	/// so idx must be a valid index into the list of the current tab.
	/// </summary>
	public void ChangeShowPlantList(int idx)
	{
		m_plantIndex = idx;
		if (m_group.GetSelectItem() == 0) {
			ShowPlantDetail();
		} else {
			ShowManualItem();
		}
	}
	
	void ShowManualItem()
	{
		if (m_plantIndex <= -1)
		{
			return;
		}
		
		// Both lookups use the species id of the selected handbook entry.
		const_plant_max_value maxValue = PersistenceGameData.getInstance().getPlantMaxValueById(m_handBookInfo[m_plantIndex].plantId);
		cap_plant plantDetail = PersistenceGameData.getInstance().getPlantById(m_handBookInfo[m_plantIndex].plantId);
		// The species view passes the fixed level text "LV. 99", quality 10 and isBiggest 1, so
		// SetBasicInfo gives both upgrade buttons the "Details_Btn_4" sprite. The stats are the
		// species maximums.
		plantLayerInfo.SetBasicInfo(plantDetail.plant_name,
									"LV. 99", 
									10,
									plantDetail.family,
									m_handBookInfo[m_plantIndex].plantId,
									plantDetail.attact_type,
									string.Empty + maxValue.max_attact, 
									string.Empty + maxValue.max_defence, 
									string.Empty + maxValue.max_weaken_armor,
									string.Empty + maxValue.max_crit, 
									string.Empty + maxValue.max_hp,
									1);
		m_desc.text = plantDetail.plant_desc;
		// Shows the handbook count against a fixed total, with the count in NGUI colour markup.
		// For example, 40 entries shows 40 / 126.
		m_manualNum.text = "[aeff00]" + m_handBookInfo.Count + "[-] / 126";
	}
	
	void ShowPlantDetail()
	{
		if (m_plantIndex <= -1)
		{
			return;
		}
		
		// Stats and level come from the plant's plantInfo, while family and attack type come from
		// its plantDetail.
		user_plant currentUserPlantInfo = m_UserPlantList[m_plantIndex];
		cap_plant currentPlantInfo = currentUserPlantInfo.plantDetail;
		PlayerPlantDetailInfo playerPlantInfo = currentUserPlantInfo.plantInfo;
		plantLayerInfo.SetBasicInfo(currentUserPlantInfo.plantInfo.nickName,
									"LV. " + playerPlantInfo.plantLevel.ToString(), 
									playerPlantInfo.plantQualityInfo.quality,
									currentPlantInfo.family,
									currentUserPlantInfo.plantInfo.plantId,
									currentPlantInfo.attact_type,
									string.Empty + playerPlantInfo.plantQualityInfo.plantAttack, 
									string.Empty + playerPlantInfo.plantQualityInfo.plantDefence, 
									string.Empty + playerPlantInfo.plantQualityInfo.plantWeakenArmor,
									string.Empty + playerPlantInfo.plantQualityInfo.plantCrit, 
									string.Empty + playerPlantInfo.plantQualityInfo.plantHp,
									playerPlantInfo.plantAptitudeInfo.isBiggest);
		
		Debug.Log("currentPlantInfo.effortExp="+playerPlantInfo.effortExp);
		Debug.Log("currentPlantInfo.expGap="+playerPlantInfo.expGap);
		Debug.Log("is not ReachMaxLevel");
		
		if (playerPlantInfo.isReachMaxLevel == 1) {
			m_exp.gameObject.SetActiveRecursively(false);
			m_expBg.gameObject.SetActiveRecursively(false);
			m_levelMaxFlag.gameObject.SetActiveRecursively(true);
		} else {
			m_exp.text = playerPlantInfo.effortExp.ToString()+" / "+playerPlantInfo.expGap.ToString();
			// The fill is the fraction of the level gained, for example 30 / 120 gives 0.25. A plant
			// at its level cap shows the max-level flag instead.
			m_expBg.sliderValue = (float)playerPlantInfo.effortExp / (float)playerPlantInfo.expGap;
			m_exp.gameObject.SetActiveRecursively(true);
			m_expBg.gameObject.SetActiveRecursively(true);
			m_levelMaxFlag.gameObject.SetActiveRecursively(false);
		}
		// The aptitude total, grade and chart are drawn for owned plants only. ShowManualItem
		// leaves them as they were.
		plantLayerInfo.SetSumAptitudeAndAptitudeGrade(playerPlantInfo.plantAptitudeInfo.sumAptitude.ToString(), playerPlantInfo.plantAptitudeInfo.aptitudeGrade.ToString());
		plantLayerInfo.ShowPolygen(playerPlantInfo, currentUserPlantInfo.plantInfo.plantId);
	}
	
	/// <summary>
	/// Opens the quality-upgrade dialog for m_plantIndex, or at quality 10 shows a max toast and
	/// ends the guide. item is null when onNetworkResponse calls this after a success, which
	/// reopens the dialog for the next step. The guide step for the dialog is added only after a
	/// button press.
	/// </summary>
	void QualityUp(GameObject item)
	{
		if (m_UserPlantList[m_plantIndex].plantInfo.plantQualityInfo.quality == 10) {
			plantLayerInfo.ShowModelCamera();
			Toast.showToast(StringInfo.getString(StringInfo.STR_QUALITY_MAX), ToastConfig.ToastShowLength.minddleLen);
			GuideManager.getInstance().EndGuid();
			return;
		}
		// The model camera stays off while the dialog is up. The cancel and close handlers turn it
		// back on.
		plantLayerInfo.HideModelCamera();
		// The cost, rate and success figures in the text come from the table row for the plant's
		// current quality.
		const_plant_quality plantQuality = PersistenceGameData.getInstance().getPlantQualityByQuality(m_UserPlantList[m_plantIndex].plantInfo.plantQualityInfo.quality);
		string dialogText = StringInfo.getString(StringInfo.STR_QUALITY_UP_1) + plantQuality.diamond_cost + 
							StringInfo.getString(StringInfo.STR_QUALITY_UP_2) + plantQuality.upper_rate +
							StringInfo.getString(StringInfo.STR_QUALITY_UP_3) + plantQuality.virtual_rate_of_success +
							StringInfo.getString(StringInfo.STR_QUALITY_UP_4);
		DialogBtnDefine cancel = new DialogBtnDefine();
		cancel.BtnText = StringInfo.getString(StringInfo.STR_CANCEL);
		cancel.ClickBtnListener = gameObject;
		cancel.ClickFuncName = "QualityUpCancel";
		cancel.closeDialog = true;
		
		DialogBtnDefine ok = new DialogBtnDefine();
		ok.BtnText = StringInfo.getString(StringInfo.STR_OK);
		ok.ClickBtnListener = gameObject;
		ok.ClickFuncName = "QualityUpOk"; 
		// OK leaves the dialog open while the request runs. A successful response destroys it
		// through m_dialog.
		ok.closeDialog = false;
		
		DialogBtnDefine close = new DialogBtnDefine();
		close.ClickBtnListener = gameObject;
		close.ClickFuncName = "CloseQualityUp";
		close.closeDialog = true;
		
		m_dialog = DialogManager.showTwoBtnTextCommonDialog(dialogText, cancel, ok, close);
		if (item != null) {
			GuideManager.getInstance().AddStep(m_dialog.m_cameraList);
		}
	}
	
	void CloseQualityUp()
	{
		plantLayerInfo.ShowModelCamera();
	}
	
	void QualityUpCancel()
	{
		plantLayerInfo.ShowModelCamera();
	}
	
	void QualityUpOk()
	{
		SendRefreshPlantQuality(m_UserPlantList[m_plantIndex].plantInfo.playerPlantId);
	}
	
	void AptitudeUp(GameObject item)
	{
		plantLayerInfo.HideModelCamera();
		int aptitudeEventId = 1;
		// Buy event id 1 is the row that supplies the diamond cost shown in this dialog.
		const_buy_event buyEvent = PersistenceGameData.getInstance().getBuyEventById(aptitudeEventId);
		string dialogText = StringInfo.getString(StringInfo.STR_APTITUDE_UP_1) + buyEvent.diamond_cost +
							StringInfo.getString(StringInfo.STR_APTITUDE_UP_2);
		DialogBtnDefine cancel = new DialogBtnDefine();
		cancel.BtnText = StringInfo.getString(StringInfo.STR_CANCEL);
		cancel.ClickBtnListener = gameObject;
		cancel.ClickFuncName = "AptitudeUpCancel";
		cancel.closeDialog = true;
		
		DialogBtnDefine ok = new DialogBtnDefine();
		ok.BtnText = StringInfo.getString(StringInfo.STR_OK);
		ok.ClickBtnListener = gameObject;
		ok.ClickFuncName = "AptitudeUpOk";
		// OK keeps this dialog open while the request runs.
		ok.closeDialog = false;
		
		DialogBtnDefine close = new DialogBtnDefine();
		close.ClickBtnListener = gameObject;
		close.ClickFuncName = "CloseAptitudeUp";
		close.closeDialog = true;
		
		DialogText dialog = DialogManager.showTwoBtnTextCommonDialog(dialogText, cancel, ok, close);
		
		if (item != null) {
			GuideManager.getInstance().AddStep(dialog.m_cameraList);
		}
	}
	
	void AptitudeUpCancel()
	{
		plantLayerInfo.ShowModelCamera();
	}
	
	void AptitudeUpOk()
	{
		SendRefreshPlantAptitude(m_UserPlantList[m_plantIndex].plantInfo.playerPlantId);
	}
	
	void CloseAptitudeUp()
	{
		plantLayerInfo.ShowModelCamera();
	}
	
	/// <summary>
	/// Fills the same request type as SendRefreshPlantQuality. Only the message code differs, and
	/// the reply is matched in onNetworkResponse by RefreshPlantAptitudeResp_Code.
	/// </summary>
	void SendRefreshPlantAptitude(string playerPlantId)
	{
		RefreshPlantQualityReq req = new RefreshPlantQualityReq();
		
		req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		req.token = UserData.getInstance().getPlayerInfoToken();
		req.playerPlantId = playerPlantId;
		
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG,
			MessageCodeConfig.RefreshPlantAptitudeReq_Code,
			req, 
			new NetworkManager.ResponseDelegate(onNetworkResponse),
			new NetworkManager.SendFailDelegate(onNetworkFail));
		Waiting.ShowWaiting();
	}
	
	void SendRefreshPlantQuality(string playerPlantId)
	{
		RefreshPlantQualityReq req = new RefreshPlantQualityReq();
		
		req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		req.token = UserData.getInstance().getPlayerInfoToken();
		req.playerPlantId = playerPlantId;
		
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG,
			 MessageCodeConfig.RefreshPlantQualityReq_Code,
			 req,
			 new NetworkManager.ResponseDelegate(onNetworkResponse),
			 new NetworkManager.SendFailDelegate(onNetworkFail));
		Waiting.ShowWaiting();
	}
	
	/// <summary>
	/// Copies each quality and aptitude field from the response into the entry at idx of the list
	/// that SpriteHouseData returns. It then makes that list the one this layer reads. idx must be
	/// a valid index into that list.
	/// </summary>
	void ChangePlantAptitude(int idx, PlantQualityPropertyInfo qualityInfo, PlantAptitudePropertyInfo aptitudeInfo)
	{
		List<user_plant> userPlantList = SpriteHouseData.getInstance().getUserPlantList();
		userPlantList[idx].plantInfo.plantQualityInfo.plantAttack = qualityInfo.plantAttack;
		userPlantList[idx].plantInfo.plantQualityInfo.plantCrit = qualityInfo.plantCrit;
		userPlantList[idx].plantInfo.plantQualityInfo.plantDefence = qualityInfo.plantDefence;
		userPlantList[idx].plantInfo.plantQualityInfo.plantFighting = qualityInfo.plantFighting;
		userPlantList[idx].plantInfo.plantQualityInfo.plantHp = qualityInfo.plantHp;
		userPlantList[idx].plantInfo.plantQualityInfo.plantWeakenArmor = qualityInfo.plantWeakenArmor;
		userPlantList[idx].plantInfo.plantQualityInfo.quality = qualityInfo.quality;
		
		userPlantList[idx].plantInfo.plantAptitudeInfo.hpAptitude = aptitudeInfo.hpAptitude;
		userPlantList[idx].plantInfo.plantAptitudeInfo.attackAptitude = aptitudeInfo.attackAptitude;
		userPlantList[idx].plantInfo.plantAptitudeInfo.defenceAptitude = aptitudeInfo.defenceAptitude;
		userPlantList[idx].plantInfo.plantAptitudeInfo.weakenArmorAptitude = aptitudeInfo.weakenArmorAptitude;
		userPlantList[idx].plantInfo.plantAptitudeInfo.critAptitude = aptitudeInfo.critAptitude;
		userPlantList[idx].plantInfo.plantAptitudeInfo.sumAptitude = aptitudeInfo.sumAptitude;
		userPlantList[idx].plantInfo.plantAptitudeInfo.aptitudeGrade = aptitudeInfo.aptitudeGrade;
		userPlantList[idx].plantInfo.plantAptitudeInfo.isBiggest = aptitudeInfo.isBiggest;
		
		m_UserPlantList = userPlantList;
	}
	
	/// <summary>
	/// One handler serves every request this layer sends and dispatches on the response code. The
	/// waiting overlay is hidden first in all cases.
	/// </summary>
	void onNetworkResponse(JRCom_Message recvData)
	{
		Waiting.HideWaiting();
		if (recvData.head.code == MessageCodeConfig.GetPlantHandbookResp_Code) {
			GetPlantHandbookResp rsp = (GetPlantHandbookResp)recvData.message;
			// If the handbook request fails, m_handBookInfo stays null, so the next visit to the
			// tab sends the request again.
			if (rsp.errorCode != (int) ErrorCode.ERROR_NONE) {
				Toast.showToast(rsp.errorMessage, ToastConfig.ToastShowLength.longLen);
				return;
			}
			m_handBookInfo = rsp.handBookplantIdList;
			Debug.Log("handBook_Count="+m_handBookInfo.Count);
			
			ShowManualPlantList();
		} else if (recvData.head.code == MessageCodeConfig.RefreshPlantQualityResp_Code) {
			RefreshPlantQualityResp rsp = (RefreshPlantQualityResp)recvData.message;
			if (rsp.errorCode == (int)ErrorCode.ERROR_NONE) {
				// The quality change goes through SpriteHouseData, and the list is read back
				// before the selected plant is redrawn.
				SpriteHouseData.getInstance().ChangePlantQuality(m_plantIndex, rsp.plantQualityPropertyInfo, (int)rsp.availablePassiveSkillMaxNum);
				m_UserPlantList = SpriteHouseData.getInstance().getUserPlantList();
				ChangeShowPlantList(m_plantIndex);
				CommonFunc.ChangeUserBalance(rsp.balanceInfo);
				Toast.showToast(StringInfo.getString(StringInfo.STR_QUALITY_UP_SUC), ToastConfig.ToastShowLength.longLen);
				// The dialog that OK left open is destroyed, and QualityUp(null) opens a new one
				// priced for the new quality. At quality 10 it shows the max toast instead.
				Destroy(m_dialog.gameObject);
				QualityUp(null);
				SoundPlayer.getInstance().playSoundEffectById(16);
				GuideManager.getInstance().AddStep(m_cameraList);
			} else {
				Toast.showToast(rsp.errorMessage, ToastConfig.ToastShowLength.longLen);
				SoundPlayer.getInstance().playSoundEffectById(18);
				GuideManager.getInstance().EndGuid();
			}
		} else if (recvData.head.code == MessageCodeConfig.RefreshPlantAptitudeResp_Code) {
			RefreshPlantAptitudeResp rsp = (RefreshPlantAptitudeResp)recvData.message;
			if (rsp.errorCode == (int)ErrorCode.ERROR_NONE) {
				// Unlike the quality branch, the aptitude result is copied in by
				// ChangePlantAptitude and no dialog is destroyed here.
				ChangePlantAptitude (m_plantIndex, rsp.plantQualityPropertyInfo, rsp.plantAptitudePropertyInfo);
				ChangeShowPlantList(m_plantIndex);
				CommonFunc.ChangeUserBalance(rsp.balanceInfo);
				Toast.showToast(StringInfo.getString(StringInfo.STR_APTITUDE_UP_SUC), ToastConfig.ToastShowLength.longLen);
				SoundPlayer.getInstance().playSoundEffectById(16);
				GuideManager.getInstance().AddStep(m_cameraList);
			} else {
				Toast.showToast(rsp.errorMessage, ToastConfig.ToastShowLength.longLen);
				SoundPlayer.getInstance().playSoundEffectById(18);
				GuideManager.getInstance().EndGuid();
			}
		} else if (recvData.head.code == MessageCodeConfig.QuickTradeResp_Code) {
			Waiting.HideWaiting();
			QuickTradeResp rsp = (QuickTradeResp)recvData.message;
			if (rsp.errorCode == (int) ErrorCode.ERROR_NONE) {
				// The traded plant is removed from the list view and from SpriteHouseData. The
				// view then reports its new selection, and only an index of 0 or more is redrawn.
				ListManager.getInstance().DeleteItemByIdx(m_plantIndex);
				SpriteHouseData.getInstance().removeUserPlant(m_UserPlantList[m_plantIndex].plantInfo.playerPlantId);
				int selectIdx = ListManager.getInstance().GetSelectIdx();
				Debug.Log(selectIdx);
				if (selectIdx >= 0) {
					ChangeShowPlantList(selectIdx);
				}
				Toast.showToast(StringInfo.getString(StringInfo.STR_CAPTIVE_SUC), ToastConfig.ToastShowLength.minddleLen);
			} else {
				Toast.showToast(rsp.errorMessage, ToastConfig.ToastShowLength.minddleLen);
			}
		}
	}
	
	/// <summary>
	/// Hides the waiting overlay for any failed send. Upgrade failures also end the guide. Handbook
	/// and trade failures do nothing more, so a later handbook visit retries the request.
	/// </summary>
	void onNetworkFail(JRCom_Message sendData)
	{
		Waiting.HideWaiting();
		if (sendData.head.code == MessageCodeConfig.RefreshPlantAptitudeReq_Code) {
			Waiting.HideWaiting();
			GuideManager.getInstance().EndGuid();
		} else if (sendData.head.code == MessageCodeConfig.GetPlantHandbookReq_Code) {
			Waiting.HideWaiting();	
		} else if (sendData.head.code == MessageCodeConfig.RefreshPlantQualityReq_Code) {
			Waiting.HideWaiting();
			GuideManager.getInstance().EndGuid();
		} else if (sendData.head.code == MessageCodeConfig.QuickTradeReq_Code) {
			Waiting.HideWaiting();	
		}
	}
	
	/// <summary>
	/// Asks the player to confirm trading the selected plant. Only OK has a handler, which is
	/// CaptiveConfirm.
	/// </summary>
	void Captive(GameObject item)
	{
		DialogBtnDefine ok = new DialogBtnDefine();
		ok.BtnText = StringInfo.getString(StringInfo.STR_OK);
		ok.ClickBtnListener = gameObject;
		ok.ClickFuncName = "CaptiveConfirm";
		
		DialogBtnDefine cancle = new DialogBtnDefine();
		cancle.BtnText = StringInfo.getString(StringInfo.STR_CANCEL);
		
		DialogManager.showTwoBtnTextCommonDialog(StringInfo.getString(StringInfo.STR_CAPTIVE_CONFIRM), cancle, ok);	
	}
	
	/// <summary>
	/// Sends a quick-trade request for one unit of the selected plant, keyed by its playerPlantId.
	/// The result is handled in the QuickTradeResp branch.
	/// </summary>
	void CaptiveConfirm()
	{
		QuickTradeReq req = new QuickTradeReq();
		
		req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		req.token = UserData.getInstance().getPlayerInfoToken();
		req.goodsId = string.Empty+m_UserPlantList[m_plantIndex].plantInfo.playerPlantId;
		req.goodsType = (int)Globe.GOODS_TYPE.GOODS_TYPE_PLANT;
		req.goodsNum = 1;
		
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG,
			MessageCodeConfig.QuickTradeReq_Code,
			req, 
			new NetworkManager.ResponseDelegate(onNetworkResponse),
			new NetworkManager.SendFailDelegate(onNetworkFail));
		Waiting.ShowWaiting();
	}
	
	void ModifyPlantName()
	{
		// Shows the rename panel that Start hid.
		m_modifyPlantName.SetActiveRecursively(true);
	}
}
