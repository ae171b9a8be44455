/*
 * Shows one instance's stage map for the instance, mode and stage held in the CurrectInstanceInfo
 * singleton, which it both reads and changes. Each enable rebuilds the view: up to five stage
 * buttons from the instance's stage list, the mode and stage highlights, and a quick battle button
 * that appears only when vipEnable is 1 and the selected stage is cleared and not the next one.
 * Picking a mode or a stage updates the singleton and refreshes the affected buttons. The battle
 * and catch buttons send requests whose replies come back through one handler that switches on the
 * message code. The file also holds the small button widgets used by this map and the world map.
 */
using UnityEngine;
using TaltaNex.Communion;
using System.Collections.Generic;
using System;

public class StageMap : UnityEngine.MonoBehaviour
{
	public UIModeBtnWidget[] UI_ModeBtns;
	public UIStageBtnWidget[] UI_StageBtns;
	public UIButtonMessage UI_QuickBattleBtn;
	
	public InstanceSceneManager SceneManager;
	public List<Camera> m_cameraList;
	/// <summary>
	/// Set by the quick battle path before the shared request goes out; the battle reply reads it
	/// to choose the settle scene over the battle scene.
	/// </summary>
	private bool m_QuickBattle = false;

	//任务状态标记
	public UISprite taskFlagIcon;
	
	public UILabel m_startBattleButtonText;
	public UILabel m_quickBattleButtonText;
	
	/// <summary>
	/// Runs on every enable, so coming back to the map rebuilds every button from current progress.
	/// </summary>
	void OnEnable()
	{
		LayerManager.getInstance().addLayer(gameObject);
		GuideManager.getInstance().AddStep(m_cameraList);
		refreshStageMap();
		
		//刷新任务状态标记
		refreshTaskStateFlag();
		
		//初始化UI文本
		InitUIText();
	}
	
	//初始化UI文本
	void InitUIText()
	{
		m_startBattleButtonText.text = StringInfo.getString(StringInfo.STR_STAGE_BATTLE_BUTTON);
		m_quickBattleButtonText.text = StringInfo.getString(StringInfo.STR_STAGE_QUICK_BATTLE_BUTTON);
	}
	
	void OnDisable()
	{
		LayerManager.removeLayer(gameObject);
	}
	
	
	public void refreshStageMap()
	{
		// initStageBtns must come before refreshStageBtns, because it assigns the Stage on each
		// button that the highlight compares against.
		initStageBtns();
		refreshModeBtns();
		refreshStageBtns();
		refreshQuickBtns();
	}
	
	private void initStageBtns()
	{
		List<cap_instance_stage> mStageList = PersistenceGameData.getInstance().getStageByInstanceId(CurrectInstanceInfo.getInstance().InstanceInfo.instance_id, CurrectInstanceInfo.getInstance().Mode);
		// Indexes UI_StageBtns from 0 to 4, so the array needs at least five entries; slots past
		// the stage count are hidden, and stages after the fifth get no button.
		for(int i=0;i<5;i++)
		{
			if(i>=mStageList.Count)
			{
				UI_StageBtns[i].gameObject.SetActiveRecursively(false);
			}
			else
			{
				cap_instance_stage stageInfo = mStageList[i];
				// A cleared stage is enabled with no level note. The next stage is enabled if the
				// player's level meets player_min_level, otherwise it is disabled with the note.
				// Any other stage is disabled. Example: the next stage needs level 20 and the
				// player is 18, so the result is setStageBtn(stage, true, false).
				if(UserInstanceData.getInstance().isStageCleared(CurrectInstanceInfo.getInstance().InstanceInfo.instance_id, stageInfo.stage_id, CurrectInstanceInfo.getInstance().Mode))
				{
					UI_StageBtns[i].setStageBtn(stageInfo, false, true);
				}
				else if(UserInstanceData.getInstance().isStageNext(CurrectInstanceInfo.getInstance().InstanceInfo.instance_id, stageInfo.stage_id, CurrectInstanceInfo.getInstance().Mode))
				{
					if(stageInfo.player_min_level <=  UserData.getInstance().getPlayerInfo().level)
					{
						UI_StageBtns[i].setStageBtn(stageInfo, false, true);
					}
					else
					{
						UI_StageBtns[i].setStageBtn(stageInfo, true, false);
					}
				}
				else
				{
					UI_StageBtns[i].setStageBtn(stageInfo, false, false);
				}
			}
			
		}
	}
	
	
	
