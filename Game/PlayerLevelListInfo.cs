/// <summary>
/// Pairs a PlayerRankListInfo with a short rank, tagged with fieldIndex 1 and 2.
/// </summary>
public class PlayerLevelListInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public PlayerRankListInfo playerRankListInfo;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x2)]
    public short rank;
}
