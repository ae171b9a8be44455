using UnityEngine;
using TaltaNex.Communion;

/// <summary>
/// Catch screen made when exploring finds a plant: shows the plant's model, takes the ball picked
/// in ManageElfBall, asks ManageElfBallQuickBuy to confirm it (or a quick buy with diamonds when
/// none is owned), sends the capture and shows the caught plant in CatchSuccessTip.
/// </summary>
public class CatchPlant : MonoBehaviour {
	
	public ManagePlantModel plantModelManager;
	public ManageElfBall elfBallManager;
	public ManageElfBallQuickBuy quickBuyDialog;
	public CatchSuccessTip catchSuccessTip;
	public UILabel catchTipLabel;
	
	private string plantName;
	private int currentElfBallId;
	
	void Start () {
		LayerManager.getInstance().addLayer(gameObject);
	}
	
	public void initExplorePlant(int id)
	{
		plantName = PersistenceGameData.getInstance().getPlantById(id).plant_name;
		catchTipLabel.text = StringInfo.getString(StringInfo.STR_CATCH_TIP);
		plantModelManager.initPlantModel(id);
	}
	
	public void tryToCatchPlant(int elfBallId, bool isCanUse)
	{
		currentElfBallId = elfBallId;
		quickBuyDialog.initDialog(elfBallId, plantName, isCanUse);
	}
	
	/// <summary>
	/// The dialog's OK button: the same capture request spends the ball, or diamonds when none is
	/// owned.
	/// </summary>
	void OnConfirmClicked(GameObject go)
	{
		quickBuyDialog.hideSelf();
		Waiting.ShowWaiting();
		CapturePlantReq req = new CapturePlantReq();
		req.id = UserData.getInstance().getPlayerInfoId();
		req.token = UserData.getInstance().getPlayerInfoToken();
		req.magicId = currentElfBallId;
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.CapturePlantReq_Code, req, onNetworkResponse, onNetworkFail);
	}
	
	void OnExitClicked(GameObject go)
	{
		LayerManager.removeLayer(gameObject);
		GameObject.Destroy(gameObject);
	}
	
	/// <summary>
	/// captureResult 1 is a catch, like ExplorePlantResp.eanbleCapture; the ball is spent either way.
	/// </summary>
	void onNetworkResponse(JRCom_Message recvData)
	{
		Waiting.HideWaiting();
		CapturePlantResp resp = (CapturePlantResp)recvData.message;
		if(resp.errorCode != 0)
		{
			Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.longLen);
			return;
		}
		elfBallManager.elfBallUsed(currentElfBallId);
		if(resp.captureResult == 1)
		{
			catchSuccessTip.initCatchSuccessTip(resp.playerPlantDetailInfo);
		}
		else
		{
			Toast.showToast(StringInfo.getString(StringInfo.STR_CATCH_FAILED_TOAST), ToastConfig.ToastShowLength.longLen);
		}
	}
	
	void onNetworkFail(JRCom_Message sendData)
	{
		Waiting.HideWaiting();
	}
}
