/*
 * Wraps a single log description string under JRCom_Field index 1.
 */
using TaltaNex.Communion;

public class GardenLogInfo
{
	[JRCom_Field(fieldIndex = 1)]
	public string logDesc;
}
