/*
 * Request to buy a quantity of one product, which is named by its id and type; autoRetry is off.
 */
using TaltaNex.Communion;

/// <summary>
/// 购买指定商品
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class PurchaseProductReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>商品id</summary>
    public int productId;

    [JRCom_Field(fieldIndex = 21)]
    /// <summary>商品类型</summary>
    public byte productType;

    /// <summary>
    /// buyNum is a short, so a quantity above 32767 cannot be sent.
    /// </summary>
    [JRCom_Field(fieldIndex = 23)]
    /// <summary>购买数量</summary>
    public short buyNum;
}
