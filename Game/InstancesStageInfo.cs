/*
 * Adds a byte stageId to a nested InstancesInfo to name one stage.
 */
using TaltaNex.Communion;

public class InstancesStageInfo
{
	[JRCom_Field(fieldIndex = 20)]
	public InstancesInfo instancesInfo;

	[JRCom_Field(fieldIndex = 21)]
	public byte stageId;
}
