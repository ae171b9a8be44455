/*
 * Turns UI input callbacks into one event. The selected Trigger decides which callback raises
 * m_sendFunc, and every callback checks enabled, so nothing is sent while the component is
 * disabled.
 */
using UnityEngine;

public class ButtonMessage : MonoBehaviour
{
	/*-------------------public属性-----------------*/
	public delegate void SendFunc();
	
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}
	
	public Trigger trigger = Trigger.OnClick;
	/*--------------------------- private属性----------------------*/
	private bool mStarted = false;
	private bool mHighlighted = false;
	private object mSendFuncLock = new object();
	
	public event SendFunc m_sendFunc;

	// Use this for initialization
	void Start ()
	{
		mStarted = true;
	}
	
	void OnEnable ()
	{
		// Re-sends the hover state only after Start has run and the button was last highlighted,
		// so a hover trigger can fire again when the button is re-enabled.
		if ( mStarted && mHighlighted ) OnHover ( UICamera.IsHighlighted(gameObject) );
	}

	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut))
			{
				Send();
			}
			mHighlighted = isOver;
		}
	}
	
	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))
				Send();
		}
	}
	
	void OnClick ()
	{
		if (enabled && trigger == Trigger.OnClick)
			Send();
	}
	
	void OnDoubleClick ()
	{
		if (enabled && trigger == Trigger.OnDoubleClick)
			Send();
	}
	
	private void Send()
	{
		//锁定同一时间只有一个方法真正执行
		lock(mSendFuncLock)
		{
			Debug.Log("send begin");
			// With no subscribers nothing is invoked, and only the begin and end log lines are
			// written.
			if(m_sendFunc != null)
			{
				m_sendFunc();
			}
			Debug.Log("send end");
		}
	}
}
