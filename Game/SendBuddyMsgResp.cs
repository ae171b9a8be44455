using TaltaNex.Communion;

/// <summary>
/// 发送好友聊天消息
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class SendBuddyMsgResp : ResponseGameHead
{

}
