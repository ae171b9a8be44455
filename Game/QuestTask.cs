/*
 * Drives the quest task window. Start localises its labels, registers it as a layer and hides the
 * content behind a waiting indicator. It also forces the shared task data into the failed state,
 * so the first check sends a task request. Update polls that state each frame while
 * isWaiting_taskData is set. On success the list is filled and guide steps are added, and a second
 * failure shows the error instead of retrying.
 */
using UnityEngine;
using System.Collections.Generic;
using TaltaNex.Communion;


public class QuestTask : MonoBehaviour
{
	/*--------------------------public属性--------------------------------*/
	public UILabel UILabel_rewardTitle;
	public UILabel	UILabel_taskProccess;
	public UILabel	UILabel_continue;
	
	public Transform dialog_view;
	public Transform tasks_view;

	public ManageTaskList taskListManager;
	public MainMenuUI mainMenuUIManager;
	
	public List<Camera>		m_cameraList;
	private bool	isWaiting_taskData;
	private bool	isRetried;
	
	void Update()
	{
		if(isWaiting_taskData)
		{
			observeTaskDataState();
		}
	}
	
	void Start()
	{
		UILabel_rewardTitle.text = StringInfo.getString(StringInfo.STR_REWARD_TITLE);
		UILabel_taskProccess.text = StringInfo.getString(StringInfo.STR_TASK_PROCCESS);
		UILabel_continue.text = StringInfo.getString(StringInfo.STR_CONTINUE);
		
		LayerManager.getInstance().addLayer(gameObject);
		
		setContentViewEnable(false);
		Waiting.ShowWaiting();
		
		// Marking the data failed makes the following check take the request branch, because
		// isRetried is still false.
		UserTaskData.getInstance().setDataState(DataConfig.DATA_STATE.REFRESH_FAILED);
		observeTaskDataState();
	}
	
	public void setContentViewEnable(bool isEnable)
	{
		dialog_view.gameObject.SetActiveRecursively(isEnable);
		tasks_view.gameObject.SetActiveRecursively(isEnable);
	}
	
	public	void	OnExitClicked()
	{
		LayerManager.removeLayer(gameObject);
		Destroy(gameObject);
		
		if(mainMenuUIManager)
		{
			mainMenuUIManager.Change3DCameraToOldPosition();
		}
	}
	
	private	void	observeTaskDataState()
	{
		if(UserTaskData.getInstance().getDataStat() == DataConfig.DATA_STATE.DIRTY)
		{
			isWaiting_taskData = true;
		}
		else if(UserTaskData.getInstance().getDataStat() == DataConfig.DATA_STATE.REFRESH_FAILED)
		{
			isWaiting_taskData = false;
			
			// Only one request is retried: after the first failure isRetried is set, so a second
			// failure ends the guide and shows the error message.
			if(isRetried)
			{
				Waiting.HideWaiting();
				GuideManager.getInstance().EndGuid();
				Toast.showToast(UserTaskData.getInstance().getErrMsg(), ToastConfig.ToastShowLength.minddleLen);
			}
			else
			{
				UserTaskData.getInstance().requestTask( false );
				isRetried = true;
				isWaiting_taskData = true;
			}
		}
		else
		{
			isWaiting_taskData = false;
			Waiting.HideWaiting();
		
			taskListManager.setDefaultNpcPortraitId ( 109 );
			
			taskListManager.initTaskList ( UserTaskData.getInstance().getTaskList() );
			
			GuideManager.getInstance().AddStep ( m_cameraList );
		}
	}
}
