/*
 * Reply to using a storage magic, returning a text summary of the magic's effect.
 */
using TaltaNex.Communion;

/// <summary>
/// 使用仓库魔法
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class UseRepoMagicResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>魔法影响概要</summary>
    public string magicAffectDesc;
}
