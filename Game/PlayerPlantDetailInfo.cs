/*
 * Describes one player plant: ids, nickname, icon, experience and level, anger, quality and
 * aptitude blocks, a skill list, sell price and a max-level byte. fieldIndex runs from 1 to 0x11
 * (17) but skips 5.
 */
using TaltaNex.Communion;
using System;
using System.Collections.Generic;

public class PlayerPlantDetailInfo
{
    [JRCom_FieldAttribute(fieldIndex = 1)]
    public string playerPlantId;
    [JRCom_FieldAttribute(fieldIndex = 2)]
    public int plantId;
    [JRCom_FieldAttribute(fieldIndex = 3)]
    public string nickName;
    [JRCom_FieldAttribute(fieldIndex = 4)]
    public short plantIconId;
    [JRCom_FieldAttribute(fieldIndex = 6)]
    public int plantExp;
    [JRCom_FieldAttribute(fieldIndex = 7)]
    public int expGap;
    [JRCom_FieldAttribute(fieldIndex = 8)]
    public int effortExp;
    [JRCom_FieldAttribute(fieldIndex = 9)]
    public short plantLevel;
    [JRCom_FieldAttribute(fieldIndex = 10)]
    public short plantAnger;
    /// <summary>
    /// Because of Obsolete, any code that reads or writes plantCurrentHp gets a compiler warning.
    /// The field still keeps fieldIndex 11 like the others.
    /// </summary>
    [JRCom_FieldAttribute(fieldIndex = 11), Obsolete("废弃字段")]
    public int plantCurrentHp;
    [JRCom_FieldAttribute(fieldIndex = 12)]
    public PlantQualityPropertyInfo plantQualityInfo;
    [JRCom_FieldAttribute(fieldIndex = 13)]
    public PlantAptitudePropertyInfo plantAptitudeInfo;
    /// <summary>
    /// availablePassiveSkillMaxNum is a byte from 0 to 255. Nothing here checks the size of
    /// currentSkillInfoList against it.
    /// </summary>
    [JRCom_FieldAttribute(fieldIndex = 14)]
    public byte availablePassiveSkillMaxNum;
    [JRCom_FieldAttribute(fieldIndex = 15)]
    public List<SkillInfo> currentSkillInfoList;
    [JRCom_FieldAttribute(fieldIndex = 0x10)]
    public int plantSellPrice;
    [JRCom_FieldAttribute(fieldIndex = 0x11)]
    public byte isReachMaxLevel;
}
