/*
 * On click, calls Purchase on the UIShopLayer taken from mAnchor, which Start fetches.
 */
using UnityEngine;

public class Purchase : MonoBehaviour 
{
	public GameObject mAnchor;
	
	private UIShopLayer mShop;
	
	void Start () 
	{
		this.mShop = mAnchor.GetComponent<UIShopLayer>();
	}
	
	void Update () 
	{
				
	}
	
	void OnClick()
	{
		this.mShop.Purchase();
	}
}
