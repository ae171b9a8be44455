/*
 * Plain record of one charge option, holding an icon, a money amount, a diamond count, a byte
 * discount and a Reserved1 string.
 */
using TaltaNex.Communion;

public class ChargeInfo
{
	[JRCom_Field(fieldIndex = 20)]
	public int iconId;

	[JRCom_Field(fieldIndex = 21)]
	public int moneyRMB;

	[JRCom_Field(fieldIndex = 22)]
	public int diamond;

	[JRCom_Field(fieldIndex = 23)]
	public byte discount;

	[JRCom_Field(fieldIndex = 24)]
	public string Reserved1;
}
