/*
 * Drives the task dialog, which shows either a talk panel that steps through task_detail lines or
 * a detail panel with description, rewards, progress and one action button. ManageTaskList calls
 * initDefaultDialog after rebuilding its list and initTaskDialog when a task is picked. The task's
 * status then decides whether talk lines come before the details. The single option button is
 * retargeted by setting UIButtonMessage.functionName, so one click routes to the accept, submit or
 * go-to-instance handler. Accept and submit replies come back through onNetworkResponse, which
 * updates ManageTaskList and the guide; a failed request ends the guide.
 */
using UnityEngine;
using System.Collections.Generic;



public class ManageDialog : MonoBehaviour
{
    enum DISPLAY_TYPE
    {
        DISPLAY_TALK = 0,
        DISPLAY_TASK_DETAIL
    }

    public ManageTaskList taskListManager;
    public QuestTask questTaskManager;

    public Transform taskDetailTransform;
    public Transform talkTransform;

    public UILabel continueLabel;
    public UISprite continueIcon;
    public UILabel talkContentLabelScript;
    public UILabel taskDesLabelScript;
    public Transform rewardGridTransform;
    public Transform rewardIconGridTransform;
    public Transform optionButtonTransform;

    public Transform processIcon;
    public UILabel processLabelScript;

    public PlantIcon npcPortraitScript;
    public PlantIcon playerPortraitScript;
    /// <summary>
    /// Original scales, captured while still zero, so every init call sets 1.2 times the original:
    /// an original of 1 gives 1.2 on each call, never 1.44.
    /// </summary>
    private Vector3 npcPortraitScale;
    private Vector3 playerPortraitScale;

    /// <summary>
    /// NPC portrait for the default text and the detail panel, as given to initDefaultDialog.
    /// </summary>
    private int defaultNpcPortraitId;

    /// <summary>
    /// Set by initTaskDialog; displayTaskDetail and the three button handlers read it, so they need
    /// a task picked first.
    /// </summary>
    private TaskInfo currentTaskInfo;

    /// <summary>
    /// 0 未接取 1 进行中 2 完成
    /// </summary>
    private byte currentTaskState;

    /// <summary>
    /// Jump target for an in-progress task, looked up in displayTaskDetail; null keeps the go
    /// button hidden and makes OnToDoTaskClicked return at once.
    /// </summary>
    private task_achieve currentTaskAchieve;

    /// <summary>
    /// Talk lines for the current phase; nulled after the last line so later clicks stop at the
    /// empty-list guard.
    /// </summary>
    private List<task_detail> talkList;
    private int currentTalkIndex;

    /// <summary>
    /// Makes the continue icon bob 6 units up and back every half second, starting from wherever it
    /// sits at wake-up.
    /// </summary>
    private void Awake()
    {
        TweenPosition tween = continueIcon.gameObject.AddComponent<TweenPosition>();
        tween.from = continueIcon.transform.localPosition;
        tween.to = continueIcon.transform.localPosition + new Vector3(0, 6, 0);
        tween.style = UITweener.Style.PingPong;
        tween.duration = 0.5f;
    }

    /// <summary>
    /// Each click shows the next line; past the last one the detail panel takes over.
    /// </summary>
    private void OnDialogClicked(GameObject go)
    {
        currentTalkIndex++;
        displayTalkProcess(currentTalkIndex);

    }

