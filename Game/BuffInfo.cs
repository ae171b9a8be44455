/*
 * Pairs a byte buff type with a short value, under indices 20 and 21.
 */
using TaltaNex.Communion;

public class BuffInfo
{
	[JRCom_Field(fieldIndex = 20)]
	public byte buffType;

	[JRCom_Field(fieldIndex = 21)]
	public short buffValue;
}
