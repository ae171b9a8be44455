/*
 * Reply to learning a skill, returning the balance change and the plant's updated quality
 * properties.
 */
using TaltaNex.Communion;

/// <summary>
/// 技能学习
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class SkillStudyResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 20)]
    /// <summary>余额变化</summary>
    public BalanceInfo balanceInfo;

    [JRCom_Field(fieldIndex = 21)]
    /// <summary>植物品质属性改变信息</summary>
    public PlantQualityPropertyInfo plantQualityPropertyInfo;
}
