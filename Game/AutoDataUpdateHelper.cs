/*
 * Refreshes cached game data in the background. addAutoUpdateEvent or addBgUpdateEvent takes an
 * update tag. For fetch tags it marks the matching data holder DIRTY and sends a request carrying
 * the player's id and token; for task and warehouse tags it updates the task list or shows a tip
 * instead. Replies arrive at onNetworkResponse, which stores the payload and marks the holder
 * CLEAN, or REFRESH_FAILED on a non-zero errorCode. onNetworkFail handles requests that could not
 * be sent, either flagging the holder or returning to the login scene. The component is reached
 * through a static instance set in Awake and cleared in OnDestroy.
 */
using UnityEngine;

public class AutoDataUpdateHelper: MonoBehaviour
{
    /// <summary>
    /// Signature of the callback raised after a successful mail list reply has been stored.
    /// </summary>
    public delegate void MailRecvNotify();

    /// <summary>
    /// Set by Awake and cleared by OnDestroy, so it follows the lifetime of the component on its
    /// scene object.
    /// </summary>
    private static AutoDataUpdateHelper m_Instance = null;
    public event MailRecvNotify mailRecvNotify;

    void Awake()
    {
        m_Instance = this;
    }

    /// <summary>
    /// When no component has woken yet, CommonFunc.CreateGameLogic builds the game-logic object and
    /// the helper is read from it with GetComponent, which yields null if that object has no such
    /// component.
    /// </summary>
    public static AutoDataUpdateHelper getInstance()
    {
        if(m_Instance == null)
        {
            GameObject go = CommonFunc.CreateGameLogic();
            m_Instance = go.GetComponent<AutoDataUpdateHelper>();
        }
        
        return m_Instance;
    }

    void OnDestroy()
    {
        m_Instance = null;
    }

    /// <summary>
    /// A responseCode of 1 skips the update entirely. Any other code, including the 0 passed by
    /// NoticeData.init and by the mail reply handler below, forwards updateTag to addBgUpdateEvent.
    /// </summary>
    public void addAutoUpdateEvent(int responseCode, int updateTag)
    {
        if (responseCode == 1)
            return;

        this.addBgUpdateEvent(updateTag);
    }

