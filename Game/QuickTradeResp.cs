/*
 * Reply to a quick trade, giving the currency change at field index 23.
 */
using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = false)]
public class QuickTradeResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 23)]
    /// <summary>货币信息</summary>
    public BalanceInfo balanceInfo;
}
