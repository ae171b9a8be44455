/*
 * Defines timed tasks that a scheduler fires by their next run time. BaseTimeTask stores the
 * interval and the next due time in seconds. fireEvent counts the firing, moves the due time one
 * interval past the given time, and then calls the subclass's processEvent. The three subclasses
 * queue mail and notice updates, request timed physical and hp values, and fetch scrolling
 * announcements into a newly created layer.
 */
using UnityEngine;

/**
 * 事件执行后需要修改自身下一次事件的时间，否则下次事件不会再有
 * */
public abstract class BaseTimeTask : MonoBehaviour
{
	private int m_TaskCount;
	private int m_IntervalTime;
	private long m_NextRunTime;
	private bool m_Enable;
	
	public void initTimeTask(int intervalSecond, long systemTime)
	{
		// The first due time is the given time itself, so a new task is due at the scheduler's
		// next check.
		m_NextRunTime = systemTime;
		m_IntervalTime = intervalSecond;
	}
	
	public void fireEvent(long time)
	{
		++m_TaskCount;
		// Rescheduling happens before processEvent. For example, firing at 1000 with a 300 s
		// interval sets the next run to 1300, even if processEvent then throws.
		m_NextRunTime = time + m_IntervalTime;
		processEvent(m_TaskCount);
	}
	
	//强制重写
	protected  abstract void processEvent(int eventFireCount);
	
	public long getNextRunTime()
	{
		return m_NextRunTime;
	}
	
	public bool isEnable()
	{
		return m_Enable;
	}
	
	public void setEnable(bool enable)
	{
		m_Enable = enable;
	}
}

/**
 * 获得邮件和消息的定时器
 * */
public class MailAndNoticeTimeTask : BaseTimeTask
{
	protected override void processEvent(int eventFireCount)
	{
		Debug.Log("start MailAndNoticeTimeTask");
		AutoDataUpdateHelper.getInstance().addAutoUpdateEvent(0, 105);
		AutoDataUpdateHelper.getInstance().addAutoUpdateEvent(0, 106);
	}
}

/**
 * 获得玩家体力休眠时间的定时器
 * */
public class PhysicalTimeTask : BaseTimeTask
{
	protected override void processEvent(int eventFireCount)
	{
		Debug.Log("start PhysicalTimeTask");
		TimingOperateReq infoReq = new TimingOperateReq();
		infoReq.id = UserData.getInstance().getPlayerInfoId();
		infoReq.token = UserData.getInstance().getPlayerInfoToken();
		infoReq.slient = true;
		NetworkManager.getInstance().sendRequest(
				NetConfig.GAME_SERVER_TAG,
				MessageCodeConfig.TimingOperateReq_Code,
				infoReq,
				onNetworkResponse,
				onNetworkFail
			);
	}
	
	private void onNetworkResponse(TaltaNex.Communion.JRCom_Message recvData)
	{
		Debug.Log("end PhysicalTimeTask");
		TimingOperateResp resp = (TimingOperateResp)recvData.message;
		if(resp.errorCode == 0)
		{
			foreach(TimingOperInfo operInfo in resp.timingOperInfoList)
			{
				// OperType 1 sets physical, narrowed to short, and OperType 2 sets hp; other types
				// are ignored.
				if(operInfo.OperType == 1)
				{
					UserData.getInstance().getPlayerInfo().physical = (short)operInfo.num;
				}
				else if(operInfo.OperType == 2)
				{
					UserData.getInstance().getPlayerInfo().hp = operInfo.num;
				}
			}
		}
	}
	
	private void onNetworkFail(TaltaNex.Communion.JRCom_Message sendData)
	{
	}
}

/**
 * 获得系统滚动消息定时器
 * */
public class ScrollMsgTimeTask : BaseTimeTask
{
	private GameObject m_ScrollObj;
	
	protected override void processEvent(int eventFireCount)
	{
		PullScrollMsgReq scrollReq = new PullScrollMsgReq();
		
		PlayerInfo playerInfo = UserData.getInstance().getPlayerInfo();
		// No request is sent until a player with a nonzero id is loaded, but the task still counts
		// as fired.
		if(playerInfo != null && playerInfo.playerInfoId != 0)
		{
			scrollReq.id = playerInfo.playerInfoId;
			scrollReq.token = UserData.getInstance().getPlayerInfoToken();
			scrollReq.slient = true;
			NetworkManager.getInstance().sendRequest(
				NetConfig.GAME_SERVER_TAG,
				MessageCodeConfig.PullScrollMsgReq_Code,
				scrollReq,
				onNetworkResponse,
				onNetworkFail
			);
		}
	}
	
	private void onNetworkResponse(TaltaNex.Communion.JRCom_Message recvData)
	{
		PullScrollMsgResp scrollResp = (PullScrollMsgResp)recvData.message;
		if(scrollResp.errorCode == 0 && scrollResp.scrollMsgList.Count > 0)
		{
			// Only a response with at least one message replaces the layer, and the previous layer
			// is destroyed first, so this task keeps just one.
			if(m_ScrollObj != null)
			{
				Destroy(m_ScrollObj);
			}
			m_ScrollObj = CommonFunc.CreateGameObjectByPath(
				"Prefab/Common/ScrollMsg/ScrollMsgLayer",
				null,
				new Vector3(0,100000,0));
			m_ScrollObj.GetComponent<ScrollMsgLayer>().showAnnouncement(scrollResp.scrollMsgList);
		}
	}
	
	private void onNetworkFail(TaltaNex.Communion.JRCom_Message sendData)
	{
	}
}
