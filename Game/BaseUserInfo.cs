/*
 * Plain profile record with fourteen public fields under JRCom_Field indices 1 to 14; Birthday,
 * CreateTime and ModifyTime are carried as strings, not DateTime values.
 */
using TaltaNex.Communion;

public class BaseUserInfo
{
	[JRCom_Field(fieldIndex = 1)]
	public int UserId;

	[JRCom_Field(fieldIndex = 2)]
	public string UserName;

	[JRCom_Field(fieldIndex = 3)]
	public string Nickname;

	[JRCom_Field(fieldIndex = 4)]
	public string RealName;

	/// <summary>
	/// Sex is a byte code, so it holds 0 to 255, and Privacy below is the same kind of byte field.
	/// </summary>
	[JRCom_Field(fieldIndex = 5)]
	public byte Sex;

	[JRCom_Field(fieldIndex = 6)]
	public string Birthday;

	[JRCom_Field(fieldIndex = 7)]
	public string PortraitId;

	[JRCom_Field(fieldIndex = 8)]
	public string Signature;

	[JRCom_Field(fieldIndex = 9)]
	public string Desc;

	[JRCom_Field(fieldIndex = 10)]
	public string Email;

	[JRCom_Field(fieldIndex = 11)]
	public short Telephone;

	[JRCom_Field(fieldIndex = 12)]
	public byte Privacy;

	[JRCom_Field(fieldIndex = 13)]
	public string CreateTime;

	[JRCom_Field(fieldIndex = 14)]
	public string ModifyTime;
}
