/*
 * VIP level, prize name and description, tagged with field indices 20 to 22 instead of starting
 * from 0 or 1.
 */
using TaltaNex;
using TaltaNex.Communion;

public class VIPPrizeInfo
{    
	/**
	 * VIP等级
	 **/
	[JRCom_FieldAttribute(fieldIndex = 20)]
	public short vipLevel;
	/**
	 * VIP名称
	 **/
	[JRCom_FieldAttribute(fieldIndex = 21)]
	public string vipPrizeName;
	/**
	 * VIP描述
	 **/
	[JRCom_FieldAttribute(fieldIndex = 22)]
	public string vipPrizeDesc;
}
