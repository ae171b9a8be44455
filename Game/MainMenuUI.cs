/*
 * Drives the main menu's 2D overlay. Start registers the layer, fills the player panel and
 * subscribes RedrawMailUnReadFlag to the mail-received event on the game-logic object; OnDestroy
 * removes both again. Click handlers open prefabs or load scenes, and several hand themselves to
 * the opened layer as a back-reference. Chat and recharge replies arrive in onNetworkResponse and
 * onNetworkFail, each hiding the waiting spinner. refreshPlayerInfo runs every fixed step, so the
 * panel follows data changes.
 */
using UnityEngine;
using System.Collections.Generic;
using TaltaNex.Communion;


public class MainMenuUI : MonoBehaviour {

    public UICamera m_3dCamera;
    /// <summary>
    /// Local position of the 3D camera as it was in Start; Change3DCameraToOldPosition restores it
    /// while a guide is active.
    /// </summary>
    private Vector3 m_3dCameraOriginalPos;

    public UITexture UI_PlayerIcon;
    public UILabel UI_PlayerLv;
    public UILabel UI_PlayerNick;
    public UILabel UI_PlayerDiamod;
    public UILabel UI_PlayerVIP;
    public UILabel UI_PlayerPhysicial;
    public UISlider UI_PlayerPhysicialSlider;
    public ElasticMenuWidget m_elasticMenuWidget;
    public UISprite UI_VIPSprite;
    public TweenScale taskIconTween;
    public UISprite taskFlagIcon;

    /// <summary>
    /// Polled in Update. While it is true, each frame reads the platform recharge status until it
    /// reports 1, 2 or 3. Start clears it.
    /// </summary>
    private bool m_WaitingPlatformRecharge;

    /// <summary>
    /// Cameras passed to the guide manager whenever a guide step is added.
    /// </summary>
    public List<Camera> m_cameraList;

    public UISprite m_mailUnreadFlag;

    public UISprite m_soundSwitch;

    private void Start () {

        SoundPlayer.getInstance().playBgMusicById(1002);
        updateSoundSwitch();
        // Registers this panel as a layer; OnDestroy removes it again.
        LayerManager.getInstance().addLayer(this.gameObject);
        // Loads the player's head icon into the texture by its icon id.
        ResourceLoader.getInstance().getPlayerIconById(UserData.getInstance().getPlayerInfo().headIcon,UI_PlayerIcon);
        refreshPlayerInfo();
        refreshTaskStateFlag();
        m_3dCameraOriginalPos = m_3dCamera.transform.localPosition;
        m_WaitingPlatformRecharge = false;

        // Add mail notify callback
        GameObject gameLogic = CommonFunc.CreateGameLogic();
        // The helper may be absent from the game-logic object, so the subscription is guarded.
        // Unity's bool test on a component also treats a destroyed one as false.
        AutoDataUpdateHelper networkMgr = gameLogic.GetComponent<AutoDataUpdateHelper>();
        if (networkMgr) {
            networkMgr.mailRecvNotify += RedrawMailUnReadFlag;
        }
        // Starts with the unread flag hidden. It is redrawn from stored counts only when a mail
        // notification fires or the mail layer closes.
        DrawMailUnreadFlag(false);
    }

    private void OnDestroy() {
        // Removes both the layer and the subscription. Without the unsubscribe, the helper's event
        // would keep holding and calling this destroyed component.
        LayerManager.removeLayer(this.gameObject);

        // remove reference
        GameObject gameLogic = CommonFunc.CreateGameLogic();
        AutoDataUpdateHelper networkMgr = gameLogic.GetComponent<AutoDataUpdateHelper>();
        if (networkMgr) {
            networkMgr.mailRecvNotify -= RedrawMailUnReadFlag;
        }
    }

    public void refreshPlayerInfo()
    {
        // Rebuilds every label from the current player info on each call. Because FixedUpdate
        // calls it, changes made elsewhere show up within one physics step.
        UI_PlayerLv.text = "LV." + UserData.getInstance().getPlayerInfo().level.ToString();
        UI_PlayerNick.text = UserData.getInstance().getPlayerInfo().nickname.ToString();
        UI_PlayerDiamod.text = UserData.getInstance().getPlayerInfo().diamond.ToString();
        UI_PlayerVIP.text = "VIP" + UserData.getInstance().getPlayerInfo().vipLevel.ToString();
        UI_PlayerPhysicial.text = UserData.getInstance().getPlayerInfo().physical.ToString()
                                + "/" + UserData.getInstance().getPlayerInfo().maxphysical.ToString();

        // The fill fraction is physical over max physical as floats; 30 of 120 gives 0.25.
        UI_PlayerPhysicialSlider.sliderValue = (float)UserData.getInstance().getPlayerInfo().physical 
                                             / (float)UserData.getInstance().getPlayerInfo().maxphysical;

        // The VIP icon is greyed whenever the enable flag differs from the enabled constant.
        if (UserData.getInstance().getPlayerInfo().vipEnable != DataConfig.PLAYER_VIP_ENABLE) {
            UI_VIPSprite.color = Color.gray;
        } else {
            UI_VIPSprite.color = Color.white;
        }
    }

