/*
 * An empty request and a response that carries PlayerVIPInfo and a VipInfo list, at indices 21 and
 * 22.
 */
using System.Collections.Generic;


using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetVIPInfoReq : RequestHead
{
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetVIPInfoResp : ResponseGameHead
{
	[JRCom_Field(fieldIndex = 21)]
	public PlayerVIPInfo playerVIPInfo;

	[JRCom_Field(fieldIndex = 22)]
	public List<VipInfo> vipInfoList;
	}
