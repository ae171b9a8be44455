/*
 * Displays one message row and picks its action buttons from the message type: type 3 keeps the
 * friend-request object, type 5 keeps the hello object, and any other type hides both and widens
 * the text to 440. Click handlers forward the MenuGroupItem row index to FriendLayer.
 */
using UnityEngine;

public class MessageListNode : MonoBehaviour {
	public FriendLayer m_friendLayer;
	public UILabel m_content;
	public PlantIcon m_plantIcon;
	public UILabel m_level;
	public UILabel m_time;
	
	public GameObject m_addFriendReq;/// 好友请求
	public GameObject m_hello;
	
	private bool m_widthSaved;
	private int m_defaultLineWidth;
	
	/// <summary>
	/// Captures the label's original line width once, before any type can widen it to 440, so
	/// ReflashType can restore it later.
	/// </summary>
	private void SaveLineWidth()
	{
		if(!m_widthSaved)
		{
			m_defaultLineWidth=m_content.lineWidth;
			m_widthSaved=true;
		}
	}
	
	public void SetNodeInfo(string content,	string time,	int level,	int playerIcon,	int type) {
		m_content.text = content;
		m_level.text="LV "+level;
		m_plantIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_PLAYER,playerIcon);
		m_time.text=time;
		SaveLineWidth();
		if(type==3)
		{
			m_hello.SetActiveRecursively(false);
		}
		else if(type==5)
		{
			m_addFriendReq.SetActiveRecursively(false);
		}
		else
		{
			m_hello.SetActiveRecursively(false);
			m_addFriendReq.SetActiveRecursively(false);
			m_content.lineWidth=440;
		}
	}
	
	/// <summary>
	/// Unlike SetNodeInfo, which only hides, this also reactivates the kept object, since an
	/// existing node may have had it hidden by an earlier type.
	/// </summary>
	public void ReflashType(int type)	
	{
		SaveLineWidth();
		if(type==3)
		{
			m_hello.SetActiveRecursively(false);
			m_addFriendReq.SetActiveRecursively(true);
			m_content.lineWidth=m_defaultLineWidth;
		}
		else if(type==5)
		{
			m_addFriendReq.SetActiveRecursively(false);
			m_hello.SetActiveRecursively(true);
			m_content.lineWidth=m_defaultLineWidth;
		}
		else
		{
			m_hello.SetActiveRecursively(false);
			m_addFriendReq.SetActiveRecursively(false);
			m_content.lineWidth=440;
		}
	}
	
	private void OnAcceptClick(GameObject item)
	{
		int idx=gameObject.GetComponent<MenuGroupItem>().getIndex();
		m_friendLayer.OnAcceptClick(idx);
	}
	
	private void OnRejectClick(GameObject item)
	{
		int idx=gameObject.GetComponent<MenuGroupItem>().getIndex();
		m_friendLayer.OnRejectClick(idx);
	}
	
	private void OnMessageClick(GameObject item)
	{
		int idx=gameObject.GetComponent<MenuGroupItem>().getIndex();
		m_friendLayer.OnMessageClick (idx);
	}
	
	private void OnAddFriendClick(GameObject item)
	{
		int idx=gameObject.GetComponent<MenuGroupItem>().getIndex();
		m_friendLayer.OnAddFriendClick (idx);
	}
	
}
