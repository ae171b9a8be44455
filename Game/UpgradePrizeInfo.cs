/*
 * Prize name, count and icon id, indexed from 0; the count is a byte, so 0 to 255.
 */
using TaltaNex;
using TaltaNex.Communion;

public class UpgradePrizeInfo
{    
	/**
	 * 奖励名称
	 **/
	[JRCom_FieldAttribute(fieldIndex = 0)]
	public string prizeName;
	/**
	 * 奖励数量
	 **/
	[JRCom_FieldAttribute(fieldIndex = 1)]
	public byte prizeNum;
	/**
	 * 奖励icon
	 **/
	[JRCom_FieldAttribute(fieldIndex = 2)]
	public int prizeIcon;
}
