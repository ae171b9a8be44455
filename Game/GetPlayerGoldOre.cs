/*
 * An empty request and a response that returns GoldOreInfo entries at index 20.
 */
using System.Collections.Generic;


using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlayerGoldOreReq : RequestHead
{
}

[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlayerGoldOreResp : ResponseGameHead
{
	[JRCom_Field(fieldIndex = 20)]
	public List<GoldOreInfo> golds;
}
