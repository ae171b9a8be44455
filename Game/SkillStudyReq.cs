/*
 * Request for one plant to learn a skill, either as a new skill or in place of an old one, with a
 * consumption type.
 */
using TaltaNex.Communion;

//<summary>
/// 技能学习
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class SkillStudyReq : RequestHead 
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>玩家植物Id</summary>
    public string playerPlantId;

    [JRCom_Field(fieldIndex = 22)]
    /// <summary>0学习新技能，1替换旧技能</summary>
    public byte operType;

    [JRCom_Field(fieldIndex = 23)]
    /// <summary>技能学习消耗类型</summary>
    public byte consumeType;

    [JRCom_Field(fieldIndex = 24)]
    /// <summary>技能Id</summary>
    public int studySkillId;

    /// <summary>
    /// Per the comment on operType, this names the skill to be replaced when operType is 1.
    /// </summary>
    [JRCom_Field(fieldIndex = 25)]
    /// <summary>被替换技能Id</summary>
    public int replacedSkillId;
}
