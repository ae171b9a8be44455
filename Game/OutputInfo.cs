/// <summary>
/// Pairs an int playerPlantId with a string outputName, tagged with fieldIndex 0 and 1.
/// </summary>
public class OutputInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x0)]
    public int playerPlantId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public string outputName;
}
