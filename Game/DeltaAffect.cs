/*
 * One change entry made of a byte type, an int value, and the byte flags isShow and isCrit.
 */
using TaltaNex.Communion;

public class DeltaAffect
{
	[JRCom_Field(fieldIndex = 1)]
	public byte deltaType;

	[JRCom_Field(fieldIndex = 2)]
	public int deltaValue;

	[JRCom_Field(fieldIndex = 3)]
	public byte isShow;

	[JRCom_Field(fieldIndex = 4)]
	public byte isCrit;
}
