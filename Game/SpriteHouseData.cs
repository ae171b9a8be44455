/*
 * Holds the player's plants for the sprite house as a list of user_plant, plus the number of
 * unlocked grids, in one lazily created instance. setPlayerSpriteHouse loads the list from server
 * data. The other methods find a plant by its playerPlantId or by list index and edit its info in
 * place, changing quality, equipped skills, skill levels and upgrade values. The two state methods
 * read study rules from PersistenceGameData and compare the required plant level with the plant's
 * current level. Index-based methods expect an index inside the current list.
 */
using System.Collections.Generic;
using TaltaNex;
using UnityEngine;

public class SpriteHouseData : AutoUpdateBase
{
    static private SpriteHouseData m_instance = null;
    int unlockGridsNum;

    List<user_plant> m_UserPlantList;

    SpriteHouseData()
    {
        m_UserPlantList = new List<user_plant>();
    }

    static public SpriteHouseData getInstance()
    {
        if (m_instance == null)
        {
            m_instance = new SpriteHouseData();
        }
        return m_instance;
    }

    static public void destroy()
    {
        if (m_instance == null)
        {
            return;
        }
        Debug.Log("SpriteHouseData destroy");
        m_instance = null;
    }
    public void setPlayerSpriteHouse(int unlockNum, List<PlayerPlantDetailInfo> infoList)
    {
        // A new list replaces the old one, so a list obtained earlier from getUserPlantList keeps
        // the previous plants.
        m_UserPlantList = new List<user_plant>();
        unlockGridsNum = unlockNum;
        foreach (PlayerPlantDetailInfo info in infoList)
        {
            user_plant plant = new user_plant(info);
            m_UserPlantList.Add(plant);
        }
    }
    public int GetUnlockGridsNum()
    {
        return unlockGridsNum;
    }
    public void removeUserPlant(string playerPlantId)
    {
        // Only the first plant with a matching id is removed, and the break ends the loop before
        // the shifted indices are read.
        for (int i = 0; i < m_UserPlantList.Count; i++)
        {
            if (m_UserPlantList[i].plantInfo.playerPlantId == playerPlantId)
            {
                m_UserPlantList.Remove(m_UserPlantList[i]);
                break;
            }
        }
    }

    public List<user_plant> getUserPlantList()
    {
        return m_UserPlantList;
    }
    /// <summary>
    /// Replaces the entry at idx and returns the same live list; an idx outside 0..Count-1 throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public List<user_plant> SetUserPlantByIdx(int idx, user_plant plant)
    {
        m_UserPlantList[idx] = plant;
        return m_UserPlantList;
    }