    public void refreshTaskStateFlag() {
        // The task icon and its scale tween are shown and run together, only while the task data
        // reports that the flag is needed.
        if (UserTaskData.getInstance().checkNeedFlag()) {
            taskFlagIcon.gameObject.SetActiveRecursively(true);
            taskIconTween.enabled = true;
        } else {
            taskFlagIcon.gameObject.SetActiveRecursively(false);
            taskIconTween.enabled = false;
        }
    }

	private void OnPlayerIconClicked(GameObject obj){
        CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/PlayerInfo/PlayerInfo",
                                           null, new Vector3(0, 0, -2));
	}

    private void OnVIPClicked (GameObject obj) {
        GameObject go = CommonFunc.CreateGameObjectByPath ("Prefab/MainMenuScene/VIP/UIVIPLayer",
                                                            null, new Vector3 (0,0,-2));
        VIPLayer viplayer = go.GetComponent <VIPLayer> ();
        // Back-reference so the VIP layer can reach this panel; the physical, quest and team
        // layers get the same.
        viplayer.mainMenuUIManager = this;        
    }

	private void OnChargeClicked(GameObject obj){
        // Parented to this panel's parent at the origin, unlike the layers opened here with a null
        // parent at z -2.
        CommonFunc.CreateGameObjectByPath("Prefab/ChargeScene/ChargeScene",
                                           this.transform.parent, Vector3.zero);
	}

	private void OnActiveClicked(GameObject obj){
        CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/Activity/Activity",
            null, new Vector3(0, 0, -2));
	}


    private void OnNoticeClicked (GameObject obj) {
        CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/NoticeLayer/UINoticeLayer",
                                           null, new Vector3(0,0,-2));
    }
    
    private void OnPhysicalClicked (GameObject obj) {
        GameObject go = CommonFunc.CreateGameObjectByPath ("Prefab/MainMenuScene/Complement/HealthComplement",
                                                            null, new Vector3 (0,0,-2));
        HealthComplement healthComplement = go.GetComponent <HealthComplement> ();
        healthComplement.mainMenuUIManager = this;
    }

    // 显示声音图标
    private void OnSoundClicked (GameObject obj) {
        // set UI
        SoundPlayer.getInstance().switchSoundEnable();
        // Redraws after toggling, so the icon matches the new background-music state.
        updateSoundSwitch();
    }

    // 更新声音图标
    private void updateSoundSwitch() {
        // The icon follows only the background-music flag: the _1 sprite when on, _2 otherwise.
        bool isBgOn = SoundPlayer.getInstance().getBgMusicEnable();

        string btnSpriteName = "Mainmenu_Button_13_2";
        if (isBgOn) {
            btnSpriteName = "Mainmenu_Button_13_1";
        }
        m_soundSwitch.GetComponent<UISprite>().spriteName = btnSpriteName;
    }

	//跳转界面显示
    private void OnQuestClicked (GameObject obj) {
        GameObject go = CommonFunc.CreateGameObjectByPath ("Prefab/MainMenuScene/TaskLayer/QuestTask", this.transform.parent, Vector3.zero);
        QuestTask questTask = go.GetComponent <QuestTask> ();
        questTask.mainMenuUIManager = this;
    }

    private void OnTalkClicked (GameObject obj) {

        // The spinner shown here is hidden by the chat-info reply or by its failure callback.
        Waiting.ShowWaiting();
        GetPlayerChatInfoReq request = new GetPlayerChatInfoReq();
        request.id = UserData.getInstance().getPlayerInfoId();
        request.token = UserData.getInstance().getPlayerInfoToken();
        // Both callbacks are shared with the recharge flow and pick their case by message code.
        NetworkManager.getInstance().sendRequest(
            (short)SOCKET_COMMON_CONFIG.SOCKET_TAG_PLAYER,
            (int)PlayerProtocol.ID.ID_GETPLAYERCHATINFOREQ,
            request,
            onNetworkResponse,
            onNetworkFail);

    }

    private void OnFriendClicked(GameObject obj)
    {
        CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/FriendsLayer/UIFriendsLayer",
                                           null, new Vector3(0, 0, 0));
    }

    private void OnMailClicked(GameObject obj) {
        // The mail layer gets this panel as a back-reference; its Close calls MailClose, which
        // recomputes the unread flag.
        GameObject mailLayer = CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/MailLayer/MailLayer", null, new Vector3(100,0,-1));
        UIMailLayer mailLayerScript = mailLayer.GetComponent<UIMailLayer>();
        mailLayerScript.m_MainMenuUI = this;
    }

    private void DrawMailUnreadFlag(bool show) {
        if (show) {
            m_mailUnreadFlag.gameObject.SetActiveRecursively(true);
        } else if (m_mailUnreadFlag != null) {
            m_mailUnreadFlag.gameObject.SetActiveRecursively (false);
        }
    }

    /// <summary>
    /// Reads the stored unread count for the current player; any non-zero count shows the flag.
    /// </summary>
    private void RedrawMailUnReadFlag () {
        int playerId = (UserData.getInstance().getPlayerInfoId ());
        if (PersistenceUserData.getInstance().getUnreadMailCount(playerId) != 0) {
            DrawMailUnreadFlag(true);
        } else {
            DrawMailUnreadFlag(false);
        }
    }

    // called by UIMailLayer
    public void MailClose() {
        RedrawMailUnReadFlag();
    }

	//团队模块显示点击事件
	private void OnTeamClicked(GameObject obj)
    {
        GameObject go = CommonFunc.CreateGameObjectByPath ("Prefab/Common/TeamLayer/Team", null, new Vector3 (0,0,-2));
        Team team = go.GetComponent <Team> ();
        team.mainMenuUIManager = this;
    }

	//培育之间选择
    private void OnSpriteClicked (GameObject obj) {
		CommonFunc.LoadNewLevel ("PlantScene");
    }

    private void OnWarhouseClicked(GameObject obj)
    {
        CommonFunc.CreateGameObjectByPath("Prefab/WarehouseLayer/WarehouseLayer",
                                          null,
                                          new Vector3(0, 0, 0));
    }

	//帮助界面提示
    private void OnHelpClicked (GameObject obj) {
        // Only shows a toast with a stored message instead of opening a layer.
        Toast.showToast (StringInfo.getString (StringInfo.STR_BUILDING), ToastConfig.ToastShowLength.longLen);
    }

	//开始游戏使用操作介绍，一步步指向功能模块菜单。
    public void ShowGuideStep () {
        // Adds the next guide step using this panel's camera list.
        GuideManager.getInstance().AddStep(m_cameraList);
    }

    // 关掉引导页的前动作
	public void Change3DCameraToOldPosition() {
        // The camera reset and the menu expansion happen only while a guide runs; the guide step
        // is added in either case.
        if (GuideManager.getInstance().IsGuidingState()) {
            m_3dCamera.transform.localPosition = m_3dCameraOriginalPos;
            m_elasticMenuWidget.Expand ();
        }
         GuideManager.getInstance().AddStep(m_cameraList);
    }

    /// <summary>
    /// Handles replies by message code; codes not listed are ignored.
    /// </summary>
    private void onNetworkResponse(JRCom_Message recvData)
    {
        switch (recvData.head.code)
        {
        case (int)RechargeProtocol.ID.ID_GETRECHARGEORDERIDRESP: {

                GetRechargeOrderIdResp response = (GetRechargeOrderIdResp)recvData.message;
                // A successful order-id reply becomes a pay request to the platform socket,
                // carrying the order id and the server signature, with product and price fields
                // sent as zero or empty. The spinner stays up until the pay reply or its failure.
                if (response.errorCode == (short)ERROR_CODE.COMMON_RECHARGE_RESP_SUCCESS) {
                    PayInfo rechargeRequest = new PayInfo();
                    rechargeRequest.appUserId = UserData.getInstance().getPlayerInfoId().ToString();
                    rechargeRequest.thirdUserId = UserData.getInstance().getThirdPartUserId();
                    rechargeRequest.thirdUserToken = UserData.getInstance().getThirdPartUserToken();
                    rechargeRequest.appOrderId = response.orderId;
                    rechargeRequest.appId = PlatformData.getInstance().getTerminalInfo().appId;
                    rechargeRequest.appVersion = (short)(PlatformData.getInstance().getVersionCode());
                    rechargeRequest.appVersionDetail = PlatformData.getInstance().getVersionName();
                    rechargeRequest.channelId = PlatformData.getInstance().getTerminalInfo().channelId;
                    rechargeRequest.productId = 0;
                    rechargeRequest.productName = string.Empty;
                    rechargeRequest.unitPrice = 0;
                    rechargeRequest.totalPrice = 0;
                    rechargeRequest.productQuantity = 0;
                    rechargeRequest.moneyType = (short)(PlatformData.getInstance().getMoneyType());
                    rechargeRequest.payType = (byte)(PlatformData.getInstance().getPayType());
                    rechargeRequest.Sign = response.sign;
                    rechargeRequest.payDesc = string.Empty;
                    rechargeRequest.zoneId = (short)(UserData.getInstance().getCurrectZoneId());

                    PayReq payReq = new PayReq();
                    payReq.payInfo = rechargeRequest;

                    // The pay reply comes back into this same method under the pay response code.
                    NetworkManager.getInstance().sendRequest(
                                    (short)SOCKET_COMMON_CONFIG.SOCKET_TAG_PLATFORM,
                                    (int)PayProtocol.ID.ID_PAYREQ,
                                    payReq,
                                    onNetworkResponse,
                                    onNetworkFail);
                }
                else {
                    // show error string
                    Waiting.HideWaiting();
                    Toast.showToast (response.errorMessage, ToastConfig.ToastShowLength.minddleLen);
                }
            }
            break;

        case (int)PayProtocol.ID.ID_PAYRESP: {
                PayResp response = (PayResp)recvData.message;
                // Only a failed pay reply hides the spinner here; a successful one leaves it
                // showing.
                if (response.errorCode != (short)ERROR_CODE.COMMON_PAY_RESP_SUCCESS) {
                    // show error string
                    Waiting.HideWaiting();
                    Toast.showToast (response.errorMessage, ToastConfig.ToastShowLength.minddleLen);
                }
            }
            break;

        case (int)PlayerProtocol.ID.ID_GETPLAYERCHATINFORESP: {
                // Hidden before the error check, so both outcomes clear the spinner.
                Waiting.HideWaiting();

                GetPlayerChatInfoResp response = (GetPlayerChatInfoResp)recvData.message;
                if (response.errorCode == (short)ERROR_CODE.COMMON_RESP_SUCCESS) {
                    // Opens the platform chat room with the player's id and token, the returned
                    // channel group and signature, and the chat-room server address and port
                    // looked up by socket tag.
                    PlatformFunction.getInstance().platformChatRoom(UserData.getInstance().getPlayerInfoId(),
                        UserData.getInstance().getPlayerInfoToken(), response.channelGroupId,
                        response.signature, response.reservedParameterList, NetworkManager.getInstance().getServerAddressByTag((short)SOCKET_COMMON_CONFIG.SOCKET_TAG_CHATROOM),
                            NetworkManager.getInstance().getServerPortByTag((short)SOCKET_COMMON_CONFIG.SOCKET_TAG_CHATROOM));
                } else {                
                    Toast.showToast(response.errorMessage, ToastConfig.ToastShowLength.minddleLen);
                }
            }
            break;

        }
        
    }

    private void onNetworkFail(JRCom_Message recvData)
    {
        // Failures are keyed by the request code rather than the response code; each listed
        // request only hides the spinner.
        switch (recvData.head.code)
        {
        case (int)RechargeProtocol.ID.ID_GETRECHARGEORDERIDREQ: {
                    
                    Waiting.HideWaiting();                   
                }
            break;

        case (int)PayProtocol.ID.ID_PAYREQ: {
                
                Waiting.HideWaiting();
                            
            }
            break;

        case (int)PlayerProtocol.ID.ID_GETPLAYERCHATINFOREQ: {
                
                Waiting.HideWaiting();
                            
            }
            break;
        }
    }

    private void Update () {
        if (m_WaitingPlatformRecharge) {
            // Statuses 1, 2 and 3 mean success, cancel and failure, as the case comments say; any
            // other value keeps polling on the next frame.
            int status = PlatformFunction.getInstance().getRechargeStatus();
            switch (status) {
            case 1: {       // success
                    Waiting.HideWaiting();
                    // Each final status clears the flag, so polling stops and the spinner is
                    // hidden once.
                    m_WaitingPlatformRecharge = false;

                    Toast.showToast(
                            StringInfo.getString(StringInfo.STR_CHARGE_REQ_SUC),
                            ToastConfig.ToastShowLength.longLen
                            );

                    break;
                }
            case 2: {       // cancel
                    Waiting.HideWaiting();
                    m_WaitingPlatformRecharge = false;

                    break;
                }

            case 3: {       // failed
                    Waiting.HideWaiting();
                    m_WaitingPlatformRecharge = false;

                    Toast.showToast(
                            StringInfo.getString(StringInfo.STR_CHARGE_FAILED),
                            ToastConfig.ToastShowLength.longLen
                            );

                    break;
                }
            }
        }
    }

    private void FixedUpdate() {
        refreshPlayerInfo();
    }
}
