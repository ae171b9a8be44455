/*
 * Holds three messages, all with autoRetry off: GetPromItemResp with no fields, an empty platform
 * request for system messages, and that request's response with a MessageInfo list.
 */
using System.Collections.Generic;

using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = false)]
public class GetPromItemResp : BaseResponseHead
{
}
[JRCom_Message(encrypt = true, autoRetry = false)]
public class GetSystemMsgReq : RequestPlatformHead
{
}
[JRCom_Message(encrypt = true, autoRetry = false)]
public class GetSystemMsgResp : BaseResponseHead
{
	[JRCom_Field(fieldIndex = 20)]
	public List<MessageInfo> buddyMsgList;
}
