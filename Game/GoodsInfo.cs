/*
 * Plain record of one goods entry, holding an id, name, icon, count and a byte isShow flag, under
 * indices 20 to 24.
 */
using TaltaNex.Communion;

public class GoodsInfo
{
	[JRCom_Field(fieldIndex = 20)]
	public int goodsId;

	[JRCom_Field(fieldIndex = 21)]
	public string goodsName;

	[JRCom_Field(fieldIndex = 22)]
	public int goodsIcon;

	[JRCom_Field(fieldIndex = 23)]
	public int goodsNum;

	[JRCom_Field(fieldIndex = 24)]
	public byte isShow;
}
