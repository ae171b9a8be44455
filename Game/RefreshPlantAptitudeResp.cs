/*
 * Reply to an aptitude reroll, returning the new quality properties, the changed aptitude
 * properties and the balance change for its cost.
 */
using TaltaNex.Communion;

/// <summary>
/// 更换植物资质
/// </summary>
[JRCom_Message(encrypt = true, autoRetry = true)]
public class RefreshPlantAptitudeResp : ResponseGameHead 
{
    [JRCom_Field(fieldIndex = 21)]
    /// <summary>植物品质属性改变信息</summary>
    public PlantQualityPropertyInfo plantQualityPropertyInfo;

    [JRCom_Field(fieldIndex = 22)]
    /// <summary>植物属性变化信息</summary>
    public PlantAptitudePropertyInfo plantAptitudePropertyInfo;

    [JRCom_Field(fieldIndex = 23)]
    /// <summary>余额变化</summary>
    public BalanceInfo balanceInfo;
}
