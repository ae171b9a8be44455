/*
 * An empty request paired with a response whose single field, at index 20, holds a PlayerInfo.
 */
using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlayerInfoReq : RequestHead
{
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetPlayerInfoResp : ResponseGameHead
{
	[JRCom_Field(fieldIndex = 20)]
	public PlayerInfo playerInfo;
	}
