/*
 * Requests a recharge order for a money type and amount. The response returns an order id, an
 * exchange rate, a pay type and a sign string. Unlike most messages here, both classes set
 * autoRetry to false.
 */
using TaltaNex.Communion;

[JRCom_Message(encrypt = true, autoRetry = false)]
public class GetRechargeOrderIdReq : RequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    public byte moneyType;

    [JRCom_Field(fieldIndex = 21)]
    public int requestAmount;
}
[JRCom_Message(encrypt = true, autoRetry = false)]
public class GetRechargeOrderIdResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
    public string orderId;

    [JRCom_Field(fieldIndex = 21)]
    public float exchangeRate;

    [JRCom_Field(fieldIndex = 22)]
    public byte payType;

    [JRCom_Field(fieldIndex = 23)]
    public string sign;
}
