/// <summary>
/// Carries one payment order's data: user and third-party ids with a token, the order and app ids,
/// the app version, the channel, the product id and name, prices and quantity, money and pay type,
/// Sign, a description and zoneId. These fields are tagged with fieldIndex 1 to 0x12 (18) without
/// gaps.
/// </summary>
public class PayInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public string appUserId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x2)]
    public string thirdUserId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x3)]
    public string thirdUserToken;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x4)]
    public string appOrderId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x5)]
    public string appId;
    /// <summary>
    /// appVersion is a short, while appVersionDetail holds the version as a string.
    /// </summary>
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x6)]
    public short appVersion;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x7)]
    public string appVersionDetail;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x8)]
    public string channelId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x9)]
    public int productId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0xa)]
    public string productName;
    /// <summary>
    /// unitPrice, totalPrice and productQuantity are separate int fields. Nothing in this class
    /// derives totalPrice from the other two.
    /// </summary>
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0xb)]
    public int unitPrice;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0xc)]
    public int totalPrice;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0xd)]
    public int productQuantity;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0xe)]
    public short moneyType;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0xf)]
    public byte payType;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x10)]
    public string Sign;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x11)]
    public string payDesc;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x12)]
    public short zoneId;
}
