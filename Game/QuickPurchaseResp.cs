/*
 * Reply to a quick coin purchase: one balance change plus two separate stamina values, the
 * remaining count and the current count.
 */
using TaltaNex.Communion;

/// <summary>
/// 快速双击金币
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class QuickPurchaseResp : ResponseGameHead 
{
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>余额变化信息</summary>
    public BalanceInfo balanceInfo;

    [JRCom_Field(fieldIndex = 21)]
    /// <summary>剩余体力数量</summary>
    public int physicalNum;

    [JRCom_Field(fieldIndex = 22)]
    /// <summary>玩家当前体力数量</summary>
    public int currentPhysical;
}
