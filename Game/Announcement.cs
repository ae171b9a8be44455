/*
 * Plain record for one announcement, with fields tagged by JRCom_Field indices 1 to 6 and no
 * behavior of its own.
 */
using TaltaNex.Communion;

public class Announcement
{
	[JRCom_Field(fieldIndex = 1)]
	public int id;

	[JRCom_Field(fieldIndex = 2)]
	public string title;

	[JRCom_Field(fieldIndex = 3)]
	public string content;

	[JRCom_Field(fieldIndex = 4)]
	public byte popup;

	[JRCom_Field(fieldIndex = 5)]
	public int backgroundImgId;

	[JRCom_Field(fieldIndex = 6)]
	public string imgUrl;
}
