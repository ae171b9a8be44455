/*
 * Pairs a byte days value with one nested PrizeInfo record.
 */
using TaltaNex.Communion;

public class ContinueLoginAwardInfo
{
	[JRCom_Field(fieldIndex = 0)]
	public byte days;

	[JRCom_Field(fieldIndex = 1)]
	public PrizeInfo prizeInfo;
}
