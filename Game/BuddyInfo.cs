/*
 * Plain buddy entry with an id, name, icon and signature under JRCom_Field indices 1 to 4.
 */
using TaltaNex.Communion;

public class BuddyInfo
{
	[JRCom_Field(fieldIndex = 1)]
	public int UserId;

	[JRCom_Field(fieldIndex = 2)]
	public string UserName;

	[JRCom_Field(fieldIndex = 3)]
	public string UserIcon;

	[JRCom_Field(fieldIndex = 4)]
	public string Signature;
}
