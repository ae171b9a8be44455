using UnityEngine;

/// <summary>
/// Settings of a skill effect, set on its prefab; BattleSkill plays it for Animation_Length
/// seconds and BattleAction lands the hit Attack_Prelude seconds after it starts.
/// </summary>
public class SkillAnimation : MonoBehaviour
{
	public float Animation_Length;
	public float Attack_Prelude;
	public AudioClip Skill_Sound;
}
