/*
 * Holds one VIP card slot's name, description and price labels, which can be filled, shown or
 * hidden with all their children.
 */
using UnityEngine;

public class VIPShopItem : MonoBehaviour {
	public UILabel m_itemName;
	public UILabel m_itemDesc;
	public UILabel m_itemPrice;
	
	public void SetItemText(string name,string desc ,string price)
	{
		m_itemName.text = name;
		m_itemDesc.text = desc;
		m_itemPrice.text = price;
	}
	
	public void ShowSelf()
	{
		this.gameObject.SetActiveRecursively(true);
	}
	public void HideSelf()
	{
	    this.gameObject.SetActiveRecursively(false);
	}
}
