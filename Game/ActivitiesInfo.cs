/*
 * Holds one activity record in public fields, each tagged with a JRCom_Field index, and has no
 * logic; prizeInfoList nests PrizeInfo records.
 */
using System.Collections.Generic;
using TaltaNex.Communion;

public class ActivitiesInfo
{
	[JRCom_Field(fieldIndex = 20)]
	public int playerInfoId;

	[JRCom_Field(fieldIndex = 21)]
	public int activitiesId;

	/// <summary>
	/// bizType is tagged 23, so no field in this class carries index 22; the indices run 20, 21 and
	/// then 23 to 32.
	/// </summary>
	[JRCom_Field(fieldIndex = 23)]
	public byte bizType;

	[JRCom_Field(fieldIndex = 24)]
	public string activitiesName;

	[JRCom_Field(fieldIndex = 25)]
	public short activitiesIcon;

	[JRCom_Field(fieldIndex = 26)]
	public string activitiesDesc;

	[JRCom_Field(fieldIndex = 27)]
	public long beginTime;

	[JRCom_Field(fieldIndex = 28)]
	public long endTime;

	[JRCom_Field(fieldIndex = 29)]
	public int currentProcess;

	[JRCom_Field(fieldIndex = 30)]
	public int targetNum;

	[JRCom_Field(fieldIndex = 31)]
	public int activitiesStatus;

	[JRCom_Field(fieldIndex = 32)]
	public List<PrizeInfo> prizeInfoList;
}
