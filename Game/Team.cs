/*
 * Runs the team screen. It waits for plant data, fills the grid and the owned list, and saves the
 * arrangement to the game server when confirmed. On exit it compares the arrangement with the
 * stored one and offers exit, save or cancel. A save started from that dialog exits once the
 * server accepts it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using TaltaNex.Communion;

public class Team : MonoBehaviour
{
	public UILabel UILabel_array;
	public UILabel UILabel_effect;
	public UILabel UILabel_arrayConfirm;
	public UILabel UILabel_hp;
	public UILabel UILabel_attack;
	public UILabel UILabel_defence;
	public UILabel UILabel_armor;
	public UILabel UILabel_crit;
	public List<Camera> m_cameraList;
	
	public ManagePlantArray plantArrayManager;
	public ManageOwnedPlant ownedPlantManager;
	public MainMenuUI mainMenuUIManager;
	
	private bool isWaiting_exit;
	
	private bool isWaiting_spriteHouse;
	
	private List<PlayerArrayInfo> currentArrayInfo;
	
	
	void Start ()
	{
		UILabel_array.text = StringInfo.getString(StringInfo.STR_ARRAY);
		UILabel_effect.text = StringInfo.getString(StringInfo.STR_EFFECT);
		UILabel_arrayConfirm.text = StringInfo.getString(StringInfo.STR_ARRAY_CONFIRM);
		UILabel_hp.text = StringInfo.getString(StringInfo.STR_HP)+":";
		UILabel_attack.text = StringInfo.getString(StringInfo.STR_ATTACK)+":";
		UILabel_defence.text = StringInfo.getString(StringInfo.STR_DEFENCE)+":";
		UILabel_armor.text = StringInfo.getString(StringInfo.STR_ARMOR)+":";
		UILabel_crit.text = StringInfo.getString(StringInfo.STR_CRIT)+":";
		// ShowWaiting stays up until observeSpriteHouseDataState finds the data ready.
		LayerManager.getInstance().addLayer(gameObject);
		
		Waiting.ShowWaiting();
		observeSpriteHouseDataState();
	}
	
	void Update(){
		// Polls every frame while the plant data is marked DIRTY.
		if(isWaiting_spriteHouse){
			observeSpriteHouseDataState();
		}
	}
	
	void observeSpriteHouseDataState(){
		if(SpriteHouseData.getInstance().getDataStat()==DataConfig.DATA_STATE.DIRTY){
			isWaiting_spriteHouse = true;
		}else{
			isWaiting_spriteHouse = false;
			List<PlayerArrayInfo> arrayList = UserInstanceData.getInstance().getPlayerArray();
			// The grid is filled before the owned list, from the stored array and the full plant
			// list.
			plantArrayManager.initPlantArray(arrayList);
			List<user_plant> plantList = SpriteHouseData.getInstance().getUserPlantList();
			ownedPlantManager.initOwnedPlant(plantList);
			Waiting.HideWaiting();
			GuideManager.getInstance().AddStep(m_cameraList);
		}
	}
	
	void OnConfirmArrayClicked(GameObject go){
		GuideManager.getInstance().EndGuid();
		List<PlayerArrayInfo> playerArrayInfo = plantArrayManager.getPlantArrayInfo();
		if(playerArrayInfo == null){
			Toast.showToast(StringInfo.getString(StringInfo.STR_RESET_FAIL), ToastConfig.ToastShowLength.minddleLen);
			return;
		}
		// Copies each entry so the value stored on success matches what was confirmed, even if the
		// live cells move meanwhile.
		currentArrayInfo = new List<PlayerArrayInfo>(playerArrayInfo.Count);
		foreach(PlayerArrayInfo playerArray in playerArrayInfo){
			PlayerArrayInfo currentInfo = new PlayerArrayInfo();
			currentInfo.player_plant_id = playerArray.player_plant_id;
			currentInfo.array_pos = playerArray.array_pos;
			currentArrayInfo.Add(currentInfo);
		}
		resetPlayerArray(playerArrayInfo);
	}
	
	private void resetPlayerArray(List<PlayerArrayInfo> info){
		Waiting.ShowWaiting();
		ResetPlayerArrayReq req = new ResetPlayerArrayReq();
		req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		req.token = UserData.getInstance().getPlayerInfoToken();
		req.palyerArrayInfoList = info;
		NetworkManager.getInstance().sendRequest(
			NetConfig.GAME_SERVER_TAG,
			MessageCodeConfig.ResetPlayerArrayReq_Code,
			req,
			new NetworkManager.ResponseDelegate(onNetworkResponse),
			new NetworkManager.SendFailDelegate(onNetworkFail));
	}
	
	private void onNetworkResponse(JRCom_Message recvData){
		Waiting.HideWaiting();
		ResetPlayerArrayResp response = (ResetPlayerArrayResp)recvData.message;
		if(response.errorCode != 0) {
			Toast.showToast(response.errorMessage, ToastConfig.ToastShowLength.minddleLen);
		} else {
			// Stores the local copy only after the server accepts it; on error the stored array is
			// left as it was.
			UserInstanceData.getInstance().setPlayerArray(currentArrayInfo);
			Toast.showToast(StringInfo.getString(StringInfo.STR_RESET_SUC), ToastConfig.ToastShowLength.shortLen);
			// Set when the exit dialog opened, so a successful save from that dialog also leaves
			// the screen.
			if(isWaiting_exit){
				exit();
			}
		}
	}
	
	private void onNetworkFail(JRCom_Message sendData){
		Waiting.HideWaiting();
	}
	
	public void OnExitClicked(){
		// Blocks leaving until the guide reports its next step is over.
		if(!GuideManager.getInstance().NextStepIsOver())
		{
			Toast.showToast(StringInfo.getString(StringInfo.STR_EXIT_ALERT_1), ToastConfig.ToastShowLength.minddleLen);
			return;
		}
		if(checkArrayChange()){
			DialogBtnDefine btDefine = new DialogBtnDefine();
			btDefine.BtnText = StringInfo.getString(StringInfo.STR_EXIT);
			btDefine.ClickBtnListener = gameObject;
			btDefine.ClickFuncName = "exit";
			DialogBtnDefine btDefine_2 = new DialogBtnDefine();
			btDefine_2.BtnText = StringInfo.getString(StringInfo.STR_SAVE);
			btDefine_2.ClickBtnListener = gameObject;
			btDefine_2.ClickFuncName = "OnConfirmArrayClicked";
			btDefine_2.obj = gameObject;
			DialogBtnDefine btDefine_3 = new DialogBtnDefine();
			btDefine_3.ClickBtnListener = gameObject;
			btDefine_3.ClickFuncName = "OnCancelClicked";
			DialogManager.showTwoBtnTextCommonDialog(StringInfo.getString(StringInfo.STR_EXIT_ALERT_2), btDefine, btDefine_2, btDefine_3);
			// Set after showing the dialog; OnCancelClicked clears it.
			isWaiting_exit = true;
		}else{
			exit();
		}
	}
	
	public void OnCancelClicked(){
		isWaiting_exit = false;
	}
	
	private void exit(){
		LayerManager.removeLayer(gameObject);
		Destroy(gameObject);
		if(mainMenuUIManager != null) {
			mainMenuUIManager.Change3DCameraToOldPosition();
		}
	}
	
	/// <summary>
	/// Reports a change when the counts differ, when a saved plant id is missing, or when a matched
	/// id has another position. A saved id at 3 now at 5 gives true; the same ids at the same
	/// positions give false. Either list being null gives false.
	/// </summary>
	private bool checkArrayChange(){
		List<PlayerArrayInfo> originalList = UserInstanceData.getInstance().getPlayerArray();
		List<PlayerArrayInfo> currentList = plantArrayManager.getPlantArrayInfo();
		if(originalList == null || currentList == null){
			return false;
		}
		if(originalList.Count != currentList.Count){
			return true;
		}
		foreach(PlayerArrayInfo playerArray in originalList){
			bool isContain = false;
			foreach(PlayerArrayInfo current in currentList){
				if(playerArray.player_plant_id == current.player_plant_id){
					isContain = true;
					if(playerArray.array_pos != current.array_pos){
						return true;
					}
				}
			}
			if(!isContain){
				return true;
			}
		}
		return false;
	}
}
