/*
 * Reply to a VIP purchase, holding the single balance change it caused; retry is off.
 */
using TaltaNex.Communion;

/// <summary>
///  购买魔法VIP
/// </summary> 
[JRCom_Message(encrypt = true, autoRetry = false)]
public class PurchaseVIPResp : ResponseGameHead {
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>余额变化数据</summary>
    public BalanceInfo balanceInfo;
}
