/// <summary>
/// Pairs a MagicInfo with an int magicNum, tagged with fieldIndex 0 and 1.
/// </summary>
public class PlayerMagicInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x0)]
    public MagicInfo magicInfo;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public int magicNum;
}
