/*
 * Steps the player through login: platform login, server list, role creation, plant choice and
 * story, each shown as a prefab that is given this manager as its SceneManager so it can call
 * back. Platform login is asynchronous, and while m_WaitingPlatformLogin is set, Update polls its
 * status every frame. enterGame asks the game server for the player's initial data and restarts
 * the periodic time tasks. On the reply it fills the task, instance, sprite house and warehouse
 * stores, marks each one clean, and loads the main menu scene.
 */
using UnityEngine;
using System.Collections.Generic;
using TaltaNex.Communion;

public class LoginSceneManager : MonoBehaviour 
{
	public InitGame UI_InitGame;
	private bool m_WaitingPlatformLogin;
	/// <summary>
	/// Null until setChoosePlant runs; showChoosePlant passes it straight to UIChoosePlant, which
	/// reads its first entry.
	/// </summary>
	private List<ChoosePlantInfo> m_PlantInfoList;
	public GameObject leaf;
	void Awake()
	{
		// Done in Awake so the platform is initialised before any button handler can reach
		// platformLogin.
		PlatformFunction.getInstance().Init();
		m_WaitingPlatformLogin = false;
	}
	
	
	public void showInitGame()
	{
		UI_InitGame.gameObject.SetActiveRecursively(true);
		UI_InitGame.showLoginBtn();
	}
	
	public void showPlatformLogin()
	{
		PlatformFunction.getInstance().platformLogin();
		Waiting.ShowWaiting();
		// Raised after the login call; Update then keeps polling until the status is 1, 2 or 3.
		m_WaitingPlatformLogin = true;
	}
	
	public void showServerList()
	{
		// Hides the opening screen before the server list prefab is created over it.
		UI_InitGame.gameObject.SetActiveRecursively(false);
		GameObject mChooseServerPrefab = CommonFunc.CreateGameObjectByPath("Prefab/LoginScene/ChooseServer", null, new Vector3(0,10,0));
		UIChooseServer mChooseServerScript = mChooseServerPrefab.GetComponent<UIChooseServer>();
		mChooseServerScript.SceneManager = this;
	}
	
	public void setChoosePlant(List<ChoosePlantInfo> plantInfoList)
	{
		m_PlantInfoList = plantInfoList;
	}
	
	public void showChooseRole()
	{
		GameObject mChooseRolePrefab = CommonFunc.CreateGameObjectByPath("Prefab/LoginScene/ChooseRole", null, new Vector3(0,10,0));
		mChooseRolePrefab.GetComponent<UINewRole>().SceneManager = this;
	}

	public void showChoosePlant()
	{
		leaf.SetActiveRecursively(true);
		GameObject mChoosePlantPrefab = CommonFunc.CreateGameObjectByPath("Prefab/LoginScene/ChoosePlant", null, new Vector3(0,20,0));
		mChoosePlantPrefab.GetComponent<UIChoosePlant>().SceneManager = this	;
		mChoosePlantPrefab.GetComponent<UIChoosePlant>().showChoosePlant(m_PlantInfoList);
	}
	
	public void showStory()
	{
		leaf.SetActiveRecursively(false);
		GameObject mStoryPrefab = CommonFunc.CreateGameObjectByPath("Prefab/LoginScene/Story", null, new Vector3(0,0,0));
		mStoryPrefab.GetComponent<StoryMainUI>().SceneManager = this;
	}
	
	public void enterGame()
	{
		NoticeData.getInstance().init();

		GetPlayerGameInitialInfoReq _data = new GetPlayerGameInitialInfoReq();
		_data.id = UserData.getInstance().getPlayerInfoId();
		_data.token = UserData.getInstance().getPlayerInfoToken();
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetPlayerGameInitialInfoReq_Code,_data, onNetworkResponse,onNetworkFail);
		// Existing tasks are cleared first, then the three refresh tasks are added, each with its
		// interval in seconds from the app config.
		TimeTaskManager.getInstance().clearAllTask();
		TimeTaskManager.getInstance().addTask<PhysicalTimeTask>(AppConfigData.getInstance().getAutoRefreshPhysicalSecond());
		TimeTaskManager.getInstance().addTask<MailAndNoticeTimeTask>(AppConfigData.getInstance().getAutoRefreshMailSecond());
		TimeTaskManager.getInstance().addTask<ScrollMsgTimeTask>(AppConfigData.getInstance().getAutoRefreshScrollMsgSecSecond());
		
		// The indicator stays up until the reply loads the next scene or onNetworkFail hides it.
		Waiting.ShowWaiting();
	}
	
	private void onNetworkResponse(JRCom_Message recvData)
	{
		// The cast is unchecked, since this handler is registered only for the initial info
		// request sent in enterGame.
		GetPlayerGameInitialInfoResp playerGameInitialInfoResp = (GetPlayerGameInitialInfoResp)recvData.message;
		UserTaskData.getInstance().setTaskList(playerGameInitialInfoResp.taskInfo);
		UserTaskData.getInstance().setDataState(DataConfig.DATA_STATE.CLEAN);
		
		UserInstanceData.getInstance().setPlayerInstanceData(playerGameInitialInfoResp.instancesFinishMaxDepthInfoList);
		UserInstanceData.getInstance().setPlayerArray(playerGameInitialInfoResp.playerArrayInfoList);
		UserInstanceData.getInstance().setDataState(DataConfig.DATA_STATE.CLEAN);
		
		SpriteHouseData.getInstance().setPlayerSpriteHouse(playerGameInitialInfoResp.unlockPlantGridsNum, playerGameInitialInfoResp.plantInfoList);
		SpriteHouseData.getInstance().setDataState(DataConfig.DATA_STATE.CLEAN);
		
		WarehouseMagicData.getInstance().setPlayerMagicWarehouse(playerGameInitialInfoResp.unlockMagicGridsNum, playerGameInitialInfoResp.magicInfoList, playerGameInitialInfoResp.playerPackageInfoList);
		WarehouseMagicData.getInstance().setDataState(DataConfig.DATA_STATE.CLEAN);
		
		WarehouseMaterialData.getInstance().setPlayerMaterialWarehouse(playerGameInitialInfoResp.unlockMaterialGridsNum, playerGameInitialInfoResp.materialInfoList);
		WarehouseMaterialData.getInstance().setDataState(DataConfig.DATA_STATE.CLEAN);
		
		UserData.getInstance().setCanInitTalkSDK(true);
		UserData.getInstance().setTalkAppId(playerGameInitialInfoResp.thirdChatAppInfo.appId);
		
		// Loaded only after every store above has been set.
		CommonFunc.LoadNewLevel("MainMenuScene");
	}
	
	private void onNetworkFail(JRCom_Message sendData)
	{
		Waiting.HideWaiting();
	}
	
	void Update()
	{
		if(m_WaitingPlatformLogin)
		{
			int status = PlatformFunction.getInstance().getLoginStatus();
			// Status 1 hides the indicator and opens the server list; 2 and 3 only hide it and
			// stop polling; any other value keeps polling on the next frame.
			switch(status)
			{
			case 1:
				Waiting.HideWaiting();
				m_WaitingPlatformLogin = false;
				showServerList();
				break;
			case 2:
				Waiting.HideWaiting();
				m_WaitingPlatformLogin = false;
				break;
			case 3:
				Waiting.HideWaiting();
				m_WaitingPlatformLogin = false;
				break;
			default:
				break;
			}
		}
		
	}
}
