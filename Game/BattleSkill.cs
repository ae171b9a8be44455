/*
 * Wraps a spawned skill model. SkillAnimation supplies its length, prelude and optional sound, and
 * playAnimation activates the model, plays the sound and returns that length without starting any
 * clip itself.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(SkillAnimation))] 
public class BattleSkill : MonoBehaviour {
	
	private SkillAnimation m_SkillAnimation;
	
	void Awake()
	{
		m_SkillAnimation = GetComponent<SkillAnimation>();
	}
	
	public SkillAnimation getSkillAnimation(){
		return m_SkillAnimation;
	}
	
	public float playAnimationWithDelay(float delay)
	{
		// Only the root is activated now; the returned length excludes the delay.
		gameObject.active = true;
		StartCoroutine(delayPlayAnimation(delay));
		
		return m_SkillAnimation.Animation_Length;
	}
	
	IEnumerator delayPlayAnimation(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		playAnimation();
	}
	
	public float playAnimation()
	{	
		gameObject.SetActiveRecursively(true);
		
		if(m_SkillAnimation.Skill_Sound != null)
		{
			SoundPlayer.getInstance().playSoundEffectByClip(m_SkillAnimation.Skill_Sound);
		}
		
		return m_SkillAnimation.Animation_Length;
	}
}
