/*
 * Reply to a skill upgrade: a result code as a byte, the balance change and the plant's updated
 * quality properties.
 */
using TaltaNex.Communion;

/// <summary>
/// 技能升级
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class UpgradeSkillResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>升级结果 </summary>
    public byte upgradeResult;

    [JRCom_Field(fieldIndex = 23)]
    /// <summary>余额变化</summary>
    public BalanceInfo balanceInfo;

    [JRCom_Field(fieldIndex = 24)]
    /// <summary>techne属性信息</summary>
    public PlantQualityPropertyInfo plantQualityPropertyInfo;
}
