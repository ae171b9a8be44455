/*
 * Drives the server selection screen. Start connects to the lobby and requests the zone list, and
 * the reply builds one button per zone. It then picks the zone remembered for this third-party
 * user, or else the first zone. Choosing a zone registers and connects that zone's game, PvP, pay
 * and chat servers. The screen then exchanges the platform credentials for an app token and logs
 * in, all through one response handler that switches on the message code. The login reply sets
 * m_needCreateRole and m_needChoosePlant, which decide the next screen when the game starts.
 */
using UnityEngine;
using System.Collections.Generic;
using TaltaNex.Communion;

public class UIChooseServer : MonoBehaviour
{

    public UILabel m_continueGame;
    public UILabel m_currentServerSelect;
    public UILabel m_server_list;
    public UILabel m_newTourTip;
    public UILabel m_newTour;
    public UIRecentServer UI_SelectServer;
    public UIGrid UI_ServerListParent;
    public MenuGroup UI_ServerListMenuGroup;
    public UILoginUserInfoWidget UI_UserInfo;
    public GameObject UI_NewTourButton;
    [HideInInspector]
    [SerializeField]
    public LoginSceneManager SceneManager = null;
    
    private List<ZoneServer> m_serverList = null;
    private ZoneServer m_CurrectServer = null;
    private bool m_needCreateRole = false;
    /// <summary>
    /// Static, so the plant choices from the last login reply outlive this screen, which destroys
    /// itself when the game starts.
    /// </summary>
    public static List<ChoosePlantInfo> m_choosePlantInfoList = null;
    private bool m_needChoosePlant = false;

    // Use this for initialization
    void Start()
    {
        // The user info, new-tour button and current-server widget stay hidden until a selection
        // or a login reply fills them; passing false puts the server widget in its unselected
        // state.
        UI_UserInfo.gameObject.SetActiveRecursively(false);
        UI_NewTourButton.SetActiveRecursively(false);
        UI_SelectServer.gameObject.SetActiveRecursively(false);
        UI_SelectServer.setServerInfo(-1, string.Empty, false, 1);
        m_needCreateRole = false;
        m_needChoosePlant = false;
        LayerManager.getInstance().addLayer(gameObject);

        requireServerList();

        m_continueGame.text = StringInfo.getString(StringInfo.STR_CONTINUE_GAME);
        m_currentServerSelect.text = StringInfo.getString(StringInfo.STR_CURRENT_SERVER_SELECT);
        m_server_list.text = StringInfo.getString(StringInfo.STR_SERVER_LIST);
        m_newTourTip.text = StringInfo.getString(StringInfo.STR_NEW_TOUR_TIP);
        m_newTour.text = StringInfo.getString(StringInfo.STR_NEW_TOUR);
    }

    void OnDestroy()
    {
        LayerManager.removeLayer(gameObject);
    }

    //连接服务器获取服务器列表
    private void requireServerList()
    {
        NetworkManager manager = NetworkManager.getInstance();
        // Dev builds use a separate lobby host and port, but both register under the same lobby
        // tag, so later requests do not depend on the build type.
        if (PlatformData.getInstance().isDevBuild())
        {
            manager.addServer(NetConfig.LOBBY_SERVER_TAG, NetConfig.LOBBY_SERVER_ID,
                    "connect-dev.example", 8011, true);
        }
        else
        {
            manager.addServer(NetConfig.LOBBY_SERVER_TAG, NetConfig.LOBBY_SERVER_ID,
                    "connect.example", 8010, true);
        }
        manager.connectServer(NetConfig.LOBBY_SERVER_TAG);

        GetZoneServerReq data = new GetZoneServerReq();
        // Game id 2 is also sent in the token exchange, game login and role creation requests.
        data.gameId = 2;

        data.terminalInfo = PlatformData.getInstance().getTerminalInfo();
        // The zone list request carries id 0 and an empty token; the app token is obtained only
        // later, by ExchangeAppToken.
        data.id = 0;
        data.token = string.Empty;

        NetworkManager.getInstance().sendRequest(NetConfig.LOBBY_SERVER_TAG, MessageCodeConfig.GetZoneServerReq_Code, data,
                       onNetworkResponse, onNetworkFail);
        // The waiting overlay is hidden again in onNetworkResponse or onNetworkFail for this
        // request.
        Waiting.ShowWaiting();
    }