	private void refreshModeBtns()
	{
		foreach(UIModeBtnWidget modeBtn in UI_ModeBtns)
		{
			// Every button whose Mode equals the current mode is switched on and all others off.
			if(modeBtn.Mode == CurrectInstanceInfo.getInstance().Mode)
			{
				modeBtn.SwitchOn = true;
			}
			else
			{
				modeBtn.SwitchOn = false;
			}
		}
	}
	
	private void refreshStageBtns()
	{
		foreach(UIStageBtnWidget stageBtn in UI_StageBtns)
		{
			// A button that has never been filled has no Stage and stays off.
			if(stageBtn.Stage != null && stageBtn.Stage.stage_id == CurrectInstanceInfo.getInstance().StageInfo.stage_id)
			{
				stageBtn.SwitchOn = true;
			}
			else
			{
				stageBtn.SwitchOn = false;
			}
		}
	}
	
	private void refreshQuickBtns()
	{
		// All three conditions must hold. Example: a player with vipEnable 1 who selects the stage
		// just unlocked gets no quick button, because isStageNext is true.
		if(UserData.getInstance().getPlayerInfo().vipEnable == 1 && !UserInstanceData.getInstance().isStageNext(CurrectInstanceInfo.getInstance().InstanceInfo.instance_id, CurrectInstanceInfo.getInstance().StageInfo.stage_id, CurrectInstanceInfo.getInstance().Mode) && UserInstanceData.getInstance().isStageCleared(CurrectInstanceInfo.getInstance().InstanceInfo.instance_id, CurrectInstanceInfo.getInstance().StageInfo.stage_id, CurrectInstanceInfo.getInstance().Mode))
		{
			UI_QuickBattleBtn.gameObject.SetActiveRecursively(true);
		}
		else
		{
			UI_QuickBattleBtn.gameObject.SetActiveRecursively(false);
		}
	}
	
	public void refreshTaskStateFlag()
	{
		if(UserTaskData.getInstance().checkNeedFlag())
		{
			taskFlagIcon.gameObject.SetActiveRecursively(true);
		}
		else
		{
			taskFlagIcon.gameObject.SetActiveRecursively(false);
		}
	}
	
	private void onModeChange(GameObject btn)
	{
		try{	
		
			Int32 mode = btn.GetComponent<UIModeBtnWidget>().Mode;
			// Clicking the mode already selected changes nothing.
			if(CurrectInstanceInfo.getInstance().Mode == mode)
			{
				return;
			}
			// For any mode other than 1, takes the last entry of the current mode's stage list and
			// requires that stage to be cleared in mode 1. An empty list makes the index throw,
			// and the catch below logs it.
			if(mode!=1)
			{
				List<cap_instance_stage> mStageList = PersistenceGameData.getInstance().getStageByInstanceId(CurrectInstanceInfo.getInstance().InstanceInfo.instance_id, CurrectInstanceInfo.getInstance().Mode);
				cap_instance_stage stageInfo = mStageList[mStageList.Count-1];
				if(!UserInstanceData.getInstance().isStageCleared(CurrectInstanceInfo.getInstance().InstanceInfo.instance_id,stageInfo.stage_id,1))
				{
					Toast.showToast(StringInfo.getString(StringInfo.STR_INSTANCE_HARD_MODE_LIMIT_TOAST),ToastConfig.ToastShowLength.minddleLen);
					return;
				}
			}
			// After a switch, the selection resets to the first stage of the new mode before the
			// buttons are rebuilt.
			CurrectInstanceInfo.getInstance().Mode = mode;
			List<cap_instance_stage> mList = PersistenceGameData.getInstance().getStageByInstanceId(CurrectInstanceInfo.getInstance().InstanceInfo.instance_id, mode);
			CurrectInstanceInfo.getInstance().StageInfo = mList[0];
			refreshModeBtns();
			initStageBtns();
			refreshQuickBtns();
			refreshStageBtns();
		}
		catch(Exception e)
		{
			// Any exception is logged, and the refresh steps after the failing line are skipped.
			Debug.LogError(e.Message);
		}
	}
	
