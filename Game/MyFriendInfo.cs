/*
 * Shows the friend count and free slots; friendMax 50 with 12 friends displays 12 and 38.
 */
using UnityEngine;

public class MyFriendInfo : MonoBehaviour {
	public UILabel m_friendNum;
	public UILabel m_idleNum;
	
	public void SetInfo(int userTotal,int friendMax)
	{
		
		m_friendNum.text=""+userTotal;
		m_idleNum.text=""+(friendMax-userTotal);
	}
	
	public void SetFriendNum(int userTotal)
	{
		m_friendNum.text=""+userTotal;
	}
}
