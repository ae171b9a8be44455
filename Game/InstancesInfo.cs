/*
 * Identifies an instance by a byte id and a byte mode, under indices 20 and 21.
 */
using TaltaNex.Communion;

public class InstancesInfo
{
	[JRCom_Field(fieldIndex = 20)]
	public byte instancesId;

	[JRCom_Field(fieldIndex = 21)]
	public byte instancesMode;
}
