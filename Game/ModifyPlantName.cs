/*
 * Rename dialog for the plant selected in UIPlantLayer. OnModifyPlantName checks that the input is
 * non-empty, 3 to 12 long by CommonFunc.GetTextLength, and that the player holds at least 50
 * diamonds, then sends the rename request. On success the reply handler writes the new nickname
 * into SpriteHouseData, subtracts 50 diamonds locally, closes the dialog and refreshes the plant
 * layer.
 */
using UnityEngine;
using TaltaNex.Communion;

public class ModifyPlantName : MonoBehaviour {
	public UILabel UILabel_renameTitle;
	public UILabel UILabel_renameContent;
	public UILabel UILabel_inputName;
	public UILabel UILabel_cancel;
	public UILabel UILabel_rename;
	
	public UIPlantLayer plantLayer;
	public UIInput UI_PlantNameInput;
	
	// Use this for initialization
	void Start () {
		UILabel_renameTitle.text = StringInfo.getString(StringInfo.STR_RENAME_TITLE);
		UILabel_renameContent.text = StringInfo.getString(StringInfo.STR_RENAME_CONTENT);
		UILabel_inputName.text = StringInfo.getString(StringInfo.STR_INPUT_NAME);
		UILabel_cancel.text = StringInfo.getString(StringInfo.STR_CANCEL);
		UILabel_rename.text = StringInfo.getString(StringInfo.STR_RENAME);
	}
	
	void CloseButtonClick()
	{
		UI_PlantNameInput.text = string.Empty;
		gameObject.SetActiveRecursively(false);
	}
	
	bool CheckNameLength(string name)
	{
		int textLength = CommonFunc.GetTextLength(name);
		
		// The range is inclusive: lengths 3 and 12 pass, while 2 and 13 fail.
		if (textLength > 12 || textLength < 3)
		{
			return false;
		}
		
		return true;
	}
	bool IfNameNotNull(string name)
	{
		
		if (name == string.Empty)
		{
			return false;
		}
		
		return true;
	}
	bool CheckDiamondBalance()
	{
		// Only checks the balance; the 50 diamonds are deducted locally after the server accepts
		// the rename.
		if (UserData.getInstance().getPlayerInfo().diamond < 50)
		{
			return false;
		}
		
		return true;
	}
	
	void OnModifyPlantName()
	{
		// The checks run in order and stop at the first failure, each with its own toast.
		if (!IfNameNotNull(UI_PlantNameInput.text))
		{
			Toast.showToast(StringInfo.getString(StringInfo.STR_NAME_MUST_NOT_EMPTY),
							ToastConfig.ToastShowLength.longLen);
			return;
		}
		
		if (!CheckNameLength(UI_PlantNameInput.text))
		{
			Toast.showToast(StringInfo.getString(StringInfo.STR_PLANT_NAME_INVALID_TIP),
							ToastConfig.ToastShowLength.longLen);
			return;
		}
		if (!CheckDiamondBalance())
		{
			Toast.showToast(StringInfo.getString(StringInfo.STR_DIAMOND_NOT_ENOUGH),
							ToastConfig.ToastShowLength.longLen);
			return;
		}
		
		ModifyPlayerPlantNameReq req = new ModifyPlayerPlantNameReq();
		req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		req.token = UserData.getInstance().getPlayerInfoToken();
		// The plant is whichever entry of the layer's list is selected at send time.
		req.playerPlantId = plantLayer.m_UserPlantList[plantLayer.m_plantIndex].plantInfo.playerPlantId;
		req.nickName = UI_PlantNameInput.text;
		
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG,MessageCodeConfig.ModifyPlayerPlantNameReq_Code,req,onNetworkResponse,onNetworkFail);
		Waiting.ShowWaiting();
	}
	
	void onNetworkResponse (JRCom_Message recvData)
	{
		Waiting.HideWaiting();
		ModifyPlayerPlantNameResp resp = (ModifyPlayerPlantNameResp)recvData.message;
		
		if(resp.errorCode == 0)
		{
			Toast.showToast(StringInfo.getString(StringInfo.STR_CHANGE_PLANTNAME_SUC),ToastConfig.ToastShowLength.longLen);
			
			// Looks the plant up again by id at reply time, using the layer's current selection.
			SpriteHouseData.getInstance().getUserPlantByPlayerPlantId(
				plantLayer.m_UserPlantList[plantLayer.m_plantIndex].plantInfo.playerPlantId).plantInfo.nickName =
				UI_PlantNameInput.text;
			
			//扣除钻石
			UserData.getInstance().getPlayerInfo().diamond -= 50;
			
			CloseButtonClick();
			plantLayer.ChangeShowPlantList(plantLayer.m_plantIndex);
		}
		else
		{
			Toast.showToast(resp.errorMessage,ToastConfig.ToastShowLength.longLen);
		}
		
		// The input is cleared after both success and a server error; a failed send leaves it in
		// place.
		UI_PlantNameInput.text = string.Empty;
	}
	
	void onNetworkFail (JRCom_Message recvData)
	{
		Waiting.HideWaiting();
	}
	
}
