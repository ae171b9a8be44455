/*
 * Scrolls announcements across the label one after another. Each message is tweened leftward from
 * the label's start position scrollTimes times, then the next one begins, and after the last one
 * the layer destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

/**
 *  跑马灯消息
 */
public class ScrollMsgLayer : MonoBehaviour
{
	public UILabel m_text;
	
	private List<ScrollMsgInfo> m_AnnouncementList;
	
	private int m_ScrollCount = 0;
	
	private int m_AnnouncementIndex = 0;
	
	private Vector3 m_textOriginalPos;
	
	void Aweak()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	void Start()
	{
		m_textOriginalPos = new Vector3(m_text.gameObject.transform.localPosition.x, m_text.gameObject.transform.localPosition.y, m_text.gameObject.transform.localPosition.z);
	}
	
	/**
	 *  显示TIPS
	 */
	public void showAnnouncement(List<ScrollMsgInfo> list)
	{
		// An empty list is ignored; otherwise it replaces any current run and starts from the
		// first message.
		if(list.Count > 0)
		{
			m_AnnouncementList = list;
			m_ScrollCount = 0;
			m_AnnouncementIndex = 0;
			this.gameObject.SetActiveRecursively(true);
			startMove();
		}
	}
	
	/**
	 *  开始滚动
	 */
	private void startMove()
	{
		TweenPosition tween = m_text.gameObject.GetComponent<TweenPosition>();
		if(tween == null)
		{
			m_text.gameObject.AddComponent<TweenPosition>();
			tween = m_text.gameObject.GetComponent<TweenPosition>();
		}
		else
		{
			tween.Reset();
		}
		m_text.text = "["+m_AnnouncementList[m_AnnouncementIndex].scrollTagName+"]"+m_AnnouncementList[m_AnnouncementIndex].scrollMsg;
		tween.from = new Vector3(m_textOriginalPos.x,m_textOriginalPos.y,m_textOriginalPos.z);
		// The end point lies the label's scaled width plus 640 to the left. Duration uses the
		// unscaled width at 60 per second, truncated: width 200 gives (200 + 640) / 60 = 14
		// seconds.
		tween.to = new Vector3(m_textOriginalPos.x - m_text.relativeSize.x*m_text.transform.localScale.x - 640 ,
			m_textOriginalPos.y,m_textOriginalPos.z);
		tween.eventReceiver = this.gameObject;
		tween.callWhenFinished = "onTweenEnd";
		tween.duration = (int)((m_text.relativeSize.x + 640)/60);
		m_text.transform.localPosition = new Vector3(m_textOriginalPos.x,m_textOriginalPos.y,m_textOriginalPos.z);
	}
	
	private void onTweenEnd(UITweener tweener)
	{
		// Called by the tween at the end of each pass; a message whose scrollTimes is 0 or 1 runs
		// once.
		m_ScrollCount ++;
		if(m_ScrollCount >= m_AnnouncementList[m_AnnouncementIndex].scrollTimes)
		{
			//判断是否滚动下个公告
			if(m_AnnouncementIndex < m_AnnouncementList.Count-1)
			{
				m_AnnouncementIndex ++;
				m_ScrollCount = 0;
				startMove();
			}
			else
			{	
				Destroy(gameObject);	
			}
		}
		else
		{
			startMove();
		}
	}
}
