/*
 * Fills one friend row with city, portrait, level and nickname, and forwards its message and
 * delete clicks to FriendLayer with the row index from the sibling MenuGroupItem.
 */
using UnityEngine;

public class FriendsListNode : MonoBehaviour {
	public FriendLayer m_friendLayer;
	public UILabel m_cityName;
	public PlantIcon m_plantIcon;
	public UILabel m_level;
	public UILabel m_nickName;

	public void SetInfo(string cityName,int id,string level,string nickName,bool haveNews)
	{
		m_cityName.text=cityName;
		m_plantIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_PLAYER,id);
		m_level.text=level;
		m_nickName.text=nickName;
	}
	
	void Start () {
		
	}
	
	void Update () {
	
	}
	
	private void OnMessageClick(GameObject item)
	{
		int idx=gameObject.GetComponent<MenuGroupItem>().getIndex();
		m_friendLayer.OnMessageClick (idx);
	}
	
	private void OnDeleteClick(GameObject item)
	{
		// The index must match the row's position in FriendData's friend list, which OnDeleteClick
		// looks up.
		int idx=gameObject.GetComponent<MenuGroupItem>().getIndex();
		Debug.Log(idx);
		m_friendLayer.OnDeleteClick (idx);
	}
	            
}
