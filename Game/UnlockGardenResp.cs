/*
 * Reply to unlocking a garden, returning the balance changes as a list; the matching request has
 * no fields.
 */
using System.Collections.Generic;
using TaltaNex.Communion;

/// <summary>
/// 解锁花园
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class UnlockGardenResp : ResponseGameHead 
{
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>余额变化</summary>
    public List<BalanceInfo> balanceInfoList;
}
