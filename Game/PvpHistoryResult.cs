using TaltaNex.Communion;

/// <summary>
/// Records one PVP history entry: a time string, the bytes active and pkResult, the other player's
/// nickname, preRank and postRank as ints, and a short deltaExp. These fields are tagged with
/// fieldIndex 0 to 6.
/// </summary>
public class PvpHistoryResult
{
    [JRCom_FieldAttribute(fieldIndex = 0)]
    public string time;
    [JRCom_FieldAttribute(fieldIndex = 1)]
    public byte active;
    [JRCom_FieldAttribute(fieldIndex = 2)]
    public byte pkResult;
    [JRCom_FieldAttribute(fieldIndex = 3)]
    public string otherNickName;
    [JRCom_FieldAttribute(fieldIndex = 4)]
    public int preRank;
    [JRCom_FieldAttribute(fieldIndex = 5)]
    public int postRank;
    [JRCom_FieldAttribute(fieldIndex = 6)]
    public short deltaExp;
}
