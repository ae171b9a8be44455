/*
 * An empty request and a response that carries the player array and stage lists.
 * GetPlayerGameInitialInfoResp also holds these list types.
 */
using System.Collections.Generic;

using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlayerInstancesProcessReq : RequestHead
{
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlayerInstancesProcessResp : ResponseGameHead
{
	[JRCom_Field(fieldIndex = 22)]
	public List<PlayerArrayInfo> playerArrayInfoList;

	[JRCom_Field(fieldIndex = 23)]
    public List<InstancesStageInfo> instancesFinishMaxDepthInfoList;
	}