    /// <summary>
    /// Called only after a successful zone list reply, so m_serverList is set by the time it runs.
    /// </summary>
    private void ShowServerList()
    {
        for (int i = 0; i < m_serverList.Count; i++)
        {
            // Each item is parented to the grid and wired through UIButtonMessage to
            // OnServerItemSelect. Its MenuGroupItem index is set to its position in m_serverList,
            // which OnServerItemSelect uses to find the zone.
            GameObject server = CommonFunc.CreateGameObjectByPath("Prefab/LoginScene/ServerListItem", UI_ServerListParent.transform, new Vector3(0, 0, -100));
            UIServerBtnWidget button = server.GetComponent<UIServerBtnWidget>();
            // The zone's iconId is passed as the button's status, so values 1 and 2 pick a status
            // sprite and any other value hides it.
            button.setServerInfo(m_serverList[i].zoneId, m_serverList[i].zoneName, m_serverList[i].iconId);
            server.GetComponent<UIButtonMessage>().target = gameObject;
            server.GetComponent<UIButtonMessage>().functionName = "OnServerItemSelect";
            MenuGroupItem item = server.GetComponent<MenuGroupItem>();
            item.m_menuGroup = UI_ServerListMenuGroup;
            item.m_index = i;
            UI_ServerListMenuGroup.m_MenuGroup.Add(server);
        }
        // Asks the grid to lay out the newly created items.
        UI_ServerListParent.repositionNow = true;

        // Looks up the last zone stored for this third-party user id. A match is selected in the
        // menu and logged into without storing it again.
        user_server info = PersistenceUserData.getInstance().getRecentServerByThirdPartId(UserData.getInstance().getThirdPartUserId());
        if (info != null)
        {
            for (int i = 0; i < m_serverList.Count; i++)
            {
                ZoneServer zoneserver = m_serverList[i];
                if (zoneserver.zoneId == info.zone_id)
                {
                    m_CurrectServer = zoneserver;
                    UI_ServerListMenuGroup.SetNewSelectItem(i);
                    loginGame();
                    return;
                }
            }
            // If the stored zone is no longer listed, or none is stored, the first zone is chosen
            // and stored. An empty list chooses nothing, so no login starts.
            if (m_serverList.Count > 0)
            {
                OnServerItemSelectByIdx(0);
            }
        }
        else
        {
            if (m_serverList.Count > 0)
            {
                OnServerItemSelectByIdx(0);
            }
        }
    }

    /// <summary>
    /// Stores the chosen zone as this user's recent server before logging in, so ShowServerList
    /// picks it on the next visit.
    /// </summary>
    private void OnServerItemSelectByIdx(int index)
    {
        m_CurrectServer = m_serverList[index];
        user_server newServer = new user_server();
        newServer.third_part_id = UserData.getInstance().getThirdPartUserId();
        newServer.zone_id = m_CurrectServer.zoneId;
        PersistenceUserData.getInstance().setRecentServerByThirdPartId(newServer);

        loginGame();
    }

    public void OnServerItemSelect(GameObject server)
    {
        int index = server.GetComponent<MenuGroupItem>().getIndex();
        OnServerItemSelectByIdx(index);
    }

    /// <summary>
    /// Shows the chosen zone and records its id in UserData. It then registers and connects one
    /// server per known module id: 20 under the game tag, 21 PvP, 10 pay and 11 chat. Other module
    /// ids are ignored.
    /// </summary>
    private void loginGame()
    {
        UI_SelectServer.gameObject.SetActiveRecursively(true);
        UI_SelectServer.setServerInfo(m_CurrectServer.zoneId, m_CurrectServer.zoneName, true, m_CurrectServer.iconId);
        UserData.getInstance().setCurrectZoneId(m_CurrectServer.zoneId);
        foreach (GameServer server in m_CurrectServer.gameServerList)
        {
            switch (server.moduleId)
            {
                case 20:
                    NetworkManager.getInstance().addServer(NetConfig.GAME_SERVER_TAG,
                        NetConfig.GAME_SERVER_ID, server.host, server.port, false);
                    NetworkManager.getInstance().connectServer(NetConfig.GAME_SERVER_TAG);
                    break;
                case 21:
                    NetworkManager.getInstance().addServer(NetConfig.PVP_SERVER_TAG,
                        NetConfig.PVP_SERVER_ID, server.host, server.port, false);
                    NetworkManager.getInstance().connectServer(NetConfig.PVP_SERVER_TAG);
                     break;
                case 10:
                    NetworkManager.getInstance().addServer(NetConfig.PAY_SERVER_TAG,
                        NetConfig.PAY_SERVER_ID, server.host, server.port, false);
                    NetworkManager.getInstance().connectServer(NetConfig.PAY_SERVER_TAG);
                     break;
                case 11:
                     NetworkManager.getInstance().addServer(NetConfig.CHAT_SERVER_TAG,
                         NetConfig.CHAT_SERVER_ID, server.host, server.port, false);
                     NetworkManager.getInstance().connectServer(NetConfig.CHAT_SERVER_TAG);
                     break;
                   default:
                    break;
            }
        }
        // ExchangeAppToken sends on the game server tag, so it runs after the registrations above.
        ExchangeAppToken();
    }

