/// <summary>
/// Holds a byte quality, the int fields fighting, hp, attack and defence, the float fields weaken
/// armor and crit, and a byte isBiggest. Both PlayerPlantDetailInfo and PlayerPlantUpgradeInfo
/// embed one of these.
/// </summary>
public class PlantQualityPropertyInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public byte quality;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x2)]
    public int plantFighting;
    /// <summary>
    /// fieldIndex jumps from 2 to 5 here, so no field of this class uses 3 or 4.
    /// </summary>
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x5)]
    public int plantHp;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x6)]
    public int plantAttack;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x7)]
    public int plantDefence;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x8)]
    public float plantWeakenArmor;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x9)]
    public float plantCrit;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 10)]
    public byte isBiggest;
}
