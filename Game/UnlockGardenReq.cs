using TaltaNex.Communion;

/// <summary>
/// 解锁花园
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class UnlockGardenReq : RequestHead
{
}