	private void onStageChange(GameObject btn)
	{
		// Takes the stage that initStageBtns stored on the clicked button. The grid is not
		// rebuilt; only the highlight and the quick button are refreshed.
		CurrectInstanceInfo.getInstance().StageInfo = btn.GetComponent<UIStageBtnWidget>().Stage;
		refreshStageBtns();
		refreshQuickBtns();
		GuideManager.getInstance().AddStep(m_cameraList);
	}
	
	private void onNormalBattleClicked()
	{
		if(!UserInstanceData.getInstance().isStageAvailable(CurrectInstanceInfo.getInstance().InstanceInfo.instance_id, CurrectInstanceInfo.getInstance().StageInfo.stage_id, CurrectInstanceInfo.getInstance().Mode))
		{
			// Cleared on refusal so a later normal battle is not routed to the settle scene.
			m_QuickBattle = false;
			Toast.showToast(StringInfo.getString(StringInfo.STR_CAN_NOT_DO_TASK), ToastConfig.ToastShowLength.minddleLen);
			return;
		}
		Waiting.ShowWaiting();
		PKNPCReq sendData = new PKNPCReq();

		sendData.palyerArrayInfoList = UserInstanceData.getInstance().getPlayerArray();
		sendData.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		sendData.token = UserData.getInstance().getPlayerInfoToken();
		InstancesInfo _InstancesInfo = new InstancesInfo();
		// The request carries these ids as bytes, so each must lie between 0 and 255 to arrive
		// unchanged.
		_InstancesInfo.instancesId = (byte)CurrectInstanceInfo.getInstance().InstanceInfo.instance_id;
		_InstancesInfo.instancesMode = (byte)CurrectInstanceInfo.getInstance().Mode;
		InstancesStageInfo instancesStageInfo = new InstancesStageInfo();
		instancesStageInfo.instancesInfo = _InstancesInfo;
		instancesStageInfo.stageId = (byte)CurrectInstanceInfo.getInstance().StageInfo.stage_id;
		sendData.instancesStageInfo = instancesStageInfo;
		NetworkManager networkManager = NetworkManager.getInstance();
		// Connects to the game server before sending; the reply arrives in onNetworkResponse under
		// PKNPCResp_Code.
		networkManager.connectServer(NetConfig.GAME_SERVER_TAG);
		networkManager.sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.PKNPCReq_Code, sendData,onNetworkResponse,onNetworkFail);
	}

	private void onQuickBattleClicked()
	{
		// Reset to false once the request is refused, fails or gets an error reply.
		m_QuickBattle = true;
		// Sends the same request as a normal battle; the flag only decides which scene loads after
		// a successful reply.
		onNormalBattleClicked();
	}
	
	private void onCatchClicked()
	{
		List<cap_instance_stage> mStageList = PersistenceGameData.getInstance().getStageByInstanceId(CurrectInstanceInfo.getInstance().InstanceInfo.instance_id, CurrectInstanceInfo.getInstance().Mode);
		// Catching needs the last stage in the current mode's list cleared in that same mode; an
		// empty list makes this index throw.
		cap_instance_stage stageInfo = mStageList[mStageList.Count-1];
		if(UserInstanceData.getInstance().isStageCleared(CurrectInstanceInfo.getInstance().InstanceInfo.instance_id, stageInfo.stage_id, CurrectInstanceInfo.getInstance().Mode))
		{
			InstancesInfo _InstancesInfo = new InstancesInfo();
			_InstancesInfo.instancesId = (byte)CurrectInstanceInfo.getInstance().InstanceInfo.instance_id;
			_InstancesInfo.instancesMode = (byte)CurrectInstanceInfo.getInstance().Mode;
			ExplorePlantReq sendData = new ExplorePlantReq();
			sendData.id = UserData.getInstance().getPlayerInfoId();
			sendData.token = UserData.getInstance().getPlayerInfoToken();
			sendData.instancesInfo = _InstancesInfo;
			NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.ExplorePlantReq_Code, sendData,onNetworkResponse,onNetworkFail);
			Waiting.ShowWaiting();
		}
		else
		{
			Toast.showToast(StringInfo.getString(StringInfo.STR_CAN_NOT_SLIVER_NOT_PLAYOVER_ALL_COMMON_STAGE), ToastConfig.ToastShowLength.longLen);
		}
	}
	
	private void onTeamClicked()
	{
		CommonFunc.CreateGameObjectByPath("Prefab/Common/TeamLayer/Team", null, new Vector3(0, 0, -10));	
	}
	
	private void onTaskClicked()
	{		
		// Created under this map's parent transform, at its origin.
		CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/TaskLayer/QuestTask", this.transform.parent, Vector3.zero);
	}
	
	private void onCloseClicked()
	{
		SceneManager.showInstanceMap();
	}
	
	private void onNetworkResponse(JRCom_Message recvData)
	{
		// Replies from both requests sent by this map arrive here and are told apart by their head
		// code.
		switch(recvData.head.code)
		{
			case MessageCodeConfig.ExplorePlantResp_Code:
				Waiting.HideWaiting();
				ExplorePlantResp ExplorePlantRespData = (ExplorePlantResp)recvData.message;
				if(ExplorePlantRespData.errorCode!=0)
				{
					Toast.showToast(ExplorePlantRespData.errorMessage, ToastConfig.ToastShowLength.longLen);
					return;
				}
				// A value of 1 opens the catch prefab for the returned plantId, and any other
				// value shows the no-plant toast; if the prefab fails to load, nothing is shown.
				if(ExplorePlantRespData.eanbleCapture==1)
				{
					GameObject mCatchplantPrefab = (GameObject)Resources.Load("Prefab/InstanceScene/Catch/CatchPlant");
					if(mCatchplantPrefab!=null)
					{
						GameObject mCatchplant = (GameObject)GameObject.Instantiate(mCatchplantPrefab);
						CatchPlant mCatchplantScript= mCatchplant.GetComponent<CatchPlant>();
						mCatchplantScript.initExplorePlant(ExplorePlantRespData.plantId);
					}
				}
				else
				{
					Toast.showToast(StringInfo.getString(StringInfo.STR_NO_HAVE_PLANT), ToastConfig.ToastShowLength.longLen);
				}
				break;
			case MessageCodeConfig.PKNPCResp_Code:
				Waiting.HideWaiting();
			    PKNPCResp pkData = (PKNPCResp)recvData.message;	
				if(pkData.errorCode != 0)
				{
					m_QuickBattle = false;
					Toast.showToast(pkData.errorMessage, ToastConfig.ToastShowLength.longLen);
					return;
				}
				GuideManager.getInstance().SetGuideId(pkData.guide_id);
				BattleProcess.getInstance().setPKInfo(pkData.pkInfo);
				PVEBattleInfo.getInstance().initWithPKNPCResp(pkData);
				// Only stage_type 1 counts as a normal battle; every other type is set up as a
				// boss battle.
				if(CurrectInstanceInfo.getInstance().StageInfo.stage_type == 1)	// normal stage
				{
					BattleProcess.getInstance().setBattleType(BattleConfig.BattleType.PVE_Normal);
				}
				else		// boss stage
				{
					BattleProcess.getInstance().setBattleType(BattleConfig.BattleType.PVE_Boss);
				}
				// hide skip button unless the stage is cleared and vip is enabled
				if(UserInstanceData.getInstance().isStageNext(CurrectInstanceInfo.getInstance().InstanceInfo.instance_id, CurrectInstanceInfo.getInstance().StageInfo.stage_id, CurrectInstanceInfo.getInstance().Mode))
				{
					BattleProcess.getInstance().setHideSkipBattle(true);
				}
				else if(UserData.getInstance().getPlayerInfo().vipEnable != 1)
				{
					BattleProcess.getInstance().setHideSkipBattle(true);
				}
				else
				{
					BattleProcess.getInstance().setHideSkipBattle(false);
				}
				// save plant upgrade info
				foreach(PlayerPlantUpgradeInfo info in pkData.livePlantLeveInfoList)
				{
					SpriteHouseData.getInstance().setPlantUpgradeInfo(info);
				}
				// Read after setPKInfo and initWithPKNPCResp have run. A win marks the stage
				// cleared locally before the next scene loads, so the map shows the new progress
				// when it is enabled again.
				if(BattleProcess.getInstance().getWinnerId() == UserData.getInstance().getPlayerInfo().playerInfoId)
				{
					UserInstanceData.getInstance().setStageClear(CurrectInstanceInfo.getInstance().InstanceInfo.instance_id, CurrectInstanceInfo.getInstance().StageInfo.stage_id, CurrectInstanceInfo.getInstance().Mode);
				}
				CurrectInstanceInfo.getInstance().ShowStage = true;
				// The flag set at click time picks the scene: the settle scene for a quick battle,
				// the full battle scene otherwise.
				if(m_QuickBattle)
				{
					CommonFunc.LoadNewLevel("SettleScene");
				}
				else
				{
					CommonFunc.LoadNewLevel("BattleScene");
				}
				break;
		}
	}
	
	private void onNetworkFail(JRCom_Message sendData)
	{
		// Failures are matched on the request codes, because the message passed here is the
		// outgoing one.
		switch(sendData.head.code)
		{
		case MessageCodeConfig.ExplorePlantReq_Code:
			Waiting.HideWaiting();
			Toast.showToast(StringInfo.getString(StringInfo.STR_NO_HAVE_PLANT), ToastConfig.ToastShowLength.longLen);
			break;
		case MessageCodeConfig.PKNPCReq_Code:
			Waiting.HideWaiting();
			m_QuickBattle = false;
			break;
		}
	}
}



