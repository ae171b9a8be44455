/*
 * Reply to a quality reroll, giving the new quality properties, the balance change and the new
 * passive skill limit.
 */
using TaltaNex.Communion;

/// <summary>
/// 更换植物品质
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = false)]
public class RefreshPlantQualityResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>植物品质属性改变信息</summary>
    public PlantQualityPropertyInfo plantQualityPropertyInfo;

    [JRCom_Field(fieldIndex = 23)]
    /// <summary>余额变化</summary>
    public BalanceInfo balanceInfo;

    [JRCom_Field(fieldIndex = 24)]
    /// <summary>允许携带的被动技能数量</summary>
    public byte availablePassiveSkillMaxNum;
}
