/*
 * Pairs a plant id with its first receive time, which is kept as a string.
 */
using TaltaNex.Communion;

public class HandBookInfo
{
	[JRCom_Field(fieldIndex = 0)]
	public int plantId;

	[JRCom_Field(fieldIndex = 1)]
	public string firstReceiveTime;
}
