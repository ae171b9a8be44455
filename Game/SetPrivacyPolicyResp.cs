using TaltaNex.Communion;

/// <summary>
/// 设置隐私策略
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class SetPrivacyPolicyResp : ResponseGameHead 
{
}
