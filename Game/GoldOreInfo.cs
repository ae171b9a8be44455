/*
 * Plain record of one ore entry, holding a byte id and level, a name, an icon, a short
 * openLevelLimit and step, a byte oreStatus and a long leftTime, under indices 1 to 8.
 */
using TaltaNex.Communion;

public class GoldOreInfo
{
	[JRCom_Field(fieldIndex = 1)]
	public byte oreId;

	[JRCom_Field(fieldIndex = 2)]
	public string oreName;

	[JRCom_Field(fieldIndex = 3)]
	public int iconId;

	[JRCom_Field(fieldIndex = 4)]
	public byte level;

	[JRCom_Field(fieldIndex = 5)]
	public short openLevelLimit;

	[JRCom_Field(fieldIndex = 6)]
	public short step;

	[JRCom_Field(fieldIndex = 7)]
	public byte oreStatus;

	[JRCom_Field(fieldIndex = 8)]
	public long leftTime;
}
