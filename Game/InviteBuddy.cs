/*
 * Sends an invitation with a target user id and message text. The response adds no fields of its
 * own.
 */
using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class InviteBuddyReq : RequestPlatformHead
{
    [JRCom_Field(fieldIndex = 20)]
    public int dstUserId;

    [JRCom_Field(fieldIndex = 21)]
    public string inviteMsg;
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class InviteBuddyResp : BaseResponseHead
{
}
