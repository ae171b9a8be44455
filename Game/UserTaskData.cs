/*
 * Caches the player's task list, derives the accept and submit flags that drive task markers, and
 * decides when an NPC dialogue plays for a stage. requestTask sends the task request. A successful
 * reply goes through setTaskList, which recomputes the flags and refreshes the MainMenuUI or
 * StageMap found in the current scene; a failure stores a message for getErrMsg. The data state
 * moves to DIRTY on send and to CLEAN or REFRESH_FAILED on reply. lastTalkTaskId and its pending
 * copy keep one task's dialogue from showing twice.
 */
using UnityEngine;

using System.Collections.Generic;
using TaltaNex.Communion;

public class UserTaskData : AutoUpdateBase {
    /// <summary>
    /// Compared against TaskInfo.taskStatus: setTaskList reacts to unAccept and unSubmit, and
    /// checkTaskDoing only to doing.
    /// </summary>
    public const byte taskStatus_unAccept = 0;
    public const byte taskStatus_doing = 1;
    public const byte taskStatus_unSubmit = 2;
    public const byte taskStatus_submited = 3;
    public const byte taskStatus_unAvailable = 4;

    /** taskList talkType */
    public const int talkType_accept = 1;
    /// <summary>
    /// checkTaskDoing treats start and complete talks differently when it records which task's
    /// dialogue was shown.
    /// </summary>
    public const int talkType_submit = 2;
    public const int talkType_start = 3;
    public const int talkType_complete = 4;
        
    static UserTaskData m_instance;
    private List<TaskInfo> m_TaskList;
    private bool needShowCompleteToast;
    private bool needSubmit;
    private bool needAccept;
    private bool delayRequestTask;
    private string requestTaskErrMsg;
    /// <summary>
    /// Task whose dialogue was last consumed. The temp copy holds a start-talk id until a later
    /// complete-type check with no dialogue promotes it.
    /// </summary>
    private int lastTalkTaskId;
    private int lastTalkTaskId_temp;

    private UserTaskData() {
        m_TaskList = new List<TaskInfo>();
    }

    public static UserTaskData getInstance() {
        if(m_instance == null) {
            m_instance = new UserTaskData();
        }
        return m_instance;
    }
    
    public static void destroy() {
        if(m_instance == null) {
            return;
        }
        Debug.Log("UserTaskData destroy");

        m_instance = null;
    }
    /*get and set game info*/
    public void updateTaskList(int updateTag) {
        // Tag 7 raises needSubmit and skips the UI refresh while in InstanceScene. Tag 8 raises
        // needAccept and always refreshes. Other tags do nothing. These paths only set flags; only
        // setTaskList clears them.
        if(updateTag==7) {
            needSubmit = true;
            if (Application.loadedLevelName == "InstanceScene")
            {
                // do nothing.
            }
            else
            {
                updateUI();
            }
        }else if(updateTag==8) {
            needAccept = true;
            updateUI();
        }
    }
    
    public void setTaskList(List<TaskInfo> listInfo) {
        m_TaskList = listInfo;
        // Flags are reset before the recount. For example, statuses [1, 2] give needSubmit true
        // and needAccept false.
        needAccept = false;
        needSubmit = false;
        foreach(TaskInfo taskInfo in listInfo) {
            if(taskInfo.taskStatus == UserTaskData.taskStatus_unAccept) {
                needAccept = true;
            } else if(taskInfo.taskStatus == UserTaskData.taskStatus_unSubmit) {
                needSubmit = true;
            }
        }
        updateUI();
    }

    public List<TaskInfo> getTaskList() {
        return m_TaskList;
    }

    public void setCompleteToast() {
        needShowCompleteToast = true;
    }

    public bool checkCompleteToast() {
        // One-shot: the flag is cleared as the tip shows, so a second call returns false until
        // setCompleteToast is called again.
        if(needShowCompleteToast) {
            needShowCompleteToast = false;
            TaskCompleteTip.showTip();
            return true;
        }
        return false;
    }

    public bool checkNeedSubmit() {
        return needSubmit;
    }

    public bool checkNeedAccept() {
        return needAccept;
    }

    public bool checkNeedFlag() {
        return (needSubmit || needAccept);
    }

