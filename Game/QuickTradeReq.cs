/*
 * Request for a quick trade of goods, naming the goods by a string id together with a type code
 * and a count.
 */
using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = false)]
public class QuickTradeReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>商品ID</summary>
    public string goodsId;

    [JRCom_Field(fieldIndex = 22)]
    /// <summary>商品类型</summary>
    public byte goodsType;

    [JRCom_Field(fieldIndex = 23)]
    /// <summary>商品数量</summary>
    public int goodsNum;
}