public class UIModeBtnWidget: UISwitchBtnWidget
{
	/// <summary>
	/// Compared with the Mode in CurrectInstanceInfo; clearing the last stage in mode 1 unlocks the
	/// other modes in onModeChange.
	/// </summary>
	public int Mode;
}

public class UIStageBtnWidget: UISwitchBtnWidget
{
	public UILabel UI_StageName;
	public UILabel UI_Physics;
	public UILabel UI_LevelRequire;
	public UITexture UI_StageIcon;
	/// <summary>
	/// Null until setStageBtn fills it, which is why refreshStageBtns checks for null.
	/// </summary>
	public cap_instance_stage Stage;
	
	public void setStageBtn(cap_instance_stage stage, bool showLevel, bool enable)
	{
		Stage = stage;
		UI_StageName.text = Stage.stage_name;
		UI_Physics.text = Stage.physical_delta_value.ToString();
		ResourceLoader.getInstance().getIconById(Stage.stage_boss_icon,UI_StageIcon);
		// Both the UIButton and this component are toggled, so a locked stage looks disabled and
		// has this script turned off.
		if(enable)
		{
			GetComponent<UIButton>().isEnabled = true;
			enabled = true;
		}
		else
		{
			GetComponent<UIButton>().isEnabled = false;
			enabled = false;
		}
		if(showLevel)
		{
			// Shows "Lv." with the required level followed by the localized open text, so level 20
			// gives "Lv.20" and then that text.
			UI_LevelRequire.text = "Lv."+stage.player_min_level+StringInfo.getString(StringInfo.STR_OPEN);
			UI_LevelRequire.gameObject.SetActiveRecursively(true);
		}
		else
		{
			UI_LevelRequire.gameObject.SetActiveRecursively(false);
		}
	}
}

