/*
 * Builds the task list from TaskInfo records, filling existing grid cells or adding more from the
 * first one, and skips records with status 4. A click highlights the cell red, moves the
 * current-task marker beside it and hands the record to ManageDialog. After server replies,
 * acceptCurrentTask patches the selected record in place and currentTaskComplete rebuilds the
 * list. Both store the list in UserTaskData.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManageTaskList : MonoBehaviour
{
    public Transform taskListGrid;
    public Transform currentTaskIcon;
    public ManageDialog dialogManager;
    public QuestTask questTaskManager;

    public int defaultNpcPortraitId;

    private List<TaskInfo> taskListInfo;

    /// <summary>
    /// Index into taskListInfo, not a cell row; -1 after each rebuild so the next click on any cell
    /// counts as new.
    /// </summary>
    private int currentTaskIndex;

    private GameObject currentTaskCell;

    private void OnTaskClicked(GameObject go)
    {
        CellIndex cell = go.GetComponent<CellIndex>();

        // Clicking the selected task again does nothing.
        if (currentTaskIndex == cell.m_index) return;

        switchCellBg(go, true);
        refreshCurrentTask(cell.m_index);
    }

    public void setDefaultNpcPortraitId(int id)
    {
        defaultNpcPortraitId = id;
    }

    public void initTaskList(List<TaskInfo> info)
    {
        if (info == null) 
        {
            questTaskManager.setContentViewEnable(false);
            Toast.showToast(StringInfo.getString(StringInfo.STR_GET_TASK_FAIL), ToastConfig.ToastShowLength.longLen);
            return;
        }
        else
        {
            questTaskManager.setContentViewEnable(true);
        }

        currentTaskIcon.gameObject.SetActiveRecursively(false);

        taskListInfo = info;

        GameObject taskCell = taskListGrid.GetChild(0).gameObject;

	    // Row of the last filled cell, -1 while none. Records with statuses 0, 4, 1 fill rows 0
	    // and 1 with m_index 0 and 2, leaving realCount at 1.
	    int realCount = -1;
        for (int i = 0; i < taskListInfo.Count; i++)
        {
            int status = taskListInfo[i].taskStatus;
            if (status == 4)        continue;

            realCount ++;
            GameObject cell;
            if (realCount >= taskListGrid.childCount)
            {
                cell = CommonFunc.CreateGameObject(taskListGrid.gameObject, taskCell);
                cell.transform.localScale = taskCell.transform.localScale;
            }
            else
            {
                cell = taskListGrid.GetChild(realCount).gameObject;
            }

            switchCellBg(cell, false);

            UILabel typeLabel = cell.transform.FindChild("TaskType").GetComponent<UILabel>();
            UILabel nameLabel = cell.transform.FindChild("TaskName").GetComponent<UILabel>();
            UILabel stateLabel = cell.transform.FindChild("TaskState").GetComponent<UILabel>();
            int taskType = taskListInfo[i].taskType;
            if (taskType == Globe.TASK_TYPE_MAIN)
            {
                typeLabel.text = StringInfo.getString(StringInfo.STR_TASK_MAIN);
            }
            else if (taskType == Globe.TASK_TYPE_BRANCH)
            {
                typeLabel.text = StringInfo.getString(StringInfo.STR_TASK_BRANCH);
            }
            else if (taskType == Globe.TASK_TYPE_FRESHMAN)
            {
                typeLabel.text = StringInfo.getString(StringInfo.STR_TASK_FRESHMAN);
            }

            nameLabel.text = taskListInfo[i].taskName;

            if (status == UserTaskData.taskStatus_unAccept)
            {
                stateLabel.text = string.Empty;
            }
            else if (status == UserTaskData.taskStatus_doing)
            {
                stateLabel.text = StringInfo.getString(StringInfo.STR_TASK_ING);
            }
            else if (status == UserTaskData.taskStatus_unSubmit)
            {
                stateLabel.text = StringInfo.getString(StringInfo.STR_TASK_DONE);
            }

            CellIndex script = cell.GetComponent<CellIndex>();
            // Stores the record index, so skipped records don't shift lookups into taskListInfo.
            script.m_index = i;

        }

        // Destroys cells left over from a longer earlier list; with no visible task even cell 0
        // goes. Unity defers Destroy until after the current update, so childCount doesn't shrink
        // during this loop.
        for (int i = realCount + 1; i < taskListGrid.childCount; i++)
        {
            Destroy(taskListGrid.GetChild(i).gameObject);
        }

        taskListGrid.GetComponent<UIGrid>().repositionNow = true;

        currentTaskIndex = -1;
        dialogManager.initDefaultDialog(defaultNpcPortraitId);

        if (realCount == -1)
        {
            Toast.showToast(StringInfo.getString(StringInfo.STR_NO_TASK), ToastConfig.ToastShowLength.longLen);
        }
    }

    private void refreshCurrentTask(int taskIndex)
    {

        currentTaskIndex = taskIndex;

        if (currentTaskCell != null)
        {
            // Aligns the marker vertically with the selected cell.
            currentTaskIcon.position = new Vector3(currentTaskIcon.position.x, currentTaskCell.transform.position.y, currentTaskIcon.position.z);
            currentTaskIcon.gameObject.SetActiveRecursively(true);
        }

        

        dialogManager.initTaskDialog(taskListInfo[taskIndex]);
    }

    /// <summary>
    /// Sets status 1 and the server's process string on the selected record, relabels its cell,
    /// then redraws the dialog.
    /// </summary>
    public void acceptCurrentTask(string taskProccess)
    {
        taskListInfo[currentTaskIndex].taskStatus = 1;
        taskListInfo[currentTaskIndex].process = taskProccess;

        UILabel stateLabel = currentTaskCell.transform.FindChild("TaskState").GetComponent<UILabel>();
        stateLabel.text = StringInfo.getString(StringInfo.STR_TASK_ING);

        refreshCurrentTask(currentTaskIndex);
        UserTaskData.getInstance().setTaskList(taskListInfo);
    }

    public void currentTaskComplete(List<TaskInfo> tasks)
    {
        initTaskList(tasks);
        UserTaskData.getInstance().setTaskList(tasks);
    }

    /// <summary>
    /// Selecting turns the cell red, whitens the previous selection and remembers the new one;
    /// deselecting only whitens and leaves currentTaskCell unchanged.
    /// </summary>
    private void switchCellBg(GameObject go, bool isSelected)
    {
        if (go == null) return;
        if (isSelected)
        {
            if (go == currentTaskCell) return;

            UISlicedSprite spriteScript = go.GetComponentInChildren<UISlicedSprite>();
            spriteScript.color = Color.red;

            if (currentTaskCell != null)
            {
                spriteScript = currentTaskCell.GetComponentInChildren<UISlicedSprite>();
                spriteScript.color = Color.white;
            }

            currentTaskCell = go;
        }
        else
        {
            UISlicedSprite spriteScript = go.GetComponentInChildren<UISlicedSprite>();
            spriteScript.color = Color.white;
        }
    }
}
