/// <summary>
/// Pairs a Materiallnfo with an int materialNum, tagged with fieldIndex 0 and 1.
/// </summary>
public class PlayerMateriallnfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x0)]
    public Materiallnfo materiallnfo;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public int materialNum;
}
