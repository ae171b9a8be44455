/// <summary>
/// Skill screen values: states as SpriteHouseData returns them (DataConfig.SKILL_*), natures as
/// DataConfig's, consume type = radio index + 1, study = skill level 1, equip flag 1, 1 + 3 slots.
/// </summary>
public enum SKILL_CONSUME_TYPE
{
    MAGIC = 1,
    DIAMOND = 2
}

public enum SKILL_STUDY_STATE
{
    CAN_DO = DataConfig.SKILL_CAN_UPGRADE,
    PLANT_LEVEL_NOT_ARRIVE = DataConfig.SKILL_UPGRADE_NOT_ARRIVE_MIN_LEVEL
}

public enum SKILL_UPDATE_STATE
{
    CAN_DO = DataConfig.SKILL_CAN_UPGRADE,
    PLANT_LEVEL_NOT_ARRIVE = DataConfig.SKILL_UPGRADE_NOT_ARRIVE_MIN_LEVEL
}

public enum SKILL_OPERATOR_TYPE
{
    STUDY = 1
}

public enum SKILL_LEVEL
{
    MIN = 1
}

public enum SKILL_EQUIP_STATE
{
    SKILL_EQUIP = 1
}

public enum PLANT_SKILL_NATURE
{
    PLANT_SKILL_NATURE_ACTIVE = DataConfig.SKILL_NATURE_INIITATIVE,
    PLANT_SKILL_NATURE_PASSIVE = DataConfig.SKILL_NATURE_PASSIVE
}

public enum SLOT_NUM
{
    TOTAL_NUM = 4
}
