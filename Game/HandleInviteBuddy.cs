/*
 * Answers an invitation. The platform request names the other user, a byte handle value and the
 * message id, and the response returns a UserInfo.
 */
using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class HandleInviteBuddyReq : RequestPlatformHead
{
    [JRCom_Field(fieldIndex = 20)]
	public int dstUserId;

    [JRCom_Field(fieldIndex = 21)]
    public byte handle;

    [JRCom_Field(fieldIndex = 22)]
    public int msgId;
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class HandleInviteBuddyResp : BaseResponseHead
{
	[JRCom_Field(fieldIndex = 20)]
	public UserInfo userInfo;
	}
