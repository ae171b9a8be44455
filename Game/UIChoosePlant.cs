/*
 * Lists the plant choices passed in by LoginSceneManager, shows the details of the selected one,
 * and sends the collect request for that plant. ListManager calls ChangeShowPlantList by name when
 * an entry is picked, which moves m_selectIdx. On a successful reply it tells the scene manager to
 * enter the game and destroys its own object.
 */
using UnityEngine;
using System.Collections.Generic;
using TaltaNex.Communion;

public class UIChoosePlant : MonoBehaviour 
{
    public ManagePlantInfo m_ManagerPlantInfo;
	[SerializeField, HideInInspector]
	public LoginSceneManager SceneManager;
	
	private List<ChoosePlantInfo> m_plantList;
	public UILabel m_beginExploid;
	
	/// <summary>
	/// showChoosePlant sets this to 0 and shows plantList[0], so the list it receives must not be
	/// empty.
	/// </summary>
	private int m_selectIdx = -1;
	
	void Start()
	{
		m_beginExploid.text = StringInfo.getString(StringInfo.STR_BEGIN_EXPLOID);
	}
	
	public void showChoosePlant(List<ChoosePlantInfo> plantList)
	{
		m_plantList = plantList;	
		List<PlantNodeInfo> nodeList = new List<PlantNodeInfo>();
		for(int i=0; i<plantList.Count; i++)
		{
			PlantNodeInfo node = new PlantNodeInfo();
			node.iconId = plantList[i].plantIconId;
			// Every node gets quality 1; only the icon differs between entries.
			node.quality = 1;
			nodeList.Add(node);
		}
		ListManager.getInstance().ShowList(nodeList, this.gameObject, "ChangeShowPlantList");
		m_selectIdx = 0;
		m_ManagerPlantInfo.initPlantInfo_Choose(plantList[0]);
	}

    private void ChangeShowPlantList(int idx)
    {
        m_selectIdx = idx;    
		m_ManagerPlantInfo.initPlantInfo_Choose(m_plantList[idx]);
    }
	
	private void StartGame(GameObject item)
	{
		CollectPlantsReq data = new CollectPlantsReq();
		data.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		data.token = UserData.getInstance().getPlayerInfoToken();
		data.plantId = m_plantList[m_selectIdx].plantId;
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.CollectPlantsReq_Code, data, onNetworkResponse, onNetworkFail);
		Waiting.ShowWaiting();
	}
	
	private void onNetworkResponse(JRCom_Message recvData)
	{
		Waiting.HideWaiting();
		CollectPlantsResp resp = (CollectPlantsResp)recvData.message;
		// Only success leaves this screen; an error shows its message and keeps the choice open.
		if(resp.errorCode == 0)
		{
			//进入游戏主界面
			SceneManager.enterGame();
			GameObject.Destroy(gameObject);
		}
		else
		{
			Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.longLen);
		}
	}
	
	private void onNetworkFail(JRCom_Message sendData)
	{
		Waiting.HideWaiting();
	}
}
