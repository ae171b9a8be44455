using TaltaNex.Communion;
using System.Collections.Generic;

/// <summary>
/// Holds one round's BattleInfo list and SettleInfo list, tagged with fieldIndex 0x15 and 0x17, so
/// 0x16 is unused.
/// </summary>
public class RoundInfo
{
    [JRCom_FieldAttribute(fieldIndex = 0x15)]
    public List<BattleInfo> battleInfoList;
    [JRCom_FieldAttribute(fieldIndex = 0x17)]
    public List<SettleInfo> npcSettleInfoList;
}