    /// <summary>
    /// Copies the quality fields one by one into the plant's existing plantQualityInfo, then stores
    /// the passive-skill cap as a byte, so values above 255 wrap.
    /// </summary>
    public void ChangePlantQuality(int idx, PlantQualityPropertyInfo qualityProperyInfo,int availablePassiveSkillMaxNum)
    {
        m_UserPlantList[idx].plantInfo.plantQualityInfo.plantAttack = qualityProperyInfo.plantAttack;
        m_UserPlantList[idx].plantInfo.plantQualityInfo.plantCrit = qualityProperyInfo.plantCrit;
        m_UserPlantList[idx].plantInfo.plantQualityInfo.plantDefence = qualityProperyInfo.plantDefence;
        m_UserPlantList[idx].plantInfo.plantQualityInfo.plantFighting = qualityProperyInfo.plantFighting;
        m_UserPlantList[idx].plantInfo.plantQualityInfo.plantHp = qualityProperyInfo.plantHp;
        m_UserPlantList[idx].plantInfo.plantQualityInfo.plantWeakenArmor = qualityProperyInfo.plantWeakenArmor;
        m_UserPlantList[idx].plantInfo.plantQualityInfo.quality = qualityProperyInfo.quality;
		m_UserPlantList[idx].plantInfo.availablePassiveSkillMaxNum = (byte)availablePassiveSkillMaxNum;
    }
    /// <summary>
    /// Makes the same copy as the overload above, logging a few values first, and leaves
    /// availablePassiveSkillMaxNum unchanged.
    /// </summary>
    public void ChangePlantQuality(int idx, PlantQualityPropertyInfo qualityProperyInfo)
    {
        Debug.Log(qualityProperyInfo.plantAttack + "," + qualityProperyInfo.plantCrit + "," + qualityProperyInfo.plantHp);
        m_UserPlantList[idx].plantInfo.plantQualityInfo.plantAttack = qualityProperyInfo.plantAttack;
        m_UserPlantList[idx].plantInfo.plantQualityInfo.plantCrit = qualityProperyInfo.plantCrit;
        m_UserPlantList[idx].plantInfo.plantQualityInfo.plantDefence = qualityProperyInfo.plantDefence;
        m_UserPlantList[idx].plantInfo.plantQualityInfo.plantFighting = qualityProperyInfo.plantFighting;
        m_UserPlantList[idx].plantInfo.plantQualityInfo.plantHp = qualityProperyInfo.plantHp;
        m_UserPlantList[idx].plantInfo.plantQualityInfo.plantWeakenArmor = qualityProperyInfo.plantWeakenArmor;
        m_UserPlantList[idx].plantInfo.plantQualityInfo.quality = qualityProperyInfo.quality;
    }
    public user_plant getUserPlantByPlayerPlantId(string playerPlantid)
    {
        foreach (user_plant m_plant in m_UserPlantList)
        {
            if (m_plant.plantInfo.playerPlantId == playerPlantid)
            {
                return m_plant;
            }
        }
        return null;
    }

    /// <summary>
    /// In one pass, skillId is marked as equipped and oldSkillId as not equipped. When both ids are
    /// the same, the second check runs last, so that skill ends with equip 0. Returns the plant, or
    /// null when no plant has that id.
    /// </summary>
    public user_plant ChangeSkillEquip(string plantPlayerId, int skillId, int oldSkillId)
    {
        for (int i = 0; i < m_UserPlantList.Count; i++)
        {
            if (m_UserPlantList[i].plantInfo.playerPlantId == plantPlayerId)
            {
                for (int j = 0; j < m_UserPlantList[i].plantInfo.currentSkillInfoList.Count; j++)
                {
                    if (m_UserPlantList[i].plantInfo.currentSkillInfoList[j].skillId == skillId)
                    {
                        m_UserPlantList[i].plantInfo.currentSkillInfoList[j].equip = 1;
                    }
                    if (m_UserPlantList[i].plantInfo.currentSkillInfoList[j].skillId == oldSkillId)
                    {
                        m_UserPlantList[i].plantInfo.currentSkillInfoList[j].equip = 0;
                    }
                }
                return m_UserPlantList[i];
            }
        }
        return null;
    }



