/*
 * Runs the battle scene from loading to exit. Start sets the skip button from BattleProcess and
 * starts initBattle. initBattle loads the background and every NPC model, speeds the game to 1.5x,
 * starts the music, and then either starts battleProcess at once or, for a live PVE battle that
 * needs a start talk, waits for onBeginTalkEnd. battleProcess replays each round's actions through
 * a BattleAction component and applies the round's settle data. It then shows the result, restores
 * normal time and calls quitBattle, which picks the next scene from the battle type. A skip click
 * leaves by the same exit without showing the result.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleSceneManager : MonoBehaviour {
	
	public BattleUI UI_Battle;
	public ResultUI UI_Result;
	private GameObject m_BattleGround;
	/// <summary>
	/// Every spawned NPC model is kept here so it can be destroyed together with the scene.
	/// </summary>
	private List<GameObject> m_plantList;

	void Awake(){
		// Created in Awake so the list exists before the coroutine started in Start begins adding
		// models.
		m_plantList = new List<GameObject>();
	}
	
	// Use this for initialization
	void Start () {
		if(BattleProcess.getInstance().isHideSkipBattle())
			UI_Battle.setSkipBtnVisible(false);
		else
			UI_Battle.setSkipBtnVisible(true);
		StartCoroutine(initBattle());
	}
	
	void OnDestory(){
		// Destroys the NPC models and the background, then lets Unity unload the assets that are
		// no longer referenced.
		foreach(GameObject obj in m_plantList){
			Destroy(obj);
		}
		m_plantList.Clear();
		Destroy(m_BattleGround);
		m_BattleGround = null;
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Replays run at 1.5x game speed; NormalGame puts it back when the battle ends or is skipped.
	/// </summary>
	private void AccelerateGame(){
		Time.timeScale = 1.5f;
		// Scaling fixedDeltaTime along with timeScale gives 0.02×1.5 = 0.03 game seconds per
		// physics step. That keeps fixed updates at 50 per real second.
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
	}
	
	private void NormalGame(){
		// Puts both values back to their defaults, 1.0 and 0.02.
		Time.timeScale = 1.00f;
		Time.fixedDeltaTime = 0.02f;
	}
	
	//load battle models
	private IEnumerator initBattle(){
		// The loading overlay stays up for the whole model load, including loadModels' padding
		// waits.
		Loading.ShowLoading();
		yield return StartCoroutine(loadModels());
		Loading.HideLoading();
		AccelerateGame();
		playBattleBGM();
		// WaitForSeconds uses scaled time, so at 1.5x this pause lasts about 0.67 real seconds.
		yield return new WaitForSeconds(1.0f);
		
		//Add Npc Talk Check
		if(BattleProcess.getInstance().getBattleType()==BattleConfig.BattleType.PVE_Normal
			||BattleProcess.getInstance().getBattleType()==BattleConfig.BattleType.PVE_Boss){
			// When checkNeedNpcTalk returns false the battle starts here. When it returns true,
			// only the onBeginTalkEnd callback starts it.
			if(!UserTaskData.getInstance().checkNeedNpcTalk(CurrectInstanceInfo.getInstance().InstanceGroupInfo.group_id,
				CurrectInstanceInfo.getInstance().InstanceInfo.instance_id,
				CurrectInstanceInfo.getInstance().StageInfo.stage_id,
				CurrectInstanceInfo.getInstance().Mode,
				UserTaskData.talkType_start,
				new NpcTalkDelegate(onBeginTalkEnd))){
					StartCoroutine(battleProcess());
				}
		}
		else{
			StartCoroutine(battleProcess());	
		}
		//end
	}
	
	private IEnumerator loadModels(){
		float startTime = Time.realtimeSinceStartup;
		//create battle ground
		TaltaNex.Resource.JRModelLoader bgloader = new TaltaNex.Resource.JRModelLoader(BattleProcess.getInstance().getBackGroundId());
		yield return StartCoroutine(bgloader.createGameObject());
		m_BattleGround = bgloader.getGameObject();
		if(m_BattleGround==null){
			TaltaNex.Resource.JRModelLoader bgloader2 = new TaltaNex.Resource.JRModelLoader(1);
			yield return StartCoroutine(bgloader2.createGameObject());
			m_BattleGround = bgloader2.getGameObject();
			bgloader2 = null;
		}
		bgloader = null;
		//create npcs
		foreach(NPCInfo info in BattleProcess.getInstance().getLeftNpcInfoList()){
			TaltaNex.Resource.JRModelLoader loader = new TaltaNex.Resource.JRModelLoader(info.npcId);
			yield return StartCoroutine(loader.createGameObject());
			GameObject plant = loader.getGameObject();
			m_plantList.Add(plant);
			plant.transform.position = calPositionByIndex(BattleConfig.BattleSide.LeftSide,info.npcPos);
			plant.transform.Rotate(new Vector3(0,1,0),90);
			plant.GetComponent<PlantAnimation>().CameraAnchorPoint.enabled = false;
			BattleNPC npc = plant.AddComponent<BattleNPC>();
			npc.initCharacter(info,BattleConfig.BattleSide.LeftSide);
			BattleProcess.getInstance().addLeftBattleNpc(info.npcPos,npc);
			npc.setNPCVisible(true);
			npc.playAnimation(BattleConfig.CharacterAnimation.Idel);			
			loader = null;
		}
		foreach(NPCInfo info in BattleProcess.getInstance().getRightNpcInfoList()){
			// The right side mirrors the left, but turns each model 270 degrees so the two sides
			// face each other.
			TaltaNex.Resource.JRModelLoader loader = new TaltaNex.Resource.JRModelLoader(info.npcId);
			yield return StartCoroutine(loader.createGameObject());
			GameObject plant = loader.getGameObject();
			m_plantList.Add(plant);
			
			plant.transform.position = calPositionByIndex(BattleConfig.BattleSide.RightSide,info.npcPos);
				plant.transform.Rotate(new Vector3(0,1,0),270);
			plant.GetComponent<PlantAnimation>().CameraAnchorPoint.enabled = false;
			BattleNPC npc = plant.AddComponent<BattleNPC>();
			npc.initCharacter(info,BattleConfig.BattleSide.RightSide);
			BattleProcess.getInstance().addRightBattleNpc(info.npcPos,npc);
			npc.setNPCVisible(true);
			npc.playAnimation(BattleConfig.CharacterAnimation.Idel);	
			loader = null;
		}
		// If loading took under 2 seconds, the coroutine waits that same time again, then waits
		// 0.5 s more. For example, a 0.8 s load adds 1.3 s. Time still runs at 1.0 here, because
		// acceleration starts only after loading.
		float endTime = Time.realtimeSinceStartup;
		if(endTime-startTime<2.0f)
			yield return new WaitForSeconds(endTime-startTime);
		yield return new WaitForSeconds(0.5f);
	}
	
	private void onBeginTalkEnd() {
		StartCoroutine(battleProcess());	
	}
	
	// battle begin
	private IEnumerator battleProcess(){
		//cycle round
		while (BattleProcess.getInstance().nextRound()){
			// The cursor is 0-based, so the round label shows index + 1.
			UI_Battle.setRoundNumber(BattleProcess.getInstance().getCurrectRoundIndex()+1);
			//cycle action
			while (BattleProcess.getInstance().nextAction()){
				// Each action finishes completely before a 0.5 s gap and the next action.
				yield return StartCoroutine(showAction(BattleProcess.getInstance().getCurrectAction()));
				yield return new WaitForSeconds(0.5f);
			}//action
			// Settle deltas apply once per round, after all of that round's actions.
			showArrayBuff(BattleProcess.getInstance().getCurrectArrayBuff());
			yield return new WaitForSeconds(0.5f);
		}//round
		//battle end
		showResult();
		// The result stays on screen for 2 s of accelerated time before normal speed returns and
		// the scene changes.
		yield return new WaitForSeconds(2.0f);
		NormalGame();
		quitBattle();
	}
	
	private void playBattleBGM(){
		//4 defined scene sound effect: 1004, 1005, 1007, 1008
		int effectId = 1004;
		switch(BattleProcess.getInstance().getBattleType()){
		case BattleConfig.BattleType.PVE_Normal:
		case BattleConfig.BattleType.Record_PVE_Normal:
			effectId = (Random.Range(1,3)==1) ? 1004: 1005;
			break;
		case BattleConfig.BattleType.PVE_Boss:
		case BattleConfig.BattleType.Record_PVE_Boss:
			effectId = Random.Range(1, 3)==1 ? 1007 : 1008;
			break;
		case BattleConfig.BattleType.PVP_Normal :
		case BattleConfig.BattleType.Record_PVP_Normal:
			effectId = Random.Range(1, 3)==1 ? 1007 : 1008;
			break;
		default:
			break;
		}
		SoundPlayer.getInstance().playBgMusicById(effectId);
	}
	
	//show battle action info
	private IEnumerator showAction(BattleInfo actionInfo){
		// The attacker is looked up by player id and position. A new BattleAction component is
		// added to it for every action.
		BattleNPC npcInfo = BattleProcess.getInstance().getBattleNpc(actionInfo.attacker.playerInfoId,actionInfo.attacker.npcPos);
		BattleAction currectAction = npcInfo.gameObject.AddComponent<BattleAction>();
		currectAction.initBattleAction(actionInfo,npcInfo,UI_Battle);
		// usedSkill 1 plays the skill. Otherwise the NPC's attack type chooses between melee and
		// rageAttack.
		if(actionInfo.attacker.usedSkill==1){
			yield return StartCoroutine(currectAction.skillAttack());
		}
		else{
			if(npcInfo.getAttackType() == BattleConfig.NPC_ATTACK_TYPE_MELEE){
				yield return StartCoroutine(currectAction.meleeAttack());
			}
			else{
				yield return StartCoroutine(currectAction.rageAttack());
			}
		}
		currectAction = null;
	}
	
	private void showArrayBuff(List<SettleInfo> arrayBuffList){
		foreach(SettleInfo settleInfo in arrayBuffList){
			// Each settle entry applies its HP and rage delta list to the NPC found by player id
			// and position.
			BattleNPC battlenpc = BattleProcess.getInstance().getBattleNpc(settleInfo.playerInfoId,settleInfo.npcPos);
			battlenpc.affectHpAndRage(settleInfo.deltaAffectList);
		}
	}
	
	/**
	 * left and right 7,8,9
	 * ^ 1, 2,3
	 * | 4, 5,6
	 * | 7, 8,9
	 **/
	private Vector3 calPositionByIndex(BattleConfig.BattleSide side, int index){
		// x starts at ±5.5, and rows 1-3 and 7-9 shift it by ∓2.5 or ±2.5. On the left, index 1
		// gives -3.0 and index 7 gives -8.0; the right side mirrors this. z moves +4 for indices
		// 1, 4, 7 and -4 for 3, 6, 9. y comes from CenterPos. An index outside 1-9 keeps the base
		// x.
		Vector3 res = BattleConfig.CenterPos;
		float offset = 0.0f;
		//calculate x
		if(side == BattleConfig.BattleSide.LeftSide){
			res.x = -5.5f;
			offset = -2.5f;
		}
		else{
			res.x = 5.5f;
			offset = 2.5f;
		}
		if(index==1 || index == 2 || index == 3){
			res.x -= offset;
		}
		else if(index==7 || index==8 || index==9){
			res.x += offset;
		}
		//calculate z
		if(index%3==1)
			res.z +=4.0f;
		else if(index%3==0)
			res.z-=4.0f;
		return res;
	}
	
	private void showResult(){
		UI_Battle.setSkipBtnVisible(false);
		UI_Result.gameObject.SetActiveRecursively(true);
		
		int voiceId = 7;
		// A draw is checked before the winner, so a drawn battle never shows win or lose. A win
		// with grade "SS" plays its own voice id.
		if(BattleProcess.getInstance().isDrawGame()){
			voiceId = 7;
			UI_Result.showResult(BattleConfig.BattleResult.draw);
		}
		else if(BattleProcess.getInstance().getWinnerId() == UserData.getInstance().getPlayerInfo().playerInfoId){
			if("SS".Equals(BattleProcess.getInstance().getGrade()))
				voiceId = 59;
			else			
				voiceId = 5;
			UI_Result.showResult(BattleConfig.BattleResult.win);
		}
		else{
			voiceId = 6;
			UI_Result.showResult(BattleConfig.BattleResult.lose);
		}
		SoundPlayer.getInstance().playSoundEffectById(voiceId);
	}
	
	private void OnSkipClick(GameObject obj){
		// Stops the replay and every other coroutine on this object, then leaves without showing
		// the result.
		StopAllCoroutines();
		NormalGame();
		quitBattle();
	}
	
	private void quitBattle(){
		// Live battles go to SettleScene. Recorded PVE replays return to InstanceScene, and
		// recorded PVP replays go to MatchMainScene. Any other type loads no scene.
		if(BattleProcess.getInstance().getBattleType()==BattleConfig.BattleType.PVE_Normal
			||BattleProcess.getInstance().getBattleType()==BattleConfig.BattleType.PVE_Boss
			||BattleProcess.getInstance().getBattleType()==BattleConfig.BattleType.PVP_Normal){
			CommonFunc.LoadNewLevel("SettleScene");
		}
		else if(BattleProcess.getInstance().getBattleType()==BattleConfig.BattleType.Record_PVE_Normal
			||BattleProcess.getInstance().getBattleType()==BattleConfig.BattleType.Record_PVE_Boss){
			CommonFunc.LoadNewLevel("InstanceScene");
		}
		else if(BattleProcess.getInstance().getBattleType()==BattleConfig.BattleType.Record_PVP_Normal){
			CommonFunc.LoadNewLevel("MatchMainScene");
		}
	}
}
