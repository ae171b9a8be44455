/// <summary>
/// Describes a buff with a byte type, short value, byte target and affected count, a string
/// affect_position, and bytes for continuing rounds and settlement time. These fields are tagged
/// with fieldIndex 1 to 7.
/// </summary>
public class SkillBuffEffect
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public byte buffType;
    /// <summary>
    /// buffValue is a short here, while NPCInfo.bufValue is a float. Assigning that float here
    /// therefore needs an explicit cast that drops any fraction.
    /// </summary>
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x2)]
    public short buffValue;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x3)]
    public byte buff_target;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x4)]
    public byte buff_affect_num;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x5)]
    public string affect_position;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x6)]
    public byte buff_continue_round;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x7)]
    public byte buff_settlement_time;
}
