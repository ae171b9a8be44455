/*
 * Shows one number in the linked label, converting the int by string concatenation.
 */
using UnityEngine;

public class FindFriendInfo : MonoBehaviour {

    public UILabel m_num;

    //设置查询出的好友信息
    public void SetInfo(int num)
    {

        m_num.text = "" + num;
    }
}
