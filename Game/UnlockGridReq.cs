using TaltaNex.Communion;

/// <summary>
/// 解锁仓库格子
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class UnlockGridReq : RequestHead
{
    /// <summary>
    /// A byte, so at most 255 slots per request.
    /// </summary>
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>解锁格子数量</summary>
    public byte unlockNum;

    /// <summary>
    /// IB_REPO or IB_GARDEN, sent as an int.
    /// </summary>
    [JRCom_Field(fieldIndex = 22)]
    /// <summary>解锁格子类型 IB_REPO 或 IB_GARDEN</summary>
    public int repoType;
}
