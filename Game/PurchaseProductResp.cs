/*
 * Reply to a product purchase that returns its balance changes as a list, not as one BalanceInfo.
 */
using System.Collections.Generic;
using TaltaNex.Communion;

/// <summary>
///  购买指定商品
/// </summary> 
[JRCom_Message(encrypt = true, autoRetry = false)]
public class PurchaseProductResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 26)]
    /// <summary>余额变化数据</summary>
    public List<BalanceInfo> balanceInfoList;
}
