/*
 * Request to upgrade one skill of one plant, naming the plant and the skill and giving a cost type
 * used for billing.
 */
using TaltaNex.Communion;

/// <summary>
/// 技能升级
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class UpgradeSkillReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>玩家植物Id</summary>
    public string playerPlantId;

    [JRCom_Field(fieldIndex = 22)]
    /// <summary>技能Id</summary>
    public int skillId;

    [JRCom_Field(fieldIndex = 23)]
    /// <summary>消费类型，用于计费判断</summary>
    public byte costType;
}
