/*
 * Schedules the BaseTimeTask components that addTask creates as children of this object, keeping
 * them sorted by next run time. Every 5 seconds of frame time, Update checks only the front task.
 * It fires that task if its due time has been reached by the SynchroTimer server time, then
 * re-sorts, so at most one task fires per check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * 计时管理器 
 * */ 
public class TimeTaskManager : MonoBehaviour
{
	private static TimeTaskManager m_Instance;

	private List<BaseTimeTask> m_TaskList;
	private float m_TaskTimer;
	
	private void Awake()
	{
		m_TaskList = new List<BaseTimeTask>();
		m_TaskTimer = 0;
		m_Instance = this;
	}
	
	private void Update()
	{
		m_TaskTimer += Time.deltaTime;
		// A task due at 1000 fires at the first check whose server time is 1000 or later, so it
		// can run up to about 5 seconds late.
		if(m_TaskTimer >= 5.0f)
		{
			m_TaskTimer = 0;
			//从小到大排序，最小时间最先响应
			if(m_TaskList.Count > 0
				&& m_TaskList[0].getNextRunTime() <= SynchroTimer.getInstance().getCurrectServerTime())
			{
				m_TaskList[0].fireEvent(SynchroTimer.getInstance().getCurrectServerTime());
				//更新队列 
				m_TaskList.Sort(new TaskComparer());
			}
		}
	}
	
	private void OnDestroy()
	{
		m_Instance = null;
	}
	
	public static TimeTaskManager getInstance()
	{
		if (m_Instance == null) {
			GameObject gameObj = CommonFunc.CreateGameLogic();
			m_Instance = gameObj.GetComponent<TimeTaskManager>();
        }
		
		return m_Instance;
	}
	
	/**
	 * 外部接口 
	 * @return int 任务id
	 * 
	 * */
	public int addTask<T>(int intervalSecond)
		where T : BaseTimeTask
	{
		GameObject newObj = new GameObject();
		newObj.transform.parent = gameObject.transform;
		newObj.transform.localPosition = Vector3.zero;
		BaseTimeTask timeTask = newObj.AddComponent<T>();
		timeTask.initTimeTask(intervalSecond, SynchroTimer.getInstance().getCurrectServerTime());
		m_TaskList.Add(timeTask);
		m_TaskList.Sort(new TaskComparer());
		newObj.name = "[" + intervalSecond + "]" + typeof(T);
		
		return timeTask.GetInstanceID();
	}
	
	public void clearAllTask()
	{
		foreach(BaseTimeTask task in m_TaskList)
		{
			Destroy(task.gameObject);
		}
		m_TaskList.Clear();
	}
}

//自定义比较器
public class TaskComparer : IComparer<BaseTimeTask>
{
	/// <summary>
	/// Orders tasks by ascending next run time. Equal times compare as 0, and List.Sort is not
	/// stable, so the order of tied tasks after a sort is not fixed.
	/// </summary>
	public int Compare(BaseTimeTask x, BaseTimeTask y)
	{
		if(x.getNextRunTime() > y.getNextRunTime())
		{
			return 1;
		}
		else if(x.getNextRunTime() < y.getNextRunTime())
		{
			return -1;
		}
		
		return 0;
	}
}
