/*
 * Stages one battle turn for a single attacking NPC as coroutines that a caller yields on.
 * initBattleAction must run first. It resolves each attacker and resister entry of the BattleInfo
 * to a BattleNPC through BattleProcess, and the resulting lists keep the same indexes as
 * attackerList and resisterList so each NPC's deltas can be matched by position. meleeAttack,
 * rageAttack and skillAttack each play the attacker's animation, wait for its prelude and apply
 * the hp and rage deltas. They then drive defense, death or idle animations on the targets and
 * show or hide the family effect through BattleUI. calSkillPos places the loaded skill model for
 * skillAttack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleAction : MonoBehaviour {
	
	BattleInfo m_ActionInfo = null;
	BattleUI m_BattleUI = null;
	
	BattleNPC m_AttackerNpc = null;
	/// <summary>
	/// Filled in attackerList order and read only by skillAttack, which applies each ally's deltas
	/// by the same index.
	/// </summary>
	List<BattleNPC> m_AttackerNpcList = null;
	/// <summary>
	/// Filled in resisterList order. Index 0 is treated as the main target, so every attack
	/// coroutine and calSkillPos need at least one resister.
	/// </summary>
	List<BattleNPC> m_DefenserNpcList = null;
	
	public void initBattleAction(BattleInfo actionInfo,BattleNPC npcInfo,BattleUI battleui)
	{
		m_ActionInfo = actionInfo;
		m_BattleUI = battleui;
		
		m_AttackerNpcList = new List<BattleNPC>();
		m_DefenserNpcList = new List<BattleNPC>();
		
		m_AttackerNpc = npcInfo;
		
		for(int i = 0;i < m_ActionInfo.attackerList.Count;i++)
		{
			// The NPC is looked up by owner id and formation slot and added whatever comes back,
			// so the list stays index-aligned with the source list.
			BattleNPC npc = BattleProcess.getInstance().getBattleNpc(m_ActionInfo.attackerList[i].playerInfoId,
				m_ActionInfo.attackerList[i].npcPos);
			
			m_AttackerNpcList.Add(npc);
		}
		
		for(int i = 0;i < m_ActionInfo.resisterList.Count;i++)
		{
			BattleNPC npc = BattleProcess.getInstance().getBattleNpc(m_ActionInfo.resisterList[i].playerInfoId,
				m_ActionInfo.resisterList[i].npcPos);
			
			m_DefenserNpcList.Add(npc);
		}	
	}
	
	public IEnumerator meleeAttack()
	{
		//attack animation move
		Vector3 attackOldPos = m_AttackerNpc.getGameObject().transform.position;
		// The attacker runs to the first defender and stops 2 units away on the x axis. If the
		// resister belongs to the left player the stop point is defender x + 2, otherwise x − 2; a
		// left defender at x = −4 gives a stop at x = −2.
		Vector3 attackNewPos = m_DefenserNpcList[0].getGameObject().transform.position;
		
		if(BattleProcess.getInstance().isLeftPlayer(m_ActionInfo.resisterList[0].playerInfoId))
		{
			attackNewPos.x += 2f;
		}
		else
		{
			attackNewPos.x -= 2f;
		}
		
		iTween.MoveTo(m_AttackerNpc.getGameObject(),attackNewPos,0.2f);
		
		// The tween takes 0.2 s, so this 0.3 s wait lets it finish before the attack clip starts.
		yield return new WaitForSeconds(0.3f);
		
		
		// showFamilyEffect always receives the left-side family first, so the argument order flips
		// with the attacker's side.
		if(m_AttackerNpc.getSide() == BattleConfig.BattleSide.LeftSide)
		{
			m_BattleUI.showFamilyEffect(m_AttackerNpc.getNpcFamily(),m_DefenserNpcList[0].getNpcFamily());
		}
		else
		{
			m_BattleUI.showFamilyEffect(m_DefenserNpcList[0].getNpcFamily(),m_AttackerNpc.getNpcFamily());
		}
		
		//play attacker animation
		float actionTime = m_AttackerNpc.playAnimation(BattleConfig.CharacterAnimation.Attack);
		
		// Deltas are applied only after Attack_Prelude, so bars and numbers change at the hit
		// point of the animation rather than at its start.
		yield return new WaitForSeconds(m_AttackerNpc.getPlantAnimation().Attack_Prelude);
		
		//calculate hp and rage
		m_AttackerNpc.affectHpAndRage(m_ActionInfo.attacker.deltaAffectList);
		// Melee changes only the first resister; any further resisterList entries are ignored
		// here.
		m_DefenserNpcList[0].affectHpAndRage(m_ActionInfo.resisterList[0].deltaAffectList);

		//play defenser animation		
		float defTime = m_DefenserNpcList[0].playAnimation(BattleConfig.CharacterAnimation.Defense);
		
		//play defenser animation
		if(m_DefenserNpcList[0].getCurrectHp() <= 0)
		{
			//play dead animation
			float deadTime = m_DefenserNpcList[0].playAnimationWithDelay(BattleConfig.CharacterAnimation.Dead,defTime + 0.1f);
			// Both delays count from this moment instead of chaining. With a 0.5 s defense clip
			// and a 1.0 s death clip, Dead starts at 0.6 s and the NPC is deactivated at 1.1 s.
			m_DefenserNpcList[0].destoryNPCWithDelay(deadTime + 0.1f);
		}
		else
		{
			// A survivor returns to its looping idle once the defense clip's length has passed.
			m_DefenserNpcList[0].playAnimationWithDelay(BattleConfig.CharacterAnimation.Idel,defTime);
		}
		
		// actionTime is the full attack clip length, but counting starts after the prelude. The
		// attacker therefore holds until at least 0.1 s past the clip's end.
		yield return new WaitForSeconds(actionTime + 0.1f);
		
		//play idle animation
		m_AttackerNpc.playAnimation(BattleConfig.CharacterAnimation.Idel);
		
		//attack animation move return
		iTween.MoveTo(m_AttackerNpc.getGameObject(),attackOldPos,0.2f);
		
		// Lets the 0.2 s return tween finish before the family effect is hidden.
		yield return new WaitForSeconds(0.2f);
		
		m_BattleUI.hideFamilyEffect();
		
		yield return new WaitForSeconds(0.2f);
	}
	
	/// <summary>
	/// Works like meleeAttack but without movement, and it hits every resolved defender. The family
	/// effect uses only the first defender's family.
	/// </summary>
	public IEnumerator rageAttack()
	{
		Debug.Log(m_AttackerNpc.getNpcId() + " start rage attack");
		
		//play attacker animation
		float actionTime = m_AttackerNpc.playAnimation(BattleConfig.CharacterAnimation.Attack);
		yield return new WaitForSeconds(m_AttackerNpc.getPlantAnimation().Attack_Prelude);
		
		if(m_AttackerNpc.getSide() == BattleConfig.BattleSide.LeftSide)
		{
			m_BattleUI.showFamilyEffect(m_AttackerNpc.getNpcFamily(),m_DefenserNpcList[0].getNpcFamily());
		}
		else
		{
			m_BattleUI.showFamilyEffect(m_DefenserNpcList[0].getNpcFamily(),m_AttackerNpc.getNpcFamily());
		}
		
		//calculate hp and rage
		m_AttackerNpc.affectHpAndRage(m_ActionInfo.attacker.deltaAffectList);
		for(int i =0;i < m_DefenserNpcList.Count;i++)
		{
			// Index i of the defender list and of resisterList refer to the same NPC, because
			// initBattleAction built the list in that order.
			m_DefenserNpcList[i].affectHpAndRage(m_ActionInfo.resisterList[i].deltaAffectList);
		}

		//play defenser animation	
		foreach(BattleNPC defenser in m_DefenserNpcList)
		{
			float defTime = defenser.playAnimation(BattleConfig.CharacterAnimation.Defense);
			
			//play defenser animation
			if(defenser.getCurrectHp() <= 0)
			{
				//play dead animation
				float deadTime = defenser.playAnimationWithDelay(BattleConfig.CharacterAnimation.Dead,defTime + 0.1f);
				defenser.destoryNPCWithDelay(deadTime + 0.1f);
			}
			else
			{
				defenser.playAnimationWithDelay(BattleConfig.CharacterAnimation.Idel,defTime);
			}
		}
		
		// Waits the full attack clip length counted from after the prelude. The defense and death
		// timers scheduled above run alongside the rest of the attacker's clip.
		yield return new WaitForSeconds(actionTime);
		
		//play idle animation
		m_AttackerNpc.playAnimation(BattleConfig.CharacterAnimation.Idel);
		
		m_BattleUI.hideFamilyEffect();
		
		yield return new WaitForSeconds(0.4f);
	}
	
	public IEnumerator skillAttack()
	{		
		// Loads the model for the attacker's active skill id and waits for the loader's coroutine.
		// When no object comes back, the whole sequence is skipped and only the final 0.4 s wait
		// runs, so no hp or rage change is applied.
		TaltaNex.Resource.JRModelLoader skillObjLoader = new TaltaNex.Resource.JRModelLoader(m_AttackerNpc.getActiveSkillId());
		yield return StartCoroutine(skillObjLoader.createGameObject());
		GameObject skillObject = skillObjLoader.getGameObject();
		
		// The model stays hidden while the attacker plays its own Skill clip.
		if(skillObject != null)
			skillObject.SetActiveRecursively(false);
		
		if(skillObject != null)
		{
			float attackTime = m_AttackerNpc.playAnimation(BattleConfig.CharacterAnimation.Skill);
			
			yield return new WaitForSeconds(attackTime + 0.1f);
			
			// The family effect is shown only for skills aimed at the other side, while
			// hideFamilyEffect below runs for every target type.
			if(m_AttackerNpc.getActiveSkillTarget() == BattleConfig.NPC_SKILL_TARGET_OTHERSIDE)
			{
				if(m_AttackerNpc.getSide() == BattleConfig.BattleSide.LeftSide)
				{
					m_BattleUI.showFamilyEffect(m_AttackerNpc.getNpcFamily(),m_DefenserNpcList[0].getNpcFamily());
				}
				else
				{
					m_BattleUI.showFamilyEffect(m_DefenserNpcList[0].getNpcFamily(),m_AttackerNpc.getNpcFamily());
				}
			}
			
			m_AttackerNpc.playAnimation(BattleConfig.CharacterAnimation.Idel);
			
			skillObject.SetActiveRecursively(true);
			
			if(m_AttackerNpc.getSide() == BattleConfig.BattleSide.LeftSide)
			{
				// The model is turned 90 degrees about the y axis for a left-side caster and 270
				// degrees for a right-side one, so the two sides face opposite ways.
				skillObject.transform.Rotate(new Vector3(0.0f,1.0f,0.0f),90);
				m_BattleUI.showLeftSkill(m_AttackerNpc.getActiveSkillId(),m_AttackerNpc.getNpcIconId(),m_AttackerNpc.getNpcName());
			}
			else
			{
				skillObject.transform.Rotate(new Vector3(0.0f,1.0f,0.0f),270);
				m_BattleUI.showRightSkill(m_AttackerNpc.getActiveSkillId(),m_AttackerNpc.getNpcIconId(),m_AttackerNpc.getNpcName());
			}
			
			Vector3 skillPos = calSkillPos(m_AttackerNpc,m_AttackerNpc.getSide());
			
			skillObject.transform.position = skillPos;
			
			skillObject.SetActiveRecursively(true);
			
			// Adding BattleSkill also adds SkillAnimation through RequireComponent if the model
			// lacks one. Its prelude and length drive the waits below.
			BattleSkill skill = skillObject.AddComponent<BattleSkill>();
			float skillTime = skill.playAnimation();
			
			yield return new WaitForSeconds(skill.getSkillAnimation().Attack_Prelude);
			
			// The caster gets its deltas first, then each ally in attackerList, then each
			// defender, each matched by index to its BattleInfo entry.
			m_AttackerNpc.affectHpAndRage(m_ActionInfo.attacker.deltaAffectList);
			for(int i = 0;i < m_AttackerNpcList.Count;i++)
			{
				m_AttackerNpcList[i].affectHpAndRage(m_ActionInfo.attackerList[i].deltaAffectList);
			}
			
			for(int i = 0;i < m_DefenserNpcList.Count;i++)
			{
				m_DefenserNpcList[i].affectHpAndRage(m_ActionInfo.resisterList[i].deltaAffectList);
				
				float defenseTime = m_DefenserNpcList[i].playAnimation(BattleConfig.CharacterAnimation.Defense);
				
				if(m_DefenserNpcList[i].getCurrectHp() <= 0)
				{
					//play dead animation
					float deadTime = m_DefenserNpcList[i].playAnimationWithDelay(BattleConfig.CharacterAnimation.Dead,defenseTime + 0.1f);
					m_DefenserNpcList[i].destoryNPCWithDelay(deadTime + 0.1f);
				}
				else
				{
					// A survivor idles after the defense clip plus 0.1 s, whereas melee and rage
					// use the clip length alone.
					m_DefenserNpcList[i].playAnimationWithDelay(BattleConfig.CharacterAnimation.Idel,defenseTime + 0.1f);
				}
			}
			
			// Waits out the rest of the skill animation. With a length of 2.0 s and a prelude of
			// 0.6 s this is 1.4 s, so the model is destroyed when its animation ends.
			yield return new WaitForSeconds(skillTime - skill.getSkillAnimation().Attack_Prelude);
			
			m_BattleUI.hideFamilyEffect();
			GameObject.Destroy(skillObject);
		}
		
		yield return new WaitForSeconds(0.4f);
	}
	
	/// <summary>
	/// Picks where the skill model appears from the caster's target type, target count and extend.
	/// Self-targeted skills sit on the caster. Skills that hit a whole side go to x = ±5.5: a left
	/// caster hitting the other side gets +5.5 and a right caster −5.5, and the signs flip for
	/// own-side skills. Single-target skills start from the first defender (other side) or the
	/// caster (own side). A target code matching none of the constants leaves the zero vector.
	/// </summary>
	private Vector3 calSkillPos(BattleNPC attackNpc,BattleConfig.BattleSide spellSide)
	{
		Vector3 skillPos = new Vector3();
		
		if(attackNpc.getActiveSkillTarget() == BattleConfig.NPC_SKILL_TARGET_SELF)
		{
	 		skillPos = attackNpc.getGameObject().transform.position;
		}
		else if(attackNpc.getActiveSkillTarget() == BattleConfig.NPC_SKILL_TARGET_OTHERSIDE)
		{
			if(attackNpc.getSkillAffectTargetNum() == BattleConfig.NPC_SKILL_EFFECT_ALL)
			{
				skillPos = BattleConfig.CenterPos;
				
				if(spellSide == BattleConfig.BattleSide.LeftSide)
				{
					skillPos.x = BattleConfig.SideDistance;
				}
				else
				{
					skillPos.x =  -BattleConfig.SideDistance;
				}
			}
			else
			{
				// Extend is read from m_AttackerNpc rather than attackNpc; the only caller passes
				// m_AttackerNpc, so the two agree. Row keeps the target's x and y and sets z to 0.
				if(m_AttackerNpc.getActiveSkillExtend() == BattleConfig.NPC_SKILL_EXTEND_NONE)
				{
					skillPos = m_DefenserNpcList[0].getGameObject().transform.position;
				}
				else if(m_AttackerNpc.getActiveSkillExtend() == BattleConfig.NPC_SKILL_EXTEND_ROW)
				{
					skillPos = m_DefenserNpcList[0].getGameObject().transform.position;
					skillPos.z = 0;
				}
				else if(m_AttackerNpc.getActiveSkillExtend() == BattleConfig.NPC_SKILL_EXTEND_COL)
				{
					skillPos = m_DefenserNpcList[0].getGameObject().transform.position;
				
					if(spellSide == BattleConfig.BattleSide.LeftSide)
					{
						
						// Column keeps the first defender's y and z and fixes x: 3 for a left
						// caster, −3 for a right one.
						skillPos.x = 3f;
					}
					else
					{
						skillPos.x = -3f;
					}
				}
			}
		}
		else if(attackNpc.getActiveSkillTarget() == BattleConfig.NPC_SKILL_TARGET_SELFSIDE)
		{
			if(attackNpc.getSkillAffectTargetNum() == BattleConfig.NPC_SKILL_EFFECT_ALL)
			{
				// Starts from the origin; CenterPos is also zero, but this branch does not read
				// it.
				skillPos = new Vector3();
				
				if(spellSide == BattleConfig.BattleSide.LeftSide)
				{
					skillPos.x = -BattleConfig.SideDistance;
				}
				else
				{
					skillPos.x = BattleConfig.SideDistance;
				}
			}
			else
			{
				if(m_AttackerNpc.getActiveSkillExtend() == BattleConfig.NPC_SKILL_EXTEND_NONE)
				{
					skillPos = attackNpc.getGameObject().transform.position;
				}
				else if(m_AttackerNpc.getActiveSkillExtend() == BattleConfig.NPC_SKILL_EXTEND_ROW)
				{
					skillPos = attackNpc.getGameObject().transform.position;
					skillPos.z = 0;
				}
				else if(m_AttackerNpc.getActiveSkillExtend() == BattleConfig.NPC_SKILL_EXTEND_COL)
				{
					skillPos = attackNpc.getGameObject().transform.position;
				
					if(spellSide == BattleConfig.BattleSide.LeftSide)
					{
						// Mirrors the other-side column case: a left caster gets x = −3 and a
						// right caster x = 3.
						skillPos.x = -3f;
					}
					else
					{
						skillPos.x = 3f;
					}
				}
			}
		}
		
		return skillPos;
	}
}
