/*
 * Request to use a storage magic, identified by its int magic id at field 21.
 */
using TaltaNex.Communion;

/// <summary>
/// 使用仓库魔法
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class UseRepoMagicReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>使用魔法Id</summary>
    public int magicId;
}
