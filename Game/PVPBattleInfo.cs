/*
 * Keeps the last PvP battle response in one shared instance. destroy drops it, so the next
 * getInstance returns an empty holder.
 */
using UnityEngine;

//store pvp battle data
public class PVPBattleInfo
{
	private static PVPBattleInfo m_Instance;
	private PKPvPResp m_BattleResp;
	
	private PVPBattleInfo(){}
	
	public static PVPBattleInfo getInstance(){
		if(m_Instance==null){
			m_Instance = new PVPBattleInfo();
		}
		return m_Instance;
	}
	
	public static void destroy(){
		if(m_Instance==null)
			return;
		m_Instance=null;
	}
	
	public void initWithPVPPKResp(PKPvPResp resp){
		m_BattleResp = resp;
	}
	
	public PKPvPResp getPVPPKResp(){
		return m_BattleResp;
	}
}
