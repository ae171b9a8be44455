/*
 * Starts a PK against NPCs with the chosen player arrays and a stage. The response returns the PK
 * result, lottery prizes, plant level updates and a guide id. autoRetry is off for both classes.
 */
using System.Collections.Generic;


using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = false)]
public class PKNPCReq : RequestHead
{
    [JRCom_Field(fieldIndex = 22)]
    public List<PlayerArrayInfo> palyerArrayInfoList;

    [JRCom_Field(fieldIndex = 23)]
	public InstancesStageInfo instancesStageInfo;
}
[JRCom_Message(encrypt = true, autoRetry = false)]
public class PKNPCResp : ResponseGameHead
{
	[JRCom_Field(fieldIndex = 22)]
	public PKInfo pkInfo;
	
	[JRCom_Field(fieldIndex = 24)]
	public List<PrizeInfo> pkLotteryPrizeInfoList;
	
	/// <summary>
	/// The response's indices skip 23 and 25.
	/// </summary>
	[JRCom_Field(fieldIndex = 26)]
	public List<PlayerPlantUpgradeInfo> livePlantLeveInfoList;

	[JRCom_Field(fieldIndex = 27)]
	public short guide_id;
}
