/*
 * Fills one charge offer cell from a ChargeInfo: its item icon, diamond count, a price label with
 * color markup, and a discount badge chosen by the discount value.
 */
using UnityEngine;

public class ManageChargeCell : MonoBehaviour {

	public const byte noDiscount = 10;
	
	public PlantIcon icon;
	public UISprite payOff;
	public UILabel diamondNum;
	public UILabel rmbNum;
	
	public void initChargeCell(ChargeInfo info)
	{
		icon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_ITEM, info.iconId);
		// A discount of 10 hides the badge, while any other value, such as 8, selects the sprite
		// Pay_off_8.
		if (((byte)info.discount) == noDiscount)
		{
			payOff.gameObject.SetActiveRecursively(false);
		}
		else
		{
			payOff.spriteName = "Pay_off_" + info.discount;
		}
		
		diamondNum.text = info.diamond.ToString();
		rmbNum.text = "[D7F4A9]" + StringInfo.getString(StringInfo.STR_ONLY_SELL) + "[-]  [FDE205]￥" + info.moneyRMB + "[-]";
	}
}
