/*
 * Keeps the last PVE battle response in one shared instance. initWithPKNPCResp must run before the
 * getters, which return the response's loot and plant level lists directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class PVEBattleInfo {

	private static PVEBattleInfo m_Instance;
	private PKNPCResp m_BattleResp;
	
	private PVEBattleInfo(){
	}
	
	public static PVEBattleInfo getInstance(){
		if(m_Instance == null)
			m_Instance = new PVEBattleInfo();
		return m_Instance;
	}
	
	public static void destroy(){
		if(m_Instance==null)
			return;
		m_Instance = null;
	}
	
	public void initWithPKNPCResp(PKNPCResp resp)
	{
		m_BattleResp = resp;
	}

	public List<PrizeInfo> getLootList()
	{
		return m_BattleResp.pkLotteryPrizeInfoList;
	}
	
	public List<PlayerPlantUpgradeInfo> getPlantLevelList()
	{
		return m_BattleResp.livePlantLeveInfoList;
	}

}
