/*
 * Fills one recommended-user row and forwards its add-friend and say-hello clicks to FriendLayer,
 * passing the row index held by the sibling MenuGroupItem.
 */
using UnityEngine;

public class MayKnowListNode : MonoBehaviour {
	
	public FriendLayer m_friendLayer;
	public UILabel m_nickName;
	public UILabel m_city;
	public UILabel m_level;
	public PlantIcon m_plantIcon;
	
	public void SetInfo(string nickName,string city,string level,int iconId)
	{
		m_nickName.text=nickName;
		m_city.text=city;
		m_level.text=level;
		m_plantIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_PLAYER,iconId);
	}
	
	private void OnAddFriendClick(GameObject item)
	{
		// FriendLayer reads this index against its cached recommendation list.
		int idx=gameObject.GetComponent<MenuGroupItem>().getIndex();
		m_friendLayer.OnAddFriendClick (idx);
	}
	
	private void OnSayHelloClick(GameObject item)
	{
		int idx=gameObject.GetComponent<MenuGroupItem>().getIndex();
		m_friendLayer.OnSayHelloClick (idx);
	}
}
