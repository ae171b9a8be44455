/// <summary>
/// Describes a prize by id, name, small and big icon ids and an int prizeNum, tagged with
/// fieldIndex 0 to 4. PlayerUpgradeInfo and TaskInfo both hold lists of these.
/// </summary>
public class PrizeInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x0)]
    public int prizeId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public string prizeName;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x2)]
    public int prizeSmallIconId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x3)]
    public int prizeBigIconId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x4)]
    public int prizeNum;
}
