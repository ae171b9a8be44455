/// <summary>
/// Holds one string Key and Value pair, tagged with fieldIndex 1 and 2.
/// </summary>
public class Params
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public string Key;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x2)]
    public string Value;
}
