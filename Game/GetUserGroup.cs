/*
 * An encrypted, auto-retried pair of request and response, both without fields of their own.
 */
using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetUserGroupReq : RequestHead
{
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetUserGroupResp : ResponseGameHead
{
}
