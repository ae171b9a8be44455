/*
 * Plain chat message record holding sender and receiver ids, Avarta and Level ints, the content, a
 * string MsgTime, a byte Type, a duration and a Reserved1 string, under indices 1 to 10.
 */
using TaltaNex.Communion;

public class MessageInfo
{
	[JRCom_Field(fieldIndex = 1)]
	public int MsgId;

	[JRCom_Field(fieldIndex = 2)]
	public int SrcUserId;

	[JRCom_Field(fieldIndex = 3)]
	public int DstUserId;

	[JRCom_Field(fieldIndex = 4)]
	public int Avarta;

	[JRCom_Field(fieldIndex = 5)]
	public int Level;

	[JRCom_Field(fieldIndex = 6)]
	public string MsgContent;

	[JRCom_Field(fieldIndex = 7)]
	public string MsgTime;

	[JRCom_Field(fieldIndex = 8)]
	public byte Type;

	[JRCom_Field(fieldIndex = 9)]
	public int duration;

	[JRCom_Field(fieldIndex = 10)]
	public string Reserved1;
}
