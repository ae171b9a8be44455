/*
 * Shared constants and enums for the battle code. The int codes are compared against values
 * carried by NPCInfo, DeltaAffect and the battle data.
 */
using UnityEngine;

public class BattleConfig
{
    public readonly static Vector3 CenterPos = new Vector3(0, 0, 0);
	public const byte PK_DRAW_FLAG		   	=  1;  // 平局
	/// <summary>
	/// BattleNPC clamps rage to this value; BATTLE_MAX_RAGE holds the same number.
	/// </summary>
	public const int MaxRage = 100;

    public const float SideDistance = 5.5f;
    public const float ColDistance = 2.5f;
    public const float RowDistance = 4f;

    public enum BattleResult
    {
        win = 0,
        lose = 1,
        /// <summary>
        /// draw is 3, and no member has the value 2.
        /// </summary>
        draw = 3
    }

    public enum BattleSide
    {
        LeftSide,
        RightSide,
    }

    public enum BattleType
    {
        None,
        PVE_Normal = 1,
        PVE_Boss = 2,
        PVP_Normal = 3,
        /// <summary>
        /// The Record_ members continue after 3 and take the values 4, 5 and 6.
        /// </summary>
        Record_PVE_Normal,
        Record_PVE_Boss,
        Record_PVP_Normal
    }

    public enum BattleStep
    {
        Enter,
        Ready,
        Action,
        ArrayBuff,
        NextRound,
        Result,
        Quit,
    }

    public const int BATTLE_ACTION_NORMAL = 0;           //普通攻击
    public const int BATTLE_ACTION_SKILL = 1;            //技能攻击

    public const int BATTLE_MAX_RAGE = 100;

    public const int NPC_ATTACK_TYPE_MELEE = 1;              //近战s
    public const int NPC_ATTACK_TYPE_RAGE = 2;               //怒气攻击

    public const int NPC_USE_SKILL = 1;                      //使用技能
    /// <summary>
    /// These match NPCInfo.skillTarget: 1 is self, 2 the other side, 3 the caster's own side.
    /// calSkillPos returns the zero vector for any other code.
    /// </summary>
    public const int NPC_SKILL_TARGET_SELF = 1;              //技能对象 自身
    public const int NPC_SKILL_TARGET_SELFSIDE = 3;           //技能对象 己方
    public const int NPC_SKILL_TARGET_OTHERSIDE = 2;            //技能对象 敌方
    public const int NPC_SKILL_EFFECT_ONE = 1;                //技能 影响人数 1人
    /// <summary>
    /// calSkillPos treats any target count other than 5 as a single-target skill.
    /// </summary>
    public const int NPC_SKILL_EFFECT_ALL = 5;                //技能 影响人数 全部
    public const int NPC_SKILL_EXTEND_NONE = 0;              //技能 影响范围 无
    public const int NPC_SKILL_EXTEND_ROW = 1;                //技能 影响范围 行
    public const int NPC_SKILL_EXTEND_COL = 2;               //技能 影响范围 列 

    public const int NPC_NUMBER_DELTATYPE_HP = 1;                   
    public const int NPC_NUMBER_DELTATYPE_RAGE = 2;
    /// <summary>
    /// Both are 1, and they are compared separately against a delta's isShow and isCrit flags.
    /// </summary>
    public const int NPC_NUMBER_NEEDSHOW = 1;
    public const int NPC_NUMBER_CRI = 1;


    public const float NPC_MOVE_TIME = 0.2f;

    public enum ActionStep
    {
        InitUI = 0,
        Move = 1,
        AttackAni = 2,
        LoadSpellObj = 3,
        SpellObjAni = 4,
        Hit = 5,
        MoveBack = 6
    }

    public enum CharacterAnimation
    {					
        None,
        Idel,
        Attack,
        Defense,
        Dead,
        Skill,
    }
}
