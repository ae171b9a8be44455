using TaltaNex.Communion;

/// <summary>
/// Gives a ranking entry's player id, icon id, nickname, short level, byte gender, city string and
/// byte camp, tagged with fieldIndex 1 to 7. PlayerLevelListInfo wraps one of these together with
/// its rank.
/// </summary>
public class PlayerRankListInfo
{
    [JRCom_FieldAttribute(fieldIndex = 1)]
    public int playerInfoId;
    [JRCom_FieldAttribute(fieldIndex = 2)]
    public int userIconId;
    [JRCom_FieldAttribute(fieldIndex = 3)]
    public string nickName;
    [JRCom_FieldAttribute(fieldIndex = 4)]
    public short playerLevel;
    [JRCom_FieldAttribute(fieldIndex = 5)]
    public byte playerGender;
    [JRCom_FieldAttribute(fieldIndex = 6)]
    public string city;
    [JRCom_FieldAttribute(fieldIndex = 7)]
    public byte camp;
}
