/*
 * Sets the privacy policy as one byte, which its comment links to access to storage.
 */
using TaltaNex.Communion;

/// <summary>
/// 设置隐私策略
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class SetPrivacyPolicyReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>允许访问仓库</summary>
    public byte privacyPolicy;
}