    /// <summary>
    /// Tags without a case fall to default and do nothing. Each warehouse, player-info and plant
    /// case marks its holder DIRTY before sending, so readers see that state until the reply sets
    /// CLEAN or REFRESH_FAILED. All requests share onNetworkResponse and onNetworkFail, which tell
    /// replies apart by message code.
    /// </summary>
    public void addBgUpdateEvent(int updateTag)
    {
        switch (updateTag)
        {
            case DataConfig.BGUPDATE_MAGIC:
                WarehouseMagicData.getInstance().setDataState(DataConfig.DATA_STATE.DIRTY);
                GetRepositoryMagicReq repositoryMagicReq = new GetRepositoryMagicReq();
                repositoryMagicReq.id = UserData.getInstance().getPlayerInfoId();
                repositoryMagicReq.token = UserData.getInstance().getPlayerInfoToken();
                NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetRepositoryMagicReq_Code,
                                                         repositoryMagicReq,
                                                         new NetworkManager.ResponseDelegate(this.onNetworkResponse),
                                                         new NetworkManager.SendFailDelegate(this.onNetworkFail));
                break;
            case DataConfig.BGUPDATE_MATERIAL:
                WarehouseMaterialData.getInstance().setDataState(DataConfig.DATA_STATE.DIRTY);
                GetRepositoryMaterialReq repositoryMaterialReq = new GetRepositoryMaterialReq();
                repositoryMaterialReq.id = UserData.getInstance().getPlayerInfoId();
                repositoryMaterialReq.token = UserData.getInstance().getPlayerInfoToken();
                NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetRepositoryMaterialReq_Code,
                                                         repositoryMaterialReq,
                                                         new NetworkManager.ResponseDelegate(this.onNetworkResponse),
                                                         new NetworkManager.SendFailDelegate(this.onNetworkFail));
                break;
            case DataConfig.BGUPDATE_PLAYER_INFO:
                UserData.getInstance().setDataState(DataConfig.DATA_STATE.DIRTY);
                GetPlayerInfoReq playerInfoReq = new GetPlayerInfoReq();
                playerInfoReq.id = UserData.getInstance().getPlayerInfoId();
                playerInfoReq.token = UserData.getInstance().getPlayerInfoToken();
                NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetPlayerInfoReq_Code,
                                                         playerInfoReq,
                                                         new NetworkManager.ResponseDelegate(this.onNetworkResponse),
                                                         new NetworkManager.SendFailDelegate(this.onNetworkFail));
                break;
            case DataConfig.BGUPDATE_PLANT:
                SpriteHouseData.getInstance().setDataState(DataConfig.DATA_STATE.DIRTY);
                GetElvesHouseListReq plantListReq = new GetElvesHouseListReq();
                plantListReq.id = UserData.getInstance().getPlayerInfoId();
                plantListReq.token = UserData.getInstance().getPlayerInfoToken();
                NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetElvesHouseListReq_Code,
                                                         plantListReq,
                                                         new NetworkManager.ResponseDelegate(this.onNetworkResponse),
                                                         new NetworkManager.SendFailDelegate(this.onNetworkFail));
               break;
            // Unlike the cases above, the mail and announcement cases do not mark a holder DIRTY
            // before sending. Both set slient to true, and the mail request also sends type 0.
            case DataConfig.BGUPDATE_MAIL:
                GetMailListReq mailReq = new GetMailListReq();
                mailReq.id = UserData.getInstance().getPlayerInfoId();
                mailReq.token = UserData.getInstance().getPlayerInfoToken();
                mailReq.slient = true;
                mailReq.type = 0;
                NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetMailListReq_Code,
                                                         mailReq,
                                                         new NetworkManager.ResponseDelegate(this.onNetworkResponse),
                                                         new NetworkManager.SendFailDelegate(this.onNetworkFail));
               break;
            case DataConfig.BGUPDATE_ANNOUNCEMENT:
                GetAnnouncementReq announceReq = new GetAnnouncementReq();
                announceReq.id = UserData.getInstance().getPlayerInfo().playerInfoId;
                announceReq.token = UserData.getInstance().getPlayerInfoToken();
                announceReq.slient = true;
                NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetAnnouncementReq_Code,
                                                         announceReq,
                                                         new NetworkManager.ResponseDelegate(this.onNetworkResponse),
                                                         new NetworkManager.SendFailDelegate(this.onNetworkFail));
                break;
            case DataConfig.BGUPDATE_TASK_COMPLETE:
                // Because && binds tighter than ||, the condition reads (InstanceScene and no
                // CatchPlant object) or MatchScene. So in MatchScene the tip is always deferred
                // through setCompleteToast, in InstanceScene it is deferred only while no
                // CatchPlant exists, and in any other scene TaskCompleteTip shows at once.
                if ((Application.loadedLevelName == "InstanceScene") && (!FindObjectOfType(typeof(CatchPlant))) || (Application.loadedLevelName == "MatchScene"))
                {
                    UserTaskData.getInstance().setCompleteToast(); //用于显示提示在副本界面不弹出提示，在主界面弹出提示
                }
                else
                {
                    TaskCompleteTip.showTip();
                }
                
                // The task list is updated on both branches, after the tip has been shown or
                // deferred.
                UserTaskData.getInstance().updateTaskList(DataConfig.BGUPDATE_TASK_COMPLETE);
                break;
            case DataConfig.BGUPDATE_TASK_NEW:
                UserTaskData.getInstance().updateTaskList(DataConfig.BGUPDATE_TASK_NEW);
                break;
            // This tag shows a warehouse-full toast only; no data is fetched or marked.
            case DataConfig.BGUPDATE_WAREHOUSE_TEMP:
                Toast.showToast(StringInfo.getString(StringInfo.STR_WAREHOUSE_FULL), ToastConfig.ToastShowLength.minddleLen);
                break;
            default:
                break;
        }
        
    }

    /// <summary>
    /// Dispatches on the reply code in the message head; codes without a case are ignored. On a
    /// non-zero errorCode the stored data is left as it was and only the holder state changes to
    /// REFRESH_FAILED.
    /// </summary>
    private void onNetworkResponse(TaltaNex.Communion.JRCom_Message recvData)
    {
        switch (recvData.head.code)
        {
            case MessageCodeConfig.GetRepositoryMagicResp_Code:
                // The cast relies on the message object matching its reply code; a mismatched type
                // would throw InvalidCastException.
                GetRepositoryMagicResp repositoryMagicResp = (GetRepositoryMagicResp)recvData.message;

                if(repositoryMagicResp.errorCode == 0)
                {
                    WarehouseMagicData.getInstance().setPlayerMagicWarehouse(repositoryMagicResp.unlockGridsNum, 
                                                                               repositoryMagicResp.magicInfoList, 
																               repositoryMagicResp.playerPackageInfoList);
                    WarehouseMagicData.getInstance().setDataState(DataConfig.DATA_STATE.CLEAN);
                }
                else
                {
                    WarehouseMagicData.getInstance().setDataState(DataConfig.DATA_STATE.REFRESH_FAILED);
                }
                break;
            case MessageCodeConfig.GetRepositoryMaterialResp_Code:
                GetRepositoryMaterialResp repositoryMaterialResp = (GetRepositoryMaterialResp)recvData.message;

                if (repositoryMaterialResp.errorCode == 0)
                {
                    WarehouseMaterialData.getInstance().setPlayerMaterialWarehouse(repositoryMaterialResp.unlockGridsNum,
                                                                               repositoryMaterialResp.materialInfoList);
                    WarehouseMaterialData.getInstance().setDataState(DataConfig.DATA_STATE.CLEAN);
                }
                else
                {
                    WarehouseMaterialData.getInstance().setDataState(DataConfig.DATA_STATE.REFRESH_FAILED);
                }
                break;
            case MessageCodeConfig.GetPlayerInfoResp_Code:
                GetPlayerInfoResp playerInfoResp = (GetPlayerInfoResp)recvData.message;

                if(playerInfoResp.errorCode == 0)
                {
                    UserData.getInstance().setPlayerInfo(playerInfoResp.playerInfo);
                    UserData.getInstance().setDataState(DataConfig.DATA_STATE.CLEAN);
                }
                else
                {
                    UserData.getInstance().setDataState(DataConfig.DATA_STATE.REFRESH_FAILED);
                }
                break;
            case MessageCodeConfig.GetElvesHouseListResp_Code:
                GetElvesHouseListResp plantListResp = (GetElvesHouseListResp)recvData.message;

                if (plantListResp.errorCode == 0)
                {
                    SpriteHouseData.getInstance().setPlayerSpriteHouse(plantListResp.unlockGridsNum,
                                                                               plantListResp.plantInfoList);
                    SpriteHouseData.getInstance().setDataState(DataConfig.DATA_STATE.CLEAN);
                }
                else
                {
                    SpriteHouseData.getInstance().setDataState(DataConfig.DATA_STATE.REFRESH_FAILED);
                }
                break;
            // Instance progress replies are stored here as well, writing the player array before
            // the max-depth data and then marking the holder CLEAN.
            case MessageCodeConfig.GetPlayerInstancesProcessResp_Code:
                GetPlayerInstancesProcessResp instancesResp = (GetPlayerInstancesProcessResp)recvData.message;

                if (instancesResp.errorCode == 0)
                {
                    UserInstanceData.getInstance().setPlayerArray(instancesResp.playerArrayInfoList);
                    UserInstanceData.getInstance().setPlayerInstanceData(instancesResp.instancesFinishMaxDepthInfoList);
                    UserInstanceData.getInstance().setDataState(DataConfig.DATA_STATE.CLEAN);
                }
                else
                {
                    UserInstanceData.getInstance().setDataState(DataConfig.DATA_STATE.REFRESH_FAILED);
                }
                break;
            case MessageCodeConfig.GetAnnouncementResp_Code:
                // The notice holder is set CLEAN before the error check, so a successful reply
                // ends CLEAN and a failed one is overwritten with REFRESH_FAILED.
                NoticeData.getInstance().setDataState(DataConfig.DATA_STATE.CLEAN);
                GetAnnouncementResp announceResp = (GetAnnouncementResp)recvData.message;

                if (announceResp.errorCode == 0)
                {
                    NoticeData.getInstance().AddNotice(announceResp.announceList);
                }
                else
                {
                    NoticeData.getInstance().setDataState(DataConfig.DATA_STATE.REFRESH_FAILED);
                }
                break;
            case MessageCodeConfig.GetMailListResp_Code:
                // The same order as for notices: CLEAN first, replaced by REFRESH_FAILED only on a
                // non-zero errorCode.
                MailData.getInstance().setDataState(DataConfig.DATA_STATE.CLEAN);
                GetMailListResp mailListResp = (GetMailListResp)recvData.message;

                if (mailListResp.errorCode == 0)
                {
                    // Any received mail triggers a player-info refresh. Passing code 0 through
                    // addAutoUpdateEvent leads to a GetPlayerInfoReq being sent.
                    if (mailListResp.mailList.Count > 0)
                    {
                        addAutoUpdateEvent(0, DataConfig.BGUPDATE_PLAYER_INFO);
                    }
                        
                    int myPlayerId = UserData.getInstance().getPlayerInfo().playerInfoId;
                    // New mails are written to the persistent store under the current player's id
                    // before the count check, so the cap below includes them.
                    MailData.getInstance().Add(mailListResp.mailList, myPlayerId);

                    // Stored mail is capped at 30 per player. For example, with 42 stored,
                    // deleteExcessMailByPlayerId is asked to remove 42 - 30 = 12.
                    if (PersistenceUserData.getInstance().getMailListByPlayerId(myPlayerId).Count > 30)
                    {
                        PersistenceUserData.getInstance().deleteExcessMailByPlayerId((PersistenceUserData.getInstance().getMailListByPlayerId(myPlayerId).Count - 30), myPlayerId);
                    }
                    // Subscribers are notified after every successful reply, even when the mail
                    // list was empty.
                    if (this.mailRecvNotify != null)
                    {
                        mailRecvNotify();
                    }
                }
                else
                {
                    MailData.getInstance().setDataState(DataConfig.DATA_STATE.REFRESH_FAILED);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// sendData is the outgoing request, so the cases match Req codes, not Resp codes. Instance,
    /// announcement and mail failures only flag their holder, while magic, material, player-info
    /// and plant failures end the session through onQuitClicked.
    /// </summary>
    private void onNetworkFail(TaltaNex.Communion.JRCom_Message sendData)
    {
        switch (sendData.head.code)
        {
            case MessageCodeConfig.GetRepositoryMagicReq_Code:
                this.onQuitClicked();
                break;
            case MessageCodeConfig.GetRepositoryMaterialReq_Code:
                this.onQuitClicked();
                break;
            case MessageCodeConfig.GetPlayerInfoReq_Code:
                this.onQuitClicked();
                break;
            case MessageCodeConfig.GetElvesHouseListReq_Code:
                this.onQuitClicked();
                break;
            case MessageCodeConfig.GetPlayerInstancesProcessReq_Code:
                UserInstanceData.getInstance().setDataState(DataConfig.DATA_STATE.REFRESH_FAILED);
                break;
            case MessageCodeConfig.GetAnnouncementReq_Code:
                NoticeData.getInstance().setDataState(DataConfig.DATA_STATE.REFRESH_FAILED);
                break;
            case MessageCodeConfig.GetMailListReq_Code:
                MailData.getInstance().setDataState(DataConfig.DATA_STATE.REFRESH_FAILED);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Scheduled timed tasks are cleared before LoginScene is loaded.
    /// </summary>
    private void onQuitClicked()
    {
        TimeTaskManager.getInstance().clearAllTask();
        CommonFunc.LoadNewLevel("LoginScene");
    }
    
}