    /// <summary>
    /// Runs when displayTaskDetail pointed the option button here for an unaccepted task; the
    /// waiting overlay stays until onNetworkResponse or onNetworkFail hides it.
    /// </summary>
    private void OnTaskStartClicked(GameObject go)
    {
		Waiting.ShowWaiting();
        AcceptTaskReq request = new AcceptTaskReq();
        request.id = UserData.getInstance().getPlayerInfo().playerInfoId;
        request.token = UserData.getInstance().getPlayerInfoToken();
        request.taskId = currentTaskInfo.taskId;
        request.taskType = currentTaskInfo.taskType;
        NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.AcceptTaskReq_Code, request, onNetworkResponse,onNetworkFail);

    }

    /// <summary>
    /// Same request shape as accepting; the reply carries the refreshed task list, level data and
    /// balance changes.
    /// </summary>
    private void OnTaskEndClicked(GameObject go)
    {
		Waiting.ShowWaiting();
        SubmitTaskAwardReq request = new SubmitTaskAwardReq();
        request.id = UserData.getInstance().getPlayerInfo().playerInfoId;
        request.token = UserData.getInstance().getPlayerInfoToken();
        request.taskId = currentTaskInfo.taskId;
        request.taskType = currentTaskInfo.taskType;
        NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.SubmitTaskAwardReq_Code, request, onNetworkResponse,onNetworkFail);

    }

    /// <summary>
    /// Copies the achieve record's group, instance, stage and mode into the CurrectInstanceInfo
    /// singleton. If InstanceScene is already loaded, it closes the quest view and refreshes that
    /// scene's maps. Otherwise it flags the task stage and loads the scene.
    /// </summary>
    private void OnToDoTaskClicked(GameObject go)
    {
        if (currentTaskAchieve == null)
        {
            return;
        }
		Waiting.ShowWaiting();

        CurrectInstanceInfo.getInstance().InstanceGroupInfo = PersistenceGameData.getInstance().getInstanceGroupInfo(currentTaskAchieve.instance_group_id);
        CurrectInstanceInfo.getInstance().InstanceInfo = PersistenceGameData.getInstance().getInstanceInfo(currentTaskAchieve.instance_id, currentTaskAchieve.instance_mode);
        CurrectInstanceInfo.getInstance().StageInfo = PersistenceGameData.getInstance().getStageInfo( currentTaskAchieve.instance_id, currentTaskAchieve.stage_id, currentTaskAchieve.instance_mode);
        CurrectInstanceInfo.getInstance().Mode = currentTaskAchieve.instance_mode;

		Waiting.HideWaiting();

        if(Application.loadedLevelName == "InstanceScene")//原来所在的场景就是主城
        {
            InstanceSceneManager manager = (InstanceSceneManager)GameObject.FindObjectOfType(typeof(InstanceSceneManager));
            if(manager)
            {
                questTaskManager.OnExitClicked();
                manager.refreshMaps();
            }
        }
        else//即将进入主城
        {
            // Set before loading so the newly loaded scene can read it from the singleton.
            CurrectInstanceInfo.getInstance().ShowTaskStage = true;

            CommonFunc.LoadNewLevel("InstanceScene");
        }
    }

    /// <summary>
    /// Shared by the accept and submit requests and told apart by response code; any other code
    /// only hides the waiting overlay.
    /// </summary>
    private void onNetworkResponse(TaltaNex.Communion.JRCom_Message recvData)
    {
		Waiting.HideWaiting();
        if (recvData.head.code == MessageCodeConfig.AcceptTaskResp_Code)
        {
            AcceptTaskResp resp = recvData.message as AcceptTaskResp;
            if (resp.errorCode == 0)
            {
                // acceptCurrentTask sets the record's status to 1 and, through refreshCurrentTask,
                // calls initTaskDialog again, so this dialog is rebuilt from the patched record.
                taskListManager.acceptCurrentTask(resp.taskProccess );
                Toast.showToast(StringInfo.getString(StringInfo.STR_ACCEPT_SUC), ToastConfig.ToastShowLength.shortLen);
				GuideManager.getInstance().AddStep(questTaskManager.m_cameraList);
            }
            else
            {
                Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.longLen);
                GuideManager.getInstance().EndGuid();
            }
        }
        else if (recvData.head.code == MessageCodeConfig.SubmitTaskAwardResp_Code)
        {
            SubmitTaskAwardResp resp = recvData.message as SubmitTaskAwardResp;
            if (resp.errorCode == 0)
            {
				SoundPlayer.getInstance().playSoundEffectById(15);

                // Rebuilds the whole task list from the returned tasks; for a non-null list that
                // also resets this dialog through initDefaultDialog.
                taskListManager.currentTaskComplete(resp.taskInfo);

                checkLevelUp(resp.upgradeInfo);
				
				//显示酬劳领取发生的余额变化
				taskCompleteTip(resp.balanceInfo);
                GuideManager.getInstance().AddStep();
            }
            else
            {
				Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.longLen);
                GuideManager.getInstance().EndGuid();
            }
        }
    }

    private void onNetworkFail(TaltaNex.Communion.JRCom_Message sendData)
    {
		Waiting.HideWaiting();
        GuideManager.getInstance().EndGuid();
    }

    /// <summary>
    /// Applies every balance change, then shows one success toast; the list must not be null, since
    /// foreach over null throws.
    /// </summary>
    private void taskCompleteTip(List<BalanceInfo> balanceInfoList)
    {
		foreach (BalanceInfo item in balanceInfoList)
		{
			CommonFunc.ChangeUserBalance(item);
		}
		Toast.showToast(StringInfo.getString(StringInfo.STR_SUBMIT_SUC), ToastConfig.ToastShowLength.shortLen);
    }

    /// <summary>
    /// Experience fields are always copied; level, level gap and max HP change only when isUpgrade
    /// is 1, and max HP is narrowed to short.
    /// </summary>
    private void checkLevelUp(PlayerUpgradeInfo info)
    {
        PlayerInfo playerInfo = UserData.getInstance().getPlayerInfo();
        playerInfo.effortExp = info.effortExp;
        playerInfo.exp = info.exp;
        if(info.isUpgrade == 1)
        {
            DialogManager.showLevelUpTip(info);

            playerInfo.level = info.level;
            playerInfo.expGap = info.expGap;
            playerInfo.maxhp = (short)info.maxHp;

            if(Application.loadedLevelName == "InstanceScene")//原来所在的场景就是主城
            {
                InstanceSceneManager manager = (InstanceSceneManager)GameObject.FindObjectOfType(typeof(InstanceSceneManager));
                if(manager)
                {
                    manager.refreshMaps();
                }
            }
        }
    }

    /// <summary>
    /// Resets to the talk panel with the default text. It hides the continue hints and the player
    /// portrait and shows the default NPC portrait enlarged 1.2 times.
    /// </summary>
    public void initDefaultDialog(int npcPortraitId)
    {
        defaultNpcPortraitId = npcPortraitId;

        swichDisplayType(DISPLAY_TYPE.DISPLAY_TALK);

        continueLabel.gameObject.SetActiveRecursively(false);
        continueIcon.gameObject.SetActiveRecursively(false);
        talkContentLabelScript.text = StringInfo.getString(StringInfo.STR_DEFAULT_DIALOG);

        playerPortraitScript.gameObject.SetActiveRecursively(false);

        if (playerPortraitScale == Vector3.zero)
        {
            playerPortraitScale = playerPortraitScript.transform.localScale;
        }
        playerPortraitScript.transform.localScale = playerPortraitScale * 1.2f;
        
        
        // The Quaternion constructor takes raw x, y, z, w components, not Euler angles.
        npcPortraitScript.transform.localRotation = new Quaternion(0, 180, 0, 0);
        if (npcPortraitScale == Vector3.zero)
        {
            npcPortraitScale = npcPortraitScript.transform.localScale;
        }
        npcPortraitScript.transform.localScale = npcPortraitScale * 1.2f;

        
        int playerPortraitId = UserData.getInstance().getPlayerInfo().headIcon;
        playerPortraitScript.SetIconById(Globe.ICON_TYPE.ICON_TYPE_PLAYER_PORTRAIT, playerPortraitId);
        npcPortraitScript.SetIconById(Globe.ICON_TYPE.ICON_TYPE_NPC_PORTRAIT, defaultNpcPortraitId);
    }


    /// <summary>
    /// In-progress tasks go straight to the details; unaccepted and unsubmitted tasks first play
    /// their phase 1 or phase 2 talk lines when any exist.
    /// </summary>
    public void initTaskDialog(TaskInfo info)
    {
        if (info == null)
        {
            Debug.LogError("initTaskDialog->no task info");
            return;
        }

        currentTaskInfo = info;
        // Cleared so a jump target from a previously picked task cannot reach OnToDoTaskClicked.
        currentTaskAchieve = null;

        byte status = info.taskStatus;

        if (status == UserTaskData.taskStatus_doing)
        {
            currentTaskState = UserTaskData.taskStatus_doing;
            displayTaskDetail();

            npcPortraitScript.SetIconById(Globe.ICON_TYPE.ICON_TYPE_NPC_PORTRAIT, defaultNpcPortraitId);
        }
        else
        {
            // For statuses other than these two, talkList and currentTaskState keep their values
            // from the previous call.
            if (status == UserTaskData.taskStatus_unAccept)
            {
                currentTaskState = UserTaskData.taskStatus_unAccept;
                talkList = PersistenceGameData.getInstance().getTaskDetailById(info.taskId,1);

            }
            else if (status == UserTaskData.taskStatus_unSubmit)
            {
                currentTaskState = UserTaskData.taskStatus_unSubmit;
                talkList = PersistenceGameData.getInstance().getTaskDetailById(info.taskId, 2);
            }

            if (talkList != null && talkList.Count > 0)
            {

                swichDisplayType(DISPLAY_TYPE.DISPLAY_TALK);

                currentTalkIndex = 0;
                displayTalkProcess(0);
                // AddStep here and again when the talk ends make two guide calls, matching the two
                // calls the no-talk branch makes at once.
                GuideManager.getInstance().AddStep();
            }
            else
            {

                displayTaskDetail();
                npcPortraitScript.SetIconById(Globe.ICON_TYPE.ICON_TYPE_NPC_PORTRAIT, defaultNpcPortraitId);
				GuideManager.getInstance().AddStepNotShow();
                GuideManager.getInstance().AddStep();
            }
        }
    }

    private void swichDisplayType(DISPLAY_TYPE type)
    {
        taskDetailTransform.gameObject.SetActiveRecursively(type == DISPLAY_TYPE.DISPLAY_TASK_DETAIL);
        talkTransform.gameObject.SetActiveRecursively(type == DISPLAY_TYPE.DISPLAY_TALK);
    }

    /// <summary>
    /// Index 0 plays no click sound; later indexes do. A line with npc_id 0 is the player's, so the
    /// NPC portrait hides, the player portrait shows and the dialog moves to x = 188. Any other id
    /// shows that NPC at x = 0. Past the last line the detail panel takes over.
    /// </summary>
    private void displayTalkProcess(int index)
    {
        if (talkList == null || talkList.Count == 0)
        {
            Debug.Log("Talk List is empty");
            return;
        }
        if(index != 0)
        {
            SoundPlayer.getInstance().playSoundEffectById((int)SoundEffect.SE_ID.CLICK);
        }
        
        if (index < talkList.Count)
        {
            task_detail detail = talkList[index];
            talkContentLabelScript.text = detail.context;

            int npcPortraitId = detail.npc_id;
            npcPortraitScript.gameObject.SetActiveRecursively(npcPortraitId != 0);

            playerPortraitScript.gameObject.SetActiveRecursively(npcPortraitId == 0);
            //主角立绘默认在显示的,现在npc_id用的是自动化表里的，获取失败是0
            float talkX = npcPortraitId == 0 ? 188 : 0;
            // Moves this object's own transform, and the end-of-talk branch puts it back at x = 0.
            transform.localPosition = new Vector3(talkX, transform.localPosition.y, transform.localPosition.z);

            if (npcPortraitId != 0)
            {
                npcPortraitScript.SetIconById(Globe.ICON_TYPE.ICON_TYPE_NPC_PORTRAIT, npcPortraitId);
            }
        }
        else
        {
            talkList = null;
            npcPortraitScript.gameObject.SetActiveRecursively(true);
            playerPortraitScript.gameObject.SetActiveRecursively(false);

            displayTaskDetail();

            transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
            GuideManager.getInstance().AddStep();
        }
    }

    /// <summary>
    /// Needs currentTaskInfo. The button reads go for in-progress tasks with a jump target, accept
    /// for unaccepted tasks and submit for unsubmitted ones. Any other state keeps the previous
    /// label and handler.
    /// </summary>
    private void displayTaskDetail()
    {

        swichDisplayType(DISPLAY_TYPE.DISPLAY_TASK_DETAIL);

        taskDesLabelScript.text = currentTaskInfo.taskDesc;
        displayReward(currentTaskInfo.prize);

        if (currentTaskState == UserTaskData.taskStatus_doing)
        {
            currentTaskAchieve = PersistenceGameData.getInstance().getAchieveByTaskId(currentTaskInfo.taskId);

            if (currentTaskAchieve == null)//有些任务已接跳转不了
            {
                optionButtonTransform.gameObject.SetActiveRecursively(false);
            }
            else
            {
                optionButtonTransform.gameObject.SetActiveRecursively(true);
                UILabel buttonLabelScript = optionButtonTransform.GetComponentInChildren<UILabel>();
                UIButtonMessage buttonMessage = optionButtonTransform.GetComponent<UIButtonMessage>();

                buttonLabelScript.text = StringInfo.getString(StringInfo.STR_TODO);
                buttonMessage.functionName = "OnToDoTaskClicked";
            }

            processIcon.gameObject.SetActiveRecursively(true);
            processLabelScript.gameObject.SetActiveRecursively(true);
            // Process must contain a slash with text after it; "3/10" becomes "[0affcc]3[-]/10",
            // an NGUI color tag around the done count.
            string[] temp = currentTaskInfo.process.Split('/');
            processLabelScript.text = "[0affcc]" + temp[0] + "[-]/" + temp[1];
        }
        else
        {
            optionButtonTransform.gameObject.SetActiveRecursively(true);
            processIcon.gameObject.SetActiveRecursively(false);
            processLabelScript.gameObject.SetActiveRecursively(false);

            UILabel buttonLabelScript = optionButtonTransform.GetComponentInChildren<UILabel>();
            UIButtonMessage buttonMessage = optionButtonTransform.GetComponent<UIButtonMessage>();

            if (currentTaskState == UserTaskData.taskStatus_unAccept)
            {
                buttonLabelScript.text = StringInfo.getString(StringInfo.STR_ACCEPT);
                buttonMessage.functionName = "OnTaskStartClicked";
            }
            else if (currentTaskState == UserTaskData.taskStatus_unSubmit)
            {
                buttonLabelScript.text = StringInfo.getString(StringInfo.STR_SUBMIT);
                buttonMessage.functionName = "OnTaskEndClicked";
            }
        }

    }

    /// <summary>
    /// Hides every existing row, then fills one row per prize, reusing children in order and adding
    /// rows made by CommonFunc.CreateGameObject from child 0. With 3 rows and 5 prizes, rows 0 to 2
    /// are reused and two are added; extra rows stay hidden. The icon grid needs at least as many
    /// children as the label grid.
    /// </summary>
    private void displayReward(List<PrizeInfo> prizeList)
    {
        for (int i = 0; i < rewardGridTransform.childCount; i++)
        {
            rewardGridTransform.GetChild(i).gameObject.SetActiveRecursively(false);
            rewardIconGridTransform.GetChild(i).gameObject.SetActiveRecursively(false);
        }

        // A null list leaves all rows hidden and skips the grid reposition; an empty list also
        // shows nothing but still repositions.
        if (prizeList == null)
        {
            Debug.Log("Prize List is null");
            return;
        }
        GameObject rewardLabel = rewardGridTransform.GetChild(0).gameObject;
        GameObject rewardIcon = rewardIconGridTransform.GetChild(0).gameObject;
        for (int i = 0; i < prizeList.Count; i++)
        {
            GameObject labelObject;
            GameObject iconObject;
            // Only the label grid's count is checked; both grids grow together because an icon is
            // added with every label.
            if (i >= rewardGridTransform.childCount)
            {
                labelObject = CommonFunc.CreateGameObject(rewardGridTransform.gameObject, rewardLabel);
                labelObject.transform.localScale = rewardLabel.transform.localScale;

                iconObject = CommonFunc.CreateGameObject(rewardIconGridTransform.gameObject, rewardIcon);
                iconObject.transform.localScale = rewardIcon.transform.localScale;
            }
            else 
            {
                labelObject = rewardGridTransform.GetChild(i).gameObject;

                iconObject = rewardIconGridTransform.GetChild(i).gameObject;
            }

            UILabel rewardLabelScript = labelObject.GetComponent<UILabel>();
            rewardLabelScript.text = prizeList[i].prizeName + " x" + prizeList[i].prizeNum;
            labelObject.SetActiveRecursively(true);

            UISprite rewardIconScript = iconObject.GetComponent<UISprite>();
            rewardIconScript.spriteName = "" + prizeList[i].prizeSmallIconId;
            iconObject.SetActiveRecursively(true);
        }

        rewardGridTransform.GetComponent<UIGrid>().repositionNow = true;
        rewardIconGridTransform.GetComponent<UIGrid>().repositionNow = true;
        
    }
}
