/*
 * Holds one NPC's data as public fields, each tagged through JRCom_FieldAttribute with a
 * fieldIndex. The indices run without gaps from 20 to 41, written partly in decimal and partly in
 * hex, so 30 equals 0x1e and 40 equals 0x28. PKInfo keeps two lists of these objects, one for each
 * side.
 */
using TaltaNex.Communion;

/// <summary>
/// NPC的信息扩展
/// </summary>
public class NPCInfo
{
    /// <summary>
    /// fieldIndex 20 is the same value as 0x14, so the next field's 0x15 (21) follows it directly.
    /// </summary>
    [JRCom_FieldAttribute(fieldIndex = 20)]
    public int playerInfoId;
    [JRCom_FieldAttribute(fieldIndex = 0x15)]
    public int npcId;
    [JRCom_FieldAttribute(fieldIndex = 0x16)]
    public byte npcType;
    [JRCom_FieldAttribute(fieldIndex = 0x17)]
    public string npcName;
    [JRCom_FieldAttribute(fieldIndex = 0x18)]
    public byte attackType;
    [JRCom_FieldAttribute(fieldIndex = 0x19)]
    public byte family;
    [JRCom_FieldAttribute(fieldIndex = 0x1a)]
    public byte npcQuality;
    [JRCom_FieldAttribute(fieldIndex = 0x1b)]
    public byte npcPos;
    [JRCom_FieldAttribute(fieldIndex = 0x1c)]
    public int npcIconId;
    [JRCom_FieldAttribute(fieldIndex = 0x1d)]
    public int maxHp;
    [JRCom_FieldAttribute(fieldIndex = 30)]
    public short activeSkillId;
    [JRCom_FieldAttribute(fieldIndex = 0x1f)]
    public byte skillTarget;
    [JRCom_FieldAttribute(fieldIndex = 0x20)]
    public short activeSkillLevel;
    [JRCom_FieldAttribute(fieldIndex = 0x21)]
    public byte skillAffectTargetNum;
    [JRCom_FieldAttribute(fieldIndex = 0x22)]
    public byte skillAffectExtend;
    [JRCom_FieldAttribute(fieldIndex = 0x23)]
    public short npcLevel;
    [JRCom_FieldAttribute(fieldIndex = 0x24)]
    public short defaultAnger;
    [JRCom_FieldAttribute(fieldIndex = 0x25)]
    public int defaultHp;
    [JRCom_FieldAttribute(fieldIndex = 0x26)]
    public byte bufTarget;
    [JRCom_FieldAttribute(fieldIndex = 0x27)]
    public byte bufTargetNum;
    [JRCom_FieldAttribute(fieldIndex = 40)]
    public byte bufType;
    /// <summary>
    /// bufValue is the only float here. Every other numeric field is a byte, short or int, so each
    /// byte field holds only 0 to 255.
    /// </summary>
    [JRCom_FieldAttribute(fieldIndex = 0x29)]
    public float bufValue;
}
