/*
 * Reply to claiming a temporary storage item; it returns only the quantity that remains.
 */
using TaltaNex.Communion;

/// <summary>
/// 领取临时仓库物品
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class ReceiveTempGoodsResp : ResponseGameHead 
{
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>剩余数量</summary>
    public int residualNum;
}
