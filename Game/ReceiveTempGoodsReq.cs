/*
 * Request to take one item out of temporary storage, naming it by its string id.
 */
using TaltaNex.Communion;

/// <summary>
/// 领取临时仓库物品
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class ReceiveTempGoodsReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>临时背包物品Id</summary>
    public string tempGoodsId;
}
