using TaltaNex.Communion;
using System.Collections.Generic;

/// <summary>
/// Identifies an NPC by playerInfoId, npcId, npcType and npcPos, and pairs it with a DeltaAffect
/// list. RoundInfo.npcSettleInfoList holds a list of these.
/// </summary>
public class SettleInfo
{
    [JRCom_FieldAttribute(fieldIndex = 0x01)]
    public int playerInfoId;
    [JRCom_FieldAttribute(fieldIndex = 0x02)]
    public int npcId;
    [JRCom_FieldAttribute(fieldIndex = 3)]
    public byte npcType; //npc类型
    [JRCom_FieldAttribute(fieldIndex = 4)]
    public byte npcPos; //NPC所在站位
    [JRCom_FieldAttribute(fieldIndex = 5)]
    public List<DeltaAffect> deltaAffectList; //属性变化列表
}
