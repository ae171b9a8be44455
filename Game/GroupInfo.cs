/*
 * Pairs a group id with its name, under indices 1 and 2.
 */
using TaltaNex.Communion;

public class GroupInfo
{
	[JRCom_Field(fieldIndex = 1)]
	public int GroupId;

	[JRCom_Field(fieldIndex = 2)]
	public string GroupName;
}
