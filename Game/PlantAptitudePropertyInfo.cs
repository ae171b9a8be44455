/*
 * Holds five float aptitudes, a short sumAptitude, a byte aptitudeGrade and a byte isBiggest,
 * tagged with fieldIndex 1 to 8. PlayerPlantDetailInfo.plantAptitudeInfo holds one of these.
 * Nothing here computes sumAptitude from the five floats.
 */
using TaltaNex.Communion;

public class PlantAptitudePropertyInfo
{
    [JRCom_FieldAttribute(fieldIndex = 1)]
    public float hpAptitude;
    [JRCom_FieldAttribute(fieldIndex = 2)]
    public float attackAptitude;
    [JRCom_FieldAttribute(fieldIndex = 3)]
    public float defenceAptitude;
    [JRCom_FieldAttribute(fieldIndex = 4)]
    public float weakenArmorAptitude;
    [JRCom_FieldAttribute(fieldIndex = 5)]
    public float critAptitude;
    [JRCom_FieldAttribute(fieldIndex = 6)]
    public short sumAptitude;
    [JRCom_FieldAttribute(fieldIndex = 7)]
    public byte aptitudeGrade;
    [JRCom_FieldAttribute(fieldIndex = 8)]
    public byte isBiggest;
}
