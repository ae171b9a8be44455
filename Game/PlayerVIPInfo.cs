using System.Collections.Generic;

/// <summary>
/// Holds a short vipLevel, three int diamond amounts, a description, a long VIPResidualDays and a
/// MagicInfo list named VIPCardInfoList, tagged with fieldIndex 1 to 7.
/// </summary>
public class PlayerVIPInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public short vipLevel;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x2)]
    public int currentDiamondAmount;
    /// <summary>
    /// No member computes a difference between requireDiamondAmount and currentDiamondAmount; both
    /// are stored as plain fields.
    /// </summary>
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x3)]
    public int requireDiamondAmount;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x4)]
    public int currentDiamondAmountTotal;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x5)]
    public string vipDesc;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x6)]
    public long VIPResidualDays;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x7)]
    public List<MagicInfo> VIPCardInfoList;
}