    private void ExchangeAppToken()
    {
        // The reply carries joyId and appToken, which onNetworkResponse stores before it sends
        // LoginGameReq.
        ExchangeAppTokenReq data = new ExchangeAppTokenReq();
        data.thirdUserId = UserData.getInstance().getThirdPartUserId();
        data.thirdSessionId = UserData.getInstance().getThirdPartUserToken();
        data.loginSource = (byte)UserData.getInstance().getThirdPartType();
        data.thirdSecurityKey = UserData.getInstance().getThirdPartUserSecurityKey();
        data.gameId = 2;
        data.terminalInfo = PlatformData.getInstance().getTerminalInfo();

        NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.ExchangeAppTokenReq_Code, data,
                      onNetworkResponse, onNetworkFail);
        Waiting.ShowWaiting();
    }

    /// <summary>
    /// A new account goes to role creation even when a plant choice is also pending; otherwise a
    /// pending plant choice comes next, and failing both the game is entered. The plant list is
    /// handed to the scene manager first in every case, and the screen destroys itself afterwards.
    /// </summary>
    private void onStartGameClick()
    {
        SceneManager.setChoosePlant(m_choosePlantInfoList);
        if (m_needCreateRole)
        {
            SceneManager.showChooseRole();
        }
        else if(m_needChoosePlant)
        {
            SceneManager.showChoosePlant();
        }
        else
        {
            SceneManager.enterGame();
        }
        Destroy(this.gameObject);
    }


    /// <summary>
    /// Returns to the initial screen, logs out of the platform and removes this screen.
    /// </summary>
    private void onCloseClicked(GameObject item)
    {
        SceneManager.showInitGame();
        PlatformFunction.getInstance().platformLogout();
        Destroy(gameObject);
    }

    /// <summary>
    /// One handler serves all three replies this screen requests, dispatched on the header code.
    /// The chain runs zone list, then token exchange, then game login.
    /// </summary>
    private void onNetworkResponse(JRCom_Message recvData)
    {
        switch (recvData.head.code)
        {
            case MessageCodeConfig.GetZoneServerResp_Code:
                {
                    GetZoneServerResp resp = (GetZoneServerResp)recvData.message;
                    if (resp.errorCode == 0)
                    {
                        m_serverList = resp.zoneServerList;
                        ShowServerList();
                    }
                    else
                    {
                        // On error only a toast is shown; m_serverList stays unset and no buttons
                        // are built.
                        Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.longLen);
                    }
                    Waiting.HideWaiting();
                }
                break;         
            case MessageCodeConfig.ExchangeAppTokenResp_Code:
                {
                    Waiting.HideWaiting();
                    ExchangeAppTokenResp resp = (ExchangeAppTokenResp)recvData.message;
                    // Stores the returned id and app token, then sends the game login for the zone
                    // chosen in loginGame, showing the waiting overlay again for it.
                    UserData.getInstance().setJoyUserData(resp.joyId, resp.appToken);
                    LoginGameReq data = new LoginGameReq();
                    data.id = UserData.getInstance().getJoyId();
                    data.token = UserData.getInstance().getPlayerInfoToken();
                    data.gameId = 2;
                    data.zoneId = m_CurrectServer.zoneId;

                    NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.LoginGameReq_Code, data,
                         onNetworkResponse, onNetworkFail);
                    Waiting.ShowWaiting();
                }
                break;
            case MessageCodeConfig.LoginGameResp_Code:
                {
                    Waiting.HideWaiting();
                    LoginGameResp resp = (LoginGameResp)recvData.message;
                    if (resp.errorCode == 0)
                    {
                        UserData.getInstance().setPlayerInfo(resp.playerInfo);
						GuideManager.getInstance().SetGuideId(resp.guide_id);
						GuideManager.getInstance().SetLastGuideId(resp.has_finish_guide_id);
                        // A needCreateRole of 0 means a role exists, so its summary is shown and
                        // the new-tour button hidden. Any other value shows the button instead and
                        // marks role creation as pending.
                        if (resp.needCreateRole == 0)
                        {
                            UI_NewTourButton.SetActiveRecursively(false);
                            UI_UserInfo.gameObject.SetActiveRecursively(true);
                            UI_UserInfo.showUserInfo(resp.playerInfo);
                            m_needCreateRole = false;
                        }
                        else
                        {
                            UI_NewTourButton.SetActiveRecursively(true);
                            UI_UserInfo.gameObject.SetActiveRecursively(false);
                            m_needCreateRole = true;
                        }
                        // Any non-zero value means a plant must be chosen before entering the
                        // game.
                        if(resp.needChoosePlant == 0)
                        {
                            m_needChoosePlant = false;
                        }
                        else
                        {
                            m_needChoosePlant = true;
                        }
                        m_choosePlantInfoList = resp.choosePlantInfoList;
                        // Hands the three refresh intervals from the login reply to AppConfigData.
                        AppConfigData.getInstance().setAutoRefreshTime(resp.refreshIMSIntervalSecond, resp.refreshScrollMsgIntervalSecond, resp.refreshPhysicalIntervalSecond);
                    }
                    else
                    {
                        Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.longLen);
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only a failed token exchange is resent, each time it fails; zone list and login failures
    /// just hide the overlay.
    /// </summary>
    private void onNetworkFail(JRCom_Message sendData)
    {
        switch (sendData.head.code)
        {
            case MessageCodeConfig.ExchangeAppTokenReq_Code:
                {
                    Waiting.HideWaiting();
                    ExchangeAppToken();
                }
                break;
            case MessageCodeConfig.LoginGameReq_Code:
                Waiting.HideWaiting();
                break;
            case MessageCodeConfig.GetZoneServerReq_Code:
                Waiting.HideWaiting();
                break;
        }

    }
}
