/*
 * Same shape and indices 20 to 22 as VIPPrizeInfo, holding a VIP level's name and description.
 */
using TaltaNex;
using TaltaNex.Communion;

public class VipInfo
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
	public string vipName;
	/**
	 * VIP描述
	 **/
	[JRCom_FieldAttribute(fieldIndex = 22)]
	public string vipDesc;
}
