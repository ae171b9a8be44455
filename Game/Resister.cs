using TaltaNex.Communion;
using System.Collections.Generic;

/// <summary>
/// Identifies one NPC by playerInfoId, npcId, npcType and npcPos, and adds a byte is_crit and a
/// DeltaAffect list, tagged with fieldIndex 1 to 6. SettleInfo carries the same fields without
/// is_crit.
/// </summary>
public class Resister
{
    [JRCom_FieldAttribute(fieldIndex = 1)]
    public int playerInfoId;
    [JRCom_FieldAttribute(fieldIndex = 2)]
    public int npcId;
    [JRCom_FieldAttribute(fieldIndex = 3)]
    public byte npcType;
    [JRCom_FieldAttribute(fieldIndex = 4)]
    public byte npcPos;
    [JRCom_FieldAttribute(fieldIndex = 5)]
    public byte is_crit;
    [JRCom_FieldAttribute(fieldIndex = 6)]
    public List<DeltaAffect> deltaAffectList;
}
