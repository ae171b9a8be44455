/*
 * Drives one battle unit. It keeps the unit's NPCInfo, side and current hp and rage, and owns a
 * separately instantiated hp and rage bar that is attached under the PlantAnimation anchor. It
 * plays legacy clips named idle, attack, defense, dead and skill together with matching effect
 * object groups and sounds, and spawns floating numbers for hp changes. initCharacter must be
 * called before any getter that reads m_info. Delayed animations and hiding are coroutines on this
 * object, so they stop if the object is deactivated first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(PlantAnimation))]
public class BattleNPC : MonoBehaviour{
	
	private PlantAnimation m_PlantAnimation;
	private NPCInfo m_info;
	private BattleConfig.BattleSide m_Side;
	
	private GameObject m_plantBarObj;
	private PlantBar m_plantBar;
	
	/// <summary>
	/// These hold the live values; getMaxHp reads info.maxHp directly rather than this copy.
	/// </summary>
	int m_MaxHp;
	int m_CurrectHp;
	int m_CurrectRage;
	
	void Awake()
	{
		m_PlantAnimation = GetComponent<PlantAnimation>();
		
		// The bar is its own root object until initCharacter parents it, and OnDestroy destroys it
		// explicitly.
		m_plantBarObj = (GameObject)Instantiate(Resources.Load("Prefab/BattleScene/PlantBar"));
		m_plantBar = m_plantBarObj.GetComponent<PlantBar>();
		m_plantBarObj.gameObject.SetActiveRecursively(false);

		// Idle loops, while the other clips play once so that their lengths can serve as waits.
		animation["idle"].wrapMode = WrapMode.Loop;
		animation["attack"].wrapMode = WrapMode.Once;
		animation["defense"].wrapMode = WrapMode.Once;
		animation["dead"].wrapMode = WrapMode.Once;
		animation["skill"].wrapMode = WrapMode.Once;
	}
	
	void Start () {
		
		// Turns off every effect group before idling, so only the idle effects end up on.
		deactiveAllObjects();
		
		playAnimation(BattleConfig.CharacterAnimation.Idel);
	}
	
	void OnDestroy()
	{
		if(m_plantBarObj != null)
		{
			GameObject.Destroy(m_plantBarObj);
		}
	}
	
	public void initCharacter(NPCInfo info,BattleConfig.BattleSide side)
	{
		m_info = info;
		m_MaxHp = info.maxHp;
		m_CurrectHp = info.defaultHp;
		m_CurrectRage = info.defaultAnger;
		
		m_plantBar.initPlantBar(m_CurrectHp,m_MaxHp,m_CurrectRage,BattleConfig.MaxRage);
		
		m_Side = side;
		
		// The bar is parented with a zero local position, so it follows the anchor point on the
		// model.
		m_plantBarObj.transform.parent = m_PlantAnimation.HpBarAnchorPoint.transform;
		m_plantBarObj.transform.localPosition = Vector3.zero;
		
		m_plantBarObj.SetActiveRecursively(true);
	}
	
	public GameObject getGameObject()
	{
		return gameObject;
	}
	
	public BattleConfig.BattleSide getSide()
	{
		return m_Side;
	}
	
	public int getNpcId()
	{
		return m_info.npcId;
	}
	
	public int getNpcIconId()
	{
		return m_info.npcIconId;
	}
	
	public string getNpcName()
	{
		return m_info.npcName;
	}
	
	public int getNpcLevel(){
		return m_info.npcLevel;
	}
	
	public int getPlayerInfoId()
	{
		return m_info.playerInfoId;
	}
	
	public int getAttackType()
	{
		return m_info.attackType;
	}
	
	public int getActiveSkillId()
	{
		return m_info.activeSkillId;
	}
	
	public int getSkillAffectTargetNum()
	{
		return m_info.skillAffectTargetNum;
	}
	
	public int getActiveSkillTarget()
	{
		return m_info.skillTarget;		
	}
	
	public int getActiveSkillExtend()
	{
		return m_info.skillAffectExtend;
	}
	
	public int getNpcFamily()
	{
		return m_info.family;
	}
	
	public bool isActiveSkillAffectAll()
	{
		if(m_info.skillAffectTargetNum == BattleConfig.NPC_SKILL_EFFECT_ALL)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public int getMaxHp(){
		return m_info.maxHp;
	}
	
	public int getCurrectHp()
	{
		return m_CurrectHp;
	}
	
	public int getMaxRage(){
		return BattleConfig.MaxRage;
	}
	
	public int getCurrectRage(){
		return m_CurrectRage;
	}
	
	/// <summary>
	/// Sums every delta first and clamps only at the end: hp to 0 through max hp, rage to 0 through
	/// MaxRage. With max hp 100 and hp 90, deltas +20 and −30 give 80, not 70, because the
	/// intermediate 110 is never clipped. Hp 30 with −50 ends at 0. Delta types other than hp and
	/// rage are ignored.
	/// </summary>
	public void affectHpAndRage(List<DeltaAffect> affectList)
	{
		foreach(DeltaAffect affect in affectList)
		{
			if(affect.deltaType == BattleConfig.NPC_NUMBER_DELTATYPE_HP)
			{
				m_CurrectHp += affect.deltaValue;
			}
			else if(affect.deltaType == BattleConfig.NPC_NUMBER_DELTATYPE_RAGE)
			{
				m_CurrectRage += affect.deltaValue;
			}
		}
		
		if(m_CurrectHp > m_MaxHp)
		{
			m_CurrectHp = m_MaxHp;
		}
		
		if(m_CurrectHp < 0)
		{
			m_CurrectHp = 0;
		}
		
		if(m_CurrectRage > BattleConfig.MaxRage)
		{
			m_CurrectRage = BattleConfig.MaxRage;
		}
		
		if(m_CurrectRage < 0)
		{
			m_CurrectRage = 0;
		}
			
		if(m_CurrectHp > m_MaxHp)
		{
			m_CurrectHp = m_MaxHp;
		}
		
		if(m_CurrectHp < 0)
		{
			m_CurrectHp = 0;
		}
		
		if(m_CurrectRage > BattleConfig.MaxRage)
		{
			m_CurrectRage = BattleConfig.MaxRage;
		}
		
		if(m_CurrectRage < 0)
		{
			m_CurrectRage = 0;
		}
		
		// The bar shows the clamped values at once, while the floating numbers follow one by one.
		m_plantBar.setPlantHp(m_CurrectHp);
		m_plantBar.setPlantRage(m_CurrectRage);
		
		StartCoroutine(jumpNumber(affectList));
	}
	
	/// <summary>
	/// Shows only hp deltas flagged for display, one every 0.3 s. Rage deltas never appear as
	/// numbers.
	/// </summary>
	IEnumerator jumpNumber(List<DeltaAffect> affectList)
	{
		foreach(DeltaAffect affect in affectList)
		{
			if(affect.deltaType == BattleConfig.NPC_NUMBER_DELTATYPE_HP 
				&& affect.isShow == BattleConfig.NPC_NUMBER_NEEDSHOW)
			{
				if(affect.isCrit == BattleConfig.NPC_NUMBER_CRI)
				{
					showNumber(affect.deltaValue,true);
				}
				else
				{
					showNumber(affect.deltaValue,false);
				}
				
				yield return new WaitForSeconds(0.3f);
			}

		}
	}
	
	void showNumber(int value,bool isCri)
	{
		// The number spawns 0.2 units above the bar anchor and receives the signed delta, so
		// damage arrives as a negative value.
		GameObject jumpNumX = (GameObject)Instantiate(Resources.Load("Prefab/BattleScene/JumpNumber"));
		
		Vector3 pos = m_PlantAnimation.HpBarAnchorPoint.transform.position;
		pos.y += 0.2f;
		
		jumpNumX.transform.position = pos;
		
		JumpNumber jumpNumber = jumpNumX.GetComponent<JumpNumber>();
		jumpNumber.initJumpNumber(value,isCri);		
	}
	
	public void setNPCVisible(bool show)
	{
		gameObject.SetActiveRecursively(show);
	}
	
	/// <summary>
	/// Only deactivates the object and its children; the object is not destroyed.
	/// </summary>
	public void destoryNPC()
	{
		gameObject.SetActiveRecursively(false);
	}
					
	public void destoryNPCWithDelay(float delay)
	{
		StartCoroutine(delayDestoryNPC(delay));
	}
	
	IEnumerator delayDestoryNPC(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		destoryNPC();
	}
	
	public PlantAnimation getPlantAnimation()
	{
		return m_PlantAnimation;
	}
	
	/// <summary>
	/// Reports a clip length without playing it; None yields 0.
	/// </summary>
	float getAnimationTime(BattleConfig.CharacterAnimation playAnimation)
	{
		float time = 0.0f;
		
		switch(playAnimation){
			case BattleConfig.CharacterAnimation.Idel:
				time = animation["idle"].length;
				break;
			case BattleConfig.CharacterAnimation.Attack:
				time = animation["attack"].length;
				break;
			case BattleConfig.CharacterAnimation.Defense:
				time = animation["defense"].length;
				break;
			case BattleConfig.CharacterAnimation.Dead:
				time = animation["dead"].length;
				break;
			case BattleConfig.CharacterAnimation.Skill:
				time = animation["skill"].length;
				break;
		}
			
		return time;
	}
	
	/// <summary>
	/// The returned length excludes the delay, so callers that chain a follow-up add the delay
	/// themselves, as BattleAction does.
	/// </summary>
	public float playAnimationWithDelay(BattleConfig.CharacterAnimation playanimation, float delay)
	{
		StartCoroutine(delayPlayAnimation(playanimation,delay));
		
		return getAnimationTime(playanimation);
	}
	
	IEnumerator delayPlayAnimation(BattleConfig.CharacterAnimation playanimation,float delay)
	{
		yield return new WaitForSeconds(delay);
		
		playAnimation(playanimation);
	}
	
	/// <summary>
	/// Every call first switches off all effect groups, so only the group of the clip just started
	/// is active. None plays nothing, leaves every group off and returns 0. Only attack and dead
	/// play a sound.
	/// </summary>
	public float playAnimation(BattleConfig.CharacterAnimation playanimation)
	{	
		deactiveAllObjects();
		
		float playTime = 0.0f;
		
		switch(playanimation)
		{
			case BattleConfig.CharacterAnimation.Idel:
				activeObjects(m_PlantAnimation.Idle_Effect_Objects);
				playTime = animation["idle"].length;
				
				animation.Play("idle");
				break;
			
			case BattleConfig.CharacterAnimation.Attack:
				activeObjects(m_PlantAnimation.Attack_Effect_Objects);
				playTime = animation["attack"].length;
				
				animation.Play("attack");
				
				SoundPlayer.getInstance().playSoundEffectById(m_PlantAnimation.Sound_Attack_Id);
				break;
				
			case BattleConfig.CharacterAnimation.Defense:
				activeObjects(m_PlantAnimation.Defense_Effect_Objects);
				playTime = animation["defense"].length;
				
				animation.Play("defense");
				break;
			
			case BattleConfig.CharacterAnimation.Dead:
				activeObjects(m_PlantAnimation.Dead_Effect_Objects);
				playTime = animation["dead"].length;
				
				animation.Play("dead");
				
				SoundPlayer.getInstance().playSoundEffectById(m_PlantAnimation.Sound_Dead_Id);
				break;
				
			case BattleConfig.CharacterAnimation.Skill:
				activeObjects(m_PlantAnimation.Skill_Effect_Objects);
				playTime = animation["skill"].length;
				
				animation.Play("skill");
				break;
		}
		
		return playTime;
	}
	
	public void stopAnimation()
	{
		deactiveAllObjects();
		
		animation.Stop();	
	}
	
	void deactiveAllObjects()
	{
		deactiveObjects(m_PlantAnimation.Idle_Effect_Objects);
		deactiveObjects(m_PlantAnimation.Attack_Effect_Objects);
		deactiveObjects(m_PlantAnimation.Defense_Effect_Objects);
		deactiveObjects(m_PlantAnimation.Dead_Effect_Objects);
		deactiveObjects(m_PlantAnimation.Skill_Effect_Objects);
	}
	
	/// <summary>
	/// Null or empty arrays are skipped, so PlantAnimation may leave any group unset.
	/// </summary>
	void activeObjects(GameObject[] objList)
	{
		if(objList != null && objList.Length > 0)
		{
			foreach(GameObject obj in objList)
			{
				obj.SetActiveRecursively(true);
			}
		}
	}
	
	void deactiveObjects(GameObject[] objList)
	{
		if(objList != null && objList.Length > 0)
		{
			foreach(GameObject obj in objList)
			{
				obj.SetActiveRecursively(false);
			}
		}
	}
}
