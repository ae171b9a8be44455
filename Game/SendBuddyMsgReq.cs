/*
 * Request to send a chat message to a friend, giving the target user's int id and the message
 * text.
 */
using TaltaNex.Communion;

/// <summary>
/// 发送好友聊天消息
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class SendBuddyMsgReq : RequestPlatformHead
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>玩家Id, 目标玩家Id</summary>
    public int dstUserId;

    [JRCom_Field(fieldIndex = 22)]
    /// <summary>聊天消息内容</summary>
    public string buddyMsgContent;
}
