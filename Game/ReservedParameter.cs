/// <summary>
/// Holds a string Key and Value pair like Params, but tagged with fieldIndex 0 and 1 instead of 1
/// and 2.
/// </summary>
public class ReservedParameter
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x0)]
    public string Key;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public string Value;
}
