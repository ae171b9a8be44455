/*
 * Plain mail record holding an id, a title, the sender's id and nickname, the content, and a send
 * time kept as a string.
 */
using TaltaNex.Communion;

public class MailInfo
{
	[JRCom_Field(fieldIndex = 1)]
	public int mailId;

	[JRCom_Field(fieldIndex = 2)]
	public string title;

	[JRCom_Field(fieldIndex = 3)]
	public int senderId;

	[JRCom_Field(fieldIndex = 4)]
	public string nickname;

	[JRCom_Field(fieldIndex = 5)]
	public string content;

	[JRCom_Field(fieldIndex = 6)]
	public string sendTime;
}
