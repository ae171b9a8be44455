using TaltaNex.Communion;

/// <summary>
/// Summarises a PVP player by int id, nickname, byte gender, short headIcon and level, and int
/// rank, tagged with fieldIndex 0 to 5. These match PlayerInfo fields by name but under different
/// indices.
/// </summary>
public class PvpPlayerInfo
{
    [JRCom_FieldAttribute(fieldIndex = 0)]
    public int playerInfoId;
    [JRCom_FieldAttribute(fieldIndex = 1)]
    public string nickName;
    [JRCom_FieldAttribute(fieldIndex = 2)]
    public byte gender;
    [JRCom_FieldAttribute(fieldIndex = 3)]
    public short headIcon;
    [JRCom_FieldAttribute(fieldIndex = 4)]
    public short level;
    [JRCom_FieldAttribute(fieldIndex = 5)]
    public int rank;
}
