/*
 * Carries a msgCount for the pair srcUserId and dstUserId, plus the int fields reserved1 and
 * reserved2.
 */
using TaltaNex.Communion;

public class MessageNotify
{
	[JRCom_Field(fieldIndex = 1)]
	public int srcUserId;

	[JRCom_Field(fieldIndex = 2)]
	public int dstUserId;

	[JRCom_Field(fieldIndex = 3)]
	public int msgCount;

	[JRCom_Field(fieldIndex = 4)]
	public int reserved1;

	[JRCom_Field(fieldIndex = 5)]
	public int reserved2;
}
