/*
 * Holds the data for one battle replay in one shared instance that is created on first use.
 * setPKInfo must run first. It clears both sides' maps, resets the round and action cursors to -1,
 * and splits the two players and their NPC lists into a left side and a right side. The scene then
 * registers each spawned BattleNPC by grid position through addLeftBattleNpc and
 * addRightBattleNpc. It drives playback with nextRound and nextAction, which step the cursors
 * through roundInfoList and each round's battleInfoList, and the getters read the current entry.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

//store battle data
public class BattleProcess
{
	/// <summary>
	/// destroy only drops this reference, so the next getInstance builds a fresh object with empty
	/// maps, a zero battle type and the skip flag off.
	/// </summary>
	private static BattleProcess m_Instance;
	private PlayerInfo m_LeftPlayer;
	private PlayerInfo m_RightPlayer;	
	private BattleConfig.BattleType m_BattleType;
	private bool m_HideSkip;
	/// <summary>
	/// NPC data keyed by npcPos. Dictionary.Add throws on a repeated key, so each side's list needs
	/// distinct positions.
	/// </summary>
	private Dictionary<int,NPCInfo> m_LeftPlantsInfo = new Dictionary<int, NPCInfo>();
	private Dictionary<int,NPCInfo> m_RightPlantsInfo = new Dictionary<int, NPCInfo>();
	/// <summary>
	/// Live BattleNPC components keyed by the same positions as the info maps. They are filled only
	/// after the models are loaded.
	/// </summary>
	private Dictionary<int,BattleNPC> m_LeftPlants = new Dictionary<int, BattleNPC>();
	private Dictionary<int,BattleNPC> m_RightPlants = new Dictionary<int, BattleNPC>();
	private PKInfo m_Pkinfo;
	/// <summary>
	/// Both cursors are -1 after setPKInfo, so the first nextRound or nextAction moves them to
	/// index 0.
	/// </summary>
	private int m_CurrectRound = 0;
	private int m_CurrectAction = 0;
	
	private BattleProcess(){}
	
	public static BattleProcess getInstance(){
		if(m_Instance==null){
			m_Instance = new BattleProcess();
		}
		return m_Instance;
	}
	
	public static void destroy(){
		if(m_Instance==null)
			return;
		m_Instance=null;
	}

	public void setBattleType(BattleConfig.BattleType type){
		m_BattleType = type;
	}
	
	public void setHideSkipBattle(bool hide){
		m_HideSkip = hide;
	}
	
	public bool isHideSkipBattle(){
		return m_HideSkip;
	}
	
	public void setPKInfo(PKInfo pkinfo){
		// Clearing all four maps lets the reused singleton take a new battle without stale NPCs
		// left from the previous one.
		m_RightPlants.Clear();
		m_LeftPlants.Clear();
		m_LeftPlantsInfo.Clear();
		m_RightPlantsInfo.Clear();
		m_CurrectAction = -1;
		m_CurrectRound = -1;
		//init battle data
		m_Pkinfo = pkinfo;
		//init playerInfo and npcInfo
		if(pkinfo.resisterPlayerInfo.playerInfoId == UserData.getInstance().getPlayerInfoId()){
			m_LeftPlayer = pkinfo.resisterPlayerInfo;
			foreach(NPCInfo info in pkinfo.resisterNpcInfoList){
				m_LeftPlantsInfo.Add(info.npcPos,info);
			}
			m_RightPlayer = pkinfo.attackerPlayerInfo;
			foreach(NPCInfo info in pkinfo.attackerNpcInfoList){
				m_RightPlantsInfo.Add(info.npcPos,info);
			}
		}
		else{
			m_LeftPlayer = pkinfo.attackerPlayerInfo;
			foreach(NPCInfo info in pkinfo.attackerNpcInfoList){
				m_LeftPlantsInfo.Add(info.npcPos,info);
			}
			m_RightPlayer = pkinfo.resisterPlayerInfo;
			foreach(NPCInfo info in pkinfo.resisterNpcInfoList){
				m_RightPlantsInfo.Add(info.npcPos,info);
			}
		}
	}
	
	public int getBackGroundId(){
		return m_Pkinfo.backGround;
	}
	
	public PlayerInfo getLeftPlayer(){
		return m_LeftPlayer;
	}
	
	public PlayerInfo getRightPlayer(){
		return m_RightPlayer;
	}
	
	/// <summary>
	/// Any id other than the left player's returns false, even an id that matches neither player.
	/// </summary>
	public bool isLeftPlayer(int playerInfoId){
		if(m_LeftPlayer.playerInfoId == playerInfoId)
			return true;
		return false;
	}
	
	public ICollection<NPCInfo> getLeftNpcInfoList(){
		return m_LeftPlantsInfo.Values;
	}
	
	public ICollection<NPCInfo> getRightNpcInfoList(){
		return m_RightPlantsInfo.Values;
	}
	
	/// <summary>
	/// The dictionary indexer throws KeyNotFoundException for a position that has no NPC.
	/// </summary>
	public NPCInfo getLeftNpcInfo(int pos){
		return m_LeftPlantsInfo[pos];
	}
	
	public NPCInfo getRightNpcInfo(int pos){
		return m_RightPlantsInfo[pos];
	}
	
	public bool isDrawGame(){
		// Only the value 1 counts as a draw.
		if(m_Pkinfo.pkEqual==1)
			return true;
		return false;
	}
	
	public int getWinnerId(){
		return m_Pkinfo.winPlayerInfoId;
	}
	
	public string getGrade(){
		return m_Pkinfo.grade;
	}
	
	public int getDeltaMoney(){
		return m_Pkinfo.attackerPlayerNBDelta;
	}
	
	public int getGradeDeltaMoney(){
		return m_Pkinfo.gradeAddNbRate;	
	}
	
	public int getDeltaHonorPoint(){
		return m_Pkinfo.attackerPlayerHonorPointDelta;
	}
	//************************Start battle effect trigger*********************
	
	public bool nextRound(){
		try{
		// With 3 rounds the cursor goes -1→0→1→2, and the fourth call returns false. An exception,
		// such as a missing list, is logged and treated as the end of the rounds.
		if(m_CurrectRound<m_Pkinfo.roundInfoList.Count-1){
			// Resetting the action cursor here makes the next nextAction start at the new round's
			// first action.
			m_CurrectAction = -1;
			m_CurrectRound++;
			return true;
		}}catch(System.Exception e){Debug.LogError("BattleHandle.nextRound fail:"+e.Message);}
		return false;
	}
	
	public int getCurrectRoundIndex()
	{
		return m_CurrectRound;
	}
	
	public bool nextAction(){
		try{
		// This needs a valid round. Before the first nextRound the index -1 throws, which is
		// caught, and the method returns false.
		if(m_CurrectAction<(m_Pkinfo.roundInfoList[m_CurrectRound].battleInfoList.Count-1)){
			m_CurrectAction++;
			return true;
		}}catch(System.Exception e){Debug.LogError("BattleHandle.nextAction fail:"+e.Message);}
		return false;
	}
	
	public BattleInfo getCurrectAction(){
		// Valid only after nextAction has returned true for the current round.
		return m_Pkinfo.roundInfoList[m_CurrectRound].battleInfoList[m_CurrectAction];
	}
	
	public List<SettleInfo> getCurrectArrayBuff(){
		// The current round's settle entries, which the scene applies after all of that round's
		// actions.
		return m_Pkinfo.roundInfoList[m_CurrectRound].npcSettleInfoList;
	}
	
	//******************************end
	
	public void addLeftBattleNpc(int pos, BattleNPC npc){
		m_LeftPlants.Add(pos,npc);
	}
	
	public void addRightBattleNpc(int pos, BattleNPC npc){
		m_RightPlants.Add(pos,npc);
	}
	
	public BattleNPC getBattleNpc(int playerInfoId, int pos){
		// Players are told apart only by comparing against the left player's id. Anything else
		// goes to the right map.
		if(playerInfoId == m_LeftPlayer.playerInfoId){
			return m_LeftPlants[pos];
		}
		else{
			return m_RightPlants[pos];
		}
	}
	
	/// <summary>
	/// Returns the live value collection as a non-generic ICollection.
	/// </summary>
	public ICollection getLeftNpcList()
	{
		return m_LeftPlants.Values;
	}
	
	public ICollection getRightNpcList()
	{
		return m_RightPlants.Values;
	}
	
	public BattleConfig.BattleType getBattleType(){
		return m_BattleType;
	}
}
