using TaltaNex.Communion;

/// <summary>
/// Describes a product by id, name, short and detailed descriptions, a float discount, minimum
/// player level and VIP, pay type, price and discounted price, icon, type and quality. These fields
/// are tagged with fieldIndex 1 to 13 without gaps.
/// </summary>
public class ProductInfo
{
    [JRCom_FieldAttribute(fieldIndex = 0x01)]
    public int productId;
    [JRCom_FieldAttribute(fieldIndex = 2)]
    public string productName;
    [JRCom_FieldAttribute(fieldIndex = 3)]
    public string productSimpleDesc;
    [JRCom_FieldAttribute(fieldIndex = 4)]
    public string productDetailDescrption;
    [JRCom_FieldAttribute(fieldIndex = 5)]
    public float productDiscount;
    [JRCom_FieldAttribute(fieldIndex = 6)]
    public short playerMinLevel;
    [JRCom_FieldAttribute(fieldIndex = 7)]
    public short playerMinVip;
    [JRCom_FieldAttribute(fieldIndex = 8)]
    public byte productPayType;
    /// <summary>
    /// productPrice and discountProductPrice are separate ints. Nothing here applies
    /// productDiscount to productPrice to get the second value.
    /// </summary>
    [JRCom_FieldAttribute(fieldIndex = 9)]
    public int productPrice;
    [JRCom_FieldAttribute(fieldIndex = 10)]
    public int discountProductPrice;
    [JRCom_FieldAttribute(fieldIndex = 11)]
    public short productIconId;
    [JRCom_FieldAttribute(fieldIndex = 12)]
    public byte productType;
    [JRCom_FieldAttribute(fieldIndex = 13)]
    public byte productQuilty;
}