    /// <summary>
    /// Appends a new level-1, unequipped skill with its icon taken from the skill table. It does
    /// not check whether the plant already has that skill, so repeated calls add duplicate entries.
    /// </summary>
    public user_plant AddUserPlantSkillStudy(string plantPlayerId, int skillId)
    {
        for (int i = 0; i < m_UserPlantList.Count; i++)
        {
            if (m_UserPlantList[i].plantInfo.playerPlantId == plantPlayerId)
            {
                Debug.Log(skillId);
                cap_plant_skill plant_skill = PersistenceGameData.getInstance().getPlantSkillById(skillId);
                SkillInfo skill = new SkillInfo();
                skill.equip = 0;
                skill.skillIconId = (short)plant_skill.skill_icon;
                skill.skillId = skillId;
                skill.skillLevel = 1;
                m_UserPlantList[i].plantInfo.currentSkillInfoList.Add(skill);
                return m_UserPlantList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Raises the first matching skill by one level. A plant without that skill comes back
    /// unchanged, and null means no plant matched.
    /// </summary>
    public user_plant AddUserPlantSkillLevel(string plantPlayerId, int skillId)
    {
        for (int i = 0; i < m_UserPlantList.Count; i++)
        {
            if (m_UserPlantList[i].plantInfo.playerPlantId == plantPlayerId)
            {
                for (int j = 0; j < m_UserPlantList[i].plantInfo.currentSkillInfoList.Count; j++)
                {
                    if (m_UserPlantList[i].plantInfo.currentSkillInfoList[j].skillId == skillId)
                    {
                        m_UserPlantList[i].plantInfo.currentSkillInfoList[j].skillLevel += 1;
                        return m_UserPlantList[i];
                    }
                }
                return m_UserPlantList[i];
            }
        }
        return null;
    }

    public void setPlantUpgradeInfo(PlayerPlantUpgradeInfo info)
    {
        // There is no break, so every plant with this id is updated; plantQualityInfo is assigned
        // from info itself rather than copied field by field.
        foreach (user_plant m_plant in m_UserPlantList)
        {
            if (m_plant.plantInfo.playerPlantId == info.playerPlantId)
            {
                m_plant.plantInfo.plantExp = info.exp;
                m_plant.plantInfo.expGap = info.expGap;
                m_plant.plantInfo.effortExp = info.effortExp;
                m_plant.plantInfo.plantLevel = info.level;
                m_plant.plantInfo.plantQualityInfo = info.plantQualityInfo;
            }
        }
    }

    /// <summary>
    /// A skill the plant lacks counts as level 1, which GetSkillUpgradeState then turns into a
    /// lookup of the level-2 rule.
    /// </summary>
    public int GetSkillLevel(int skillId, int plantIdx)
    {
        for (int i = 0; i < m_UserPlantList[plantIdx].plantInfo.currentSkillInfoList.Count; i++)
        {
            if (m_UserPlantList[plantIdx].plantInfo.currentSkillInfoList[i].skillId == skillId)
            {
                return m_UserPlantList[plantIdx].plantInfo.currentSkillInfoList[i].skillLevel;
            }
        }
        return 1;
    }
	//查询开始学习技能的条件是否满足
	public SkillStudyState GetSkillStudyState(int skillId, int idx)
	{
		// returnCode 1 means the plant meets the level-1 study rule. 2 means the plant level is
		// too low, and minLevel holds the level needed. 3 means no rule exists for the skill.
		SkillStudyState state = new SkillStudyState();
		cap_plant_skill_study skillStudy = PersistenceGameData.getInstance().getPlantSkillStudyById(skillId, 1);
		if(skillStudy != null)
		{
			int minLevel = skillStudy.study_plant_min_level;
			if(m_UserPlantList[idx].plantInfo.plantLevel >= minLevel)
			{
				state.returnCode = 1;
				return state;
			}
			state.returnCode = 2;
			state.minLevel = minLevel;
			return state;
		}
		state.returnCode = 3;
		return state;
	}
	//查询技能升级条件是否满足
	public SkillUpgradeState GetSkillUpgradeState(int skillId, int plantIdx)
	{
		SkillUpgradeState state = new SkillUpgradeState();
		int skillLevel = SpriteHouseData.getInstance().GetSkillLevel(skillId, plantIdx);
		// Looks up the rule for the next level: a skill at level 2 checks the level-3 row, and a
		// missing row (returnCode 3) means no further level is defined.
		cap_plant_skill_study skillStudy = PersistenceGameData.getInstance().getPlantSkillStudyById(skillId, skillLevel+1);
		if(skillStudy != null)
		{
			int minLevel = skillStudy.study_plant_min_level;
			if(m_UserPlantList[plantIdx].plantInfo.plantLevel >= minLevel)
			{
				state.returnCode = 1;
				return state;
			}
			state.returnCode = 2;
			state.minLevel = minLevel;
			return state;
		}
		state.returnCode = 3;
		return state;
	}

	
}
