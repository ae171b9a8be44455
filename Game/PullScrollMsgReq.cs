/*
 * An encrypted, auto-retried request with no fields of its own.
 */
using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class PullScrollMsgReq : RequestHead
{
}
