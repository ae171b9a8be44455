/*
 * Pairs an identify string with an int modVer, under indices 1 and 2.
 */
using TaltaNex.Communion;

public class ModInfo
{
	[JRCom_Field(fieldIndex = 1)]
	public string identify;

	[JRCom_Field(fieldIndex = 2)]
	public int modVer;
}
