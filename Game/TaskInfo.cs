using TaltaNex.Communion;
using System.Collections.Generic;

/// <summary>
/// Describes a task by id, name, byte type, description, icon id, byte status, process string, byte
/// taskStar, int levelLimit and a PrizeInfo list. These fields are tagged with fieldIndex 0 to 9
/// without gaps.
/// </summary>
public class TaskInfo
{
    [JRCom_FieldAttribute(fieldIndex = 0x0)]
    public int taskId;
    [JRCom_FieldAttribute(fieldIndex = 0x1)]
    public string taskName;
    [JRCom_FieldAttribute(fieldIndex = 0x2)]
    public byte taskType;
    [JRCom_FieldAttribute(fieldIndex = 0x3)]
    public string taskDesc;
    [JRCom_FieldAttribute(fieldIndex = 4)]
    public int iconId;
    [JRCom_FieldAttribute(fieldIndex = 5)]
    public byte taskStatus;
    /// <summary>
    /// process is kept as a string, unlike the byte taskStatus and taskStar fields.
    /// </summary>
    [JRCom_FieldAttribute(fieldIndex = 6)]
    public string process;
    [JRCom_FieldAttribute(fieldIndex = 7)]
    public byte taskStar;
    [JRCom_FieldAttribute(fieldIndex = 8)]
    public int levelLimit;
    [JRCom_FieldAttribute(fieldIndex = 9)]
    public List<PrizeInfo> prize;
}
