/*
 * Plain record for one plant choice, holding an id, name and icon, byte attactType and family
 * codes, and a description, under indices 1 to 6.
 */
using TaltaNex.Communion;

public class ChoosePlantInfo
{
	[JRCom_Field(fieldIndex = 1)]
	public int plantId;

	[JRCom_Field(fieldIndex = 2)]
	public string plantName;

	[JRCom_Field(fieldIndex = 3)]
	public short plantIconId;

	[JRCom_Field(fieldIndex = 4)]
	public byte attactType;

	[JRCom_Field(fieldIndex = 5)]
	public byte family;

	[JRCom_Field(fieldIndex = 6)]
	public string plantDesc;
}
