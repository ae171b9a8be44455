/*
 * Reply to unlocking storage grid cells, returning one balance change at field index 22.
 */
using TaltaNex.Communion;

/// <summary>
/// 解锁仓库格子
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class UnlockGridResp : ResponseGameHead 
{
    [JRCom_Field(fieldIndex = 22)]
    /// <summary>余额变化</summary>
    public BalanceInfo balanceInfo;
}
