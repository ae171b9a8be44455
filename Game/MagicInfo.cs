/*
 * Plain record of one magic item, holding an id, a short icon, a byte type, a sell price and
 * magicBuyBalance, under indices 0 to 4.
 */
using TaltaNex.Communion;

public class MagicInfo
{
	[JRCom_Field(fieldIndex = 0)]
	public int magicId;

	[JRCom_Field(fieldIndex = 1)]
	public short magicIconId;

	[JRCom_Field(fieldIndex = 2)]
	public byte magicType;

	[JRCom_Field(fieldIndex = 3)]
	public int magicSellPrice;

	[JRCom_Field(fieldIndex = 4)]
	public int magicBuyBalance;
}
