/*
 * Shows one material entry: an item-type icon looked up by id, with its count as text.
 */
using UnityEngine;

public class UIMaterialListItem : MonoBehaviour
{
	public PlantIcon m_icon;
	public UILabel m_num;
	
	public UIMaterialListItem()
	{
		
	}
	
	public void ShowInfo(int icon, int num)
	{
		m_icon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_ITEM, icon);
		m_num.text = string.Empty + num;
	}
}
