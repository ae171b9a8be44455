/*
 * Shows the unread message count, passed as text, in one label.
 */
using UnityEngine;

public class FriendMessageInfo : MonoBehaviour {
	
	public UILabel m_unReadNum;
	
	public void SetUnReadNum(string num)
	{
		m_unReadNum.text=num;
	}
}