    public bool checkNeedNpcTalk(int instanceGroupId, int instanceId, int stageId, int instanceMode, int talkType, NpcTalkDelegate aDelegate) {
        List<task_detail> talkList = PersistenceGameData.getInstance().getTaskDetailByInstanceInfo(
                instanceGroupId, instanceId, stageId, instanceMode, talkType);
        // Only the first dialogue entry's task id is checked against the task list.
        if(talkList!=null && talkList.Count>0) {
            if(checkTaskDoing(talkList[0].task_id, talkType)) {
                showNpcTalk(talkList, aDelegate);
                // A pending task request is sent silently after a complete-type check, whether or
                // not a dialogue showed.
                if(delayRequestTask && talkType == UserTaskData.talkType_complete) {
                    delayRequestTask = false;
                    requestTask(true);
                }
                return true;
            }
        } else if(talkType == UserTaskData.talkType_complete && lastTalkTaskId_temp != 0) {
            lastTalkTaskId = lastTalkTaskId_temp;
            lastTalkTaskId_temp = 0;
        }
        if(delayRequestTask && talkType == UserTaskData.talkType_complete) {
            delayRequestTask = false;
            requestTask(true);
        }
        return false;
    }

    /// <summary>
    /// True only for a task in doing status whose dialogue was not the last one consumed. A
    /// complete talk records the id immediately, while a start talk only parks it in the temp
    /// field.
    /// </summary>
    private bool checkTaskDoing(int taskId, int talkType) {
        foreach(TaskInfo taskInfo in m_TaskList) {
            if(taskInfo.taskId == taskId) {
                if(taskInfo.taskStatus == UserTaskData.taskStatus_doing) {
                    if(lastTalkTaskId != taskId) {
                        if(talkType == UserTaskData.talkType_start) {
                            lastTalkTaskId_temp = taskId;
                        } else if(talkType == UserTaskData.talkType_complete) {
                            lastTalkTaskId = taskId;
                        }
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public string getErrMsg() {
        return requestTaskErrMsg;
    }

    public void requestTask(bool isSilent) {
        // Cleared first so getErrMsg reads empty while a new request is in flight.
        requestTaskErrMsg = string.Empty;
        setDataState(DataConfig.DATA_STATE.DIRTY);
        GetTaskReq req = new GetTaskReq();
        req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
        req.token = UserData.getInstance().getPlayerInfoToken();
        req.taskType = 0;
        req.slient = isSilent;
        NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG,
            MessageCodeConfig.GetTaskReq_Code, req, onNetworkResponse, onNetworkFail);
    }

    void onNetworkResponse(JRCom_Message recvData) {
        // On errorCode 0 the whole list is replaced and the flags are rebuilt. Otherwise the
        // server's message is kept.
        GetTaskResp resp = (GetTaskResp)recvData.message;
        if(resp.errorCode == 0) {
            setTaskList(resp.taskInfo);
            setDataState(DataConfig.DATA_STATE.CLEAN);
        } else {
            requestTaskErrMsg = resp.errorMessage;
            setDataState(DataConfig.DATA_STATE.REFRESH_FAILED);
            Debug.LogWarning("requestTask_onNetworkEvent$end_sceneName=" + Application.loadedLevelName + "&userTaskData_state="+DataConfig.DATA_STATE.REFRESH_FAILED);
        }
    }
    void onNetworkFail(JRCom_Message sendData) {
        requestTaskErrMsg = StringInfo.getString(StringInfo.STR_TASK_GET_ERR);
        setDataState(DataConfig.DATA_STATE.REFRESH_FAILED);
        Debug.LogWarning("requestTask_onNetworkEvent$end_sceneName=" + Application.loadedLevelName + "&userTaskData_state="+DataConfig.DATA_STATE.REFRESH_FAILED);
    }

    void updateUI() {
        // Only the first MainMenuUI or StageMap found in the loaded scene is refreshed; other
        // scenes get nothing.
        if(Application.loadedLevelName == "MainMenuScene") {
            Object[] menuUIList = Object.FindSceneObjectsOfType(typeof(MainMenuUI));
            if(menuUIList.Length > 0) {
                ((MainMenuUI)menuUIList[0]).refreshTaskStateFlag();
            }
        } else if(Application.loadedLevelName == "InstanceScene") {
            Object[] stageMapList = Object.FindSceneObjectsOfType(typeof(StageMap));
            if(stageMapList.Length > 0) {
                ((StageMap)stageMapList[0]).refreshTaskStateFlag();
            }
        }
    }

    void showNpcTalk(List<task_detail> talkList, NpcTalkDelegate aDelegate) {
        // The dialogue object takes the entries and the delegate through initNpcTalk.
        GameObject aTalk = (GameObject)Object.Instantiate(Resources.Load("Prefab/Common/NpcTalk/NpcTalk"));
        if (aTalk)
        {
            ManageNpcTalk talkMgr = aTalk.GetComponent<ManageNpcTalk>();
            talkMgr.initNpcTalk(talkList, aDelegate);
        }
        else
        {
            Debug.LogError("failed to Instantiate Prefab/Common/NpcTalk/NpcTalk");
        }

    }
}
