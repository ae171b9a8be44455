using TaltaNex.Communion;

/// <summary>
/// 使用花园魔法效果或影响
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class UseGardenMagicResp : ResponseGameHead
{
}
