/*
 * Level as a byte, with a gift pack id and name; field indices start at 0.
 */
using TaltaNex;
using TaltaNex.Communion;

public class UserActiveAwardInfo
{    
	/**
	 * 等级
	 **/
	[JRCom_FieldAttribute(fieldIndex = 0)]
	public byte level;
	/**
	 * 礼包Id
	 **/
	[JRCom_FieldAttribute(fieldIndex = 1)]
	public int awardPrizeId;
	/**
	 * 礼包名称
	 **/
	[JRCom_FieldAttribute(fieldIndex = 2)]
	public string prizeName;
}
