/*
 * One row in a list of found players. SetInfo fills the labels and the player icon. The two button
 * handlers read this row's index from the MenuGroupItem on the same object and forward it to the
 * FriendLayer.
 */
using UnityEngine;

public class FindFriendListNode : MonoBehaviour {

    public FriendLayer  m_friendLayer;
    public MenuGroupItem m_item;
	
    public UILabel m_city;
    public UILabel m_nickName;
    public UILabel m_level;
    public PlantIcon m_plantIcon;

    //查询出的好友信息
    public void SetInfo(string city, string nickName, string level,int icon)
    {
        m_city.text = city;
        m_nickName.text = nickName;
        m_level.text = level;
        m_plantIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_PLAYER, icon);
    }

    private void OnAddFriendClick(GameObject item)
    {
        Debug.Log("OnAddFriendClick");
        // getIndex returns m_index, which MenuGroup renumbers after deletions, so it follows the
        // row's current list position.
        int selectItem = gameObject.GetComponent<MenuGroupItem>().getIndex();
        m_friendLayer.OnAddFriendClick(selectItem);
    }

    private void OnSayHelloClick(GameObject item)
    {
        Debug.Log("OnSayHelloClick");
        int selectItem = gameObject.GetComponent<MenuGroupItem>().getIndex();
        m_friendLayer.OnSayHelloClick(selectItem);
    }
}