[RequireComponent(typeof(UIButton))]
public class UIInstanceGroupBtnWidget: MonoBehaviour
{
	public cap_instance_group InstanceGroup;
	public UILabel UI_Lv_Label;
	public UISprite UI_Lock;
	public void setInstanceGroupBtn(bool isOpen, bool enable)
	{
		// Not open shows the empty-slot text and the lock. Open but not enabled shows only the
		// lock. Open and enabled hides both. UIButtonMessage is toggled along with UIButton in
		// every branch.
		if(!isOpen)
		{
			// can't not open this instance
			UI_Lv_Label.text = StringInfo.getString(StringInfo.STR_WORLD_MAP_NULL);
			GetComponent<UIButton>().isEnabled = false;
			GetComponent<UIButtonMessage>().enabled = false;
			UI_Lv_Label.gameObject.SetActiveRecursively(true);
			UI_Lock.gameObject.SetActiveRecursively(true);
		}
		else if(!enable)
		{
			// can't enable open
			GetComponent<UIButton>().isEnabled = false;
			GetComponent<UIButtonMessage>().enabled = false;
			UI_Lv_Label.gameObject.SetActiveRecursively(false);
			UI_Lock.gameObject.SetActiveRecursively(true);
		}
		else
		{
			GetComponent<UIButton>().isEnabled = true;
			GetComponent<UIButtonMessage>().enabled = true;
			UI_Lv_Label.gameObject.SetActiveRecursively(false);
			UI_Lock.gameObject.SetActiveRecursively(false);
		}
	}
}
