/*
 * Shows the number of recommended users in a single label.
 */
using UnityEngine;

public class MayKnowInfo : MonoBehaviour {
	
	public UILabel m_num;
	
	public void SetInfo(int num)
	{
		m_num.text=""+ num;
	}
}
