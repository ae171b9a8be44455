/// <summary>
/// Pairs an int playerPlantId with a short actionType and a byte weatherId, tagged with fieldIndex
/// 0 to 2. In PlayerPlantDetailInfo, by contrast, playerPlantId is a string.
/// </summary>
public class PlantActionInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x0)]
    public int playerPlantId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public short actionType;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x2)]
    public byte weatherId;
}
