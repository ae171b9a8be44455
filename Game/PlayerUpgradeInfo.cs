using System.Collections.Generic;

/// <summary>
/// Carries a byte isUpgrade, level, exp, expGap, effortExp, maxHp and a PrizeInfo list, tagged with
/// fieldIndex 0 to 6. These fields match PlayerInfo fields by name but not by index: exp, for
/// example, is 2 here and 7 in PlayerInfo.
/// </summary>
public class PlayerUpgradeInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x0)]
    public byte isUpgrade;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public short level;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x2)]
    public int exp;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x3)]
    public int expGap;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x4)]
    public int effortExp;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x5)]
    public int maxHp;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x6)]
    public List<PrizeInfo> prizeInfo;
}
