/*
 * Loops a plant model through its idle, attack, defense, dead and skill clips, showing the
 * matching effect objects from the sibling PlantAnimation component for each. Update starts the
 * coroutine whenever no cycle is running. The coroutine plays each clip, waits out its length, and
 * clears the flag at the end so the next frame starts a new cycle. Before each clip every effect
 * group is switched off, so only the current clip's effects stay visible.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Animation))]
[RequireComponent(typeof(PlantAnimation))]
public class LoginPlantAnimation : MonoBehaviour {
 	/// <summary>
 	/// Set before the coroutine starts, so Update does not launch a new, overlapping cycle on every
 	/// frame.
 	/// </summary>
 	private bool m_Playing;
 	private PlantAnimation m_PlantAnimation;
 	
 	// Use this for initialization
 	void Start () {
 		m_Playing = false;
 		// The RequireComponent attribute guarantees this component exists on the same object.
 		m_PlantAnimation = GetComponent<PlantAnimation>();
 	}
 	
 	// Update is called once per frame
 	void Update () {
 		if(!m_Playing)
 		{
 			m_Playing = true;
 		    StartCoroutine(playAllAnimation());
 		}
 	}
 	
 	private IEnumerator playAllAnimation()
	{
 		float time = 0.0f;
 		
 		time = playAnimation(BattleConfig.CharacterAnimation.Idel);
 
 		yield return new WaitForSeconds(time);
		time = playAnimation(BattleConfig.CharacterAnimation.Attack);

		yield return new WaitForSeconds(time);
		time = playAnimation(BattleConfig.CharacterAnimation.Defense);
		
		yield return new WaitForSeconds(time);
		time = playAnimation(BattleConfig.CharacterAnimation.Dead);

		yield return new WaitForSeconds(time);
		time = playAnimation(BattleConfig.CharacterAnimation.Skill);
		
		yield return new WaitForSeconds(time);
		
		m_Playing = false;
	}

	/// <summary>
	/// Returns the clip length in seconds so the caller waits exactly one clip. Any value outside
	/// the five cases activates nothing and returns 0, so that wait ends at once.
	/// </summary>
	private float playAnimation(BattleConfig.CharacterAnimation playanimation)
	{
		deactiveAllObjects();
		float returntime = 0.0f;
		
		switch(playanimation)
		{
		case BattleConfig.CharacterAnimation.Idel:
			activeObjects(m_PlantAnimation.Idle_Effect_Objects);
			// The length is read by state name, so these names must match the clips on the
			// Animation component.
			returntime = animation["idle"].length;
			animation.Play("idle");
			break;
			
		case BattleConfig.CharacterAnimation.Attack:
			activeObjects(m_PlantAnimation.Attack_Effect_Objects);
			returntime = animation["attack"].length;
			animation.Play("attack");
			break;
			
		case BattleConfig.CharacterAnimation.Defense:
			activeObjects(m_PlantAnimation.Defense_Effect_Objects);
			returntime = animation["defense"].length;
			animation.Play("defense");
			break;
			
		case BattleConfig.CharacterAnimation.Dead:
			activeObjects(m_PlantAnimation.Dead_Effect_Objects);
			returntime = animation["dead"].length;
			animation.Play("dead");
			break;
			
		case BattleConfig.CharacterAnimation.Skill:
			activeObjects(m_PlantAnimation.Skill_Effect_Objects);
			returntime = animation["skill"].length;
			animation.Play("skill");
			break;
		}
		
		return returntime;
	}
	
	private void deactiveAllObjects()
	{
		deactiveObjects(m_PlantAnimation.Idle_Effect_Objects); 
		deactiveObjects(m_PlantAnimation.Attack_Effect_Objects);
		deactiveObjects(m_PlantAnimation.Defense_Effect_Objects);
		deactiveObjects(m_PlantAnimation.Dead_Effect_Objects);
		deactiveObjects(m_PlantAnimation.Skill_Effect_Objects);
	}
	
	private void activeObjects(GameObject[] objList)
	{
		// Null or empty groups are skipped, so a plant may leave any effect group unset.
		if(null != objList && objList.Length > 0)
		{
			foreach(GameObject obj in objList)
			{
				// Switches the object and all its children.
				obj.SetActiveRecursively(true);	
			}
		}
	}
	
	private void deactiveObjects(GameObject[] objList)
	{
		if(null != objList && objList.Length > 0)
		{
			foreach(GameObject obj in objList)
			{
				obj.SetActiveRecursively(false);	
			}
		}
	}
}
