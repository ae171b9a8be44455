/*
 * Record for a temporary item whose eight fields carry fieldIndex 1 to 8 for the
 * TaltaNex.Communion attribute. The expiry time is held as a string, while type, quality and icon
 * id use narrow integer types.
 */
using TaltaNex;
using TaltaNex.Communion;

public class TempGoodsInfo
{    
	/**
	 * 临时物品ID
	 **/
	[JRCom_FieldAttribute(fieldIndex = 1)]
	public string tempGoodsId;
	/**
	 * 物品类型
	 **/
	[JRCom_FieldAttribute(fieldIndex = 2)]
	public byte tempGoodsType;
	/**
	 * 物品名称
	 **/
	[JRCom_FieldAttribute(fieldIndex = 3)]
	public string tempGoodsName;
	/**
	 * 物品数量
	 **/
	[JRCom_FieldAttribute(fieldIndex = 4)]
	public int tempGoodsNum;
	/**
	 * 物品品质
	 **/
	[JRCom_FieldAttribute(fieldIndex = 5)]
	public byte tempGoodsQuality;
	/**
	 * 物品图标Id
	 **/
	[JRCom_FieldAttribute(fieldIndex = 6)]
	public short tempGoodsIconId;
	/**
	 * 超时时间
	 **/
	[JRCom_FieldAttribute(fieldIndex = 7)]
	public string tempExpireDate;
	/**
	 * 物品描述
	 **/
	[JRCom_FieldAttribute(fieldIndex = 8)]
	public string tempGoodsDesc;
}
