/// <summary>
/// Describes a skill by int id, short level, short icon id and a byte equip, tagged with fieldIndex
/// 1 to 4. PlayerPlantDetailInfo.currentSkillInfoList holds these.
/// </summary>
public class SkillInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public int skillId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x2)]
    public short skillLevel;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x3)]
    public short skillIconId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x4)]
    public byte equip;
}
