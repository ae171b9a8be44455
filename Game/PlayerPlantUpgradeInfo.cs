/// <summary>
/// Carries a plant's experience and level state together with an npcId and npcPos, an isUpGrade
/// byte, a PlantQualityPropertyInfo, a max-level byte and a deltaExp. These fields are tagged with
/// fieldIndex 1 to 0xb without gaps.
/// </summary>
public class PlayerPlantUpgradeInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public string playerPlantId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x2)]
    public int npcId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x3)]
    public byte npcPos;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x4)]
    public int exp;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x5)]
    public int expGap;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x6)]
    public int effortExp;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x7)]
    public short level;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x8)]
    public byte isUpGrade;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x9)]
    public PlantQualityPropertyInfo plantQualityInfo;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0xa)]
    public byte isReachMaxLevel;
    /// <summary>
    /// deltaExp is a short, limited to -32768 to 32767, while exp is an int.
    /// </summary>
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0xb)]
    public short deltaExp;
}
