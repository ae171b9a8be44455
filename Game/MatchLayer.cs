/*
 * Runs the PvP challenge screen. Start registers the layer, sets MatchMainLayer's return flag and
 * requests the opponent list. A successful reply fills up to five slots and is cached in m_resp,
 * which the history popup, win rate and challenge requests all read, so they need a reply first.
 * An opponent tap goes through IfStartPK, which asks for diamonds once free challenges run out,
 * and then OnPlayer sends the PK request. The PK reply either settles at once and refreshes the
 * list, or stores the battle data and loads the battle scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MatchLayer : MonoBehaviour
{
	public MatchPlayerLayerInfo m_playerLayerInfo;
	public MatchPlayerItem[] m_playerItemList;
	public List<Camera> m_cameraList;
	public GameObject UI_event;
	public Transform m_eventListParent;

	/// <summary>
	/// Slot index of the last tapped opponent; SendPKPVPReq reads the target's rank from m_resp at
	/// this index.
	/// </summary>
	int m_clickIdx;
	public UILabel m_eventInfo;
	public UILabel m_eventNum;

	/// <summary>
	/// Latest successful list reply; it is null until the first one arrives and is replaced on each
	/// refresh.
	/// </summary>
	GetPvPListResp m_resp;
	int m_rank;

	void Start()
	{
		LayerManager.getInstance().addLayer(gameObject);
        // The flag stays true until Close clears it, and while it is true, MatchMainLayer.Start
        // opens this layer itself.
        MatchMainLayer.SetPvpReturnState(true);
		UI_event.SetActiveRecursively( false );
		UpdateMatchInfo();
	}

	/// <summary>
	/// Requests the opponent list with the player's id and token; the waiting indicator stays up
	/// until the reply or a send failure hides it.
	/// </summary>
	void UpdateMatchInfo()
	{
		//向服务器请求信息
		GetPvPListReq getPvPListReq = new GetPvPListReq();
		getPvPListReq.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		getPvPListReq.token = UserData.getInstance().getPlayerInfoToken();
		NetworkManager.getInstance().sendRequest( NetConfig.PVP_SERVER_TAG, MessageCodeConfig.GetPvPListReq_Code,
            getPvPListReq, new NetworkManager.ResponseDelegate(onNetworkResponse), new NetworkManager.SendFailDelegate(onNetworkFail) );
        Waiting.ShowWaiting();
	}

	void onNetworkResponse(TaltaNex.Communion.JRCom_Message recvData){
        Waiting.HideWaiting();
		switch( recvData.head.code )
		{
		case MessageCodeConfig.GetPvPListResp_Code:
			{
				GetPvPListResp _resp = (GetPvPListResp)recvData.message;
				if ( _resp.errorCode == 0 )
				{
					// m_leftTimes is later parsed back with int.Parse by IfStartPK and OnPlayer,
					// so it must hold a plain number.
					m_playerLayerInfo.m_costDiamonds.text = string.Empty + _resp.extraPKCost;
					m_playerLayerInfo.m_leftTimes.text = string.Empty + _resp.leftPKTimes;
					m_playerLayerInfo.m_myRank.text = string.Empty + _resp.rank;
					m_rank = _resp.rank;
					
					m_resp = _resp;
					// Shows at most five opponents and assumes m_playerItemList has at least five
					// slots; a reply with 7 entries fills slots 0 to 4, and one with 3 fills slots
					// 0 to 2.
					for( int i = 0; i<Mathf.Min(5, _resp.pvpPlayerInfoList.Count); i++ )
					{
						m_playerItemList[i].m_level.text = "LV." + _resp.pvpPlayerInfoList[i].level;
						m_playerItemList[i].m_nickName.text = _resp.pvpPlayerInfoList[i].nickName;
						m_playerItemList[i].m_playerIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_PLAYER_PORTRAIT,_resp.pvpPlayerInfoList[i].headIcon);
                        m_playerItemList[i].m_rank.text = string.Empty + _resp.pvpPlayerInfoList[i].rank;
					}

                    // Slots past the reply's count are hidden, so 3 opponents hide slots 3 and 4;
                    // nothing in this class shows them again.
                    if (_resp.pvpPlayerInfoList.Count < 5)
                    {
                        for (int i = _resp.pvpPlayerInfoList.Count; i < 5; i++)
                        {
                            m_playerItemList[i].gameObject.SetActiveRecursively(false);
                        }
                    }

                    //初始化摄像机列表
                    GuideManager.getInstance().AddStep(m_cameraList);

                    // A stored battle result means this screen opened after a PvP battle, so the
                    // level-up tip is shown for that result, once.
                    PKPvPResp pkResp = PVPBattleInfo.getInstance().getPVPPKResp();
                    if (pkResp != null)
                    {
                        PlayerUpgradeInfo playerInfo = pkResp.playerUpgradeInfo;
                        DialogManager.showLevelUpTip(playerInfo);
                        PVPBattleInfo.destroy();
                    }
				}
				else
				{
                    GuideManager.getInstance().EndGuid();
					Toast.showToast( _resp.errorMessage, ToastConfig.ToastShowLength.longLen );
				}
			}
			break;
		case MessageCodeConfig.PKPvPResp_Code:
			{
                Waiting.HideWaiting();
				PKPvPResp _resp = (PKPvPResp)recvData.message;
				if( _resp.errorCode == 0 )
				{
					// If either side's NPC list is empty, no battle scene is loaded: a toast gives
					// the result, the deltas are applied and the list is requested again.
					if(  _resp.pkInfo.resisterNpcInfoList.Count == 0 || _resp.pkInfo.attackerNpcInfoList.Count == 0 )
					{
                        // A winner id equal to the player's id shows the win text; otherwise
                        // pkEqual 1 shows the draw text and anything else the loss text.
                        if (_resp.pkInfo.winPlayerInfoId == UserData.getInstance().getPlayerInfo().playerInfoId)
                        {
                            Toast.showToast(StringInfo.getString(StringInfo.STR_YOU_WIN), ToastConfig.ToastShowLength.longLen);
                        }
                        else if (_resp.pkInfo.pkEqual == 1)
                        {
                            Toast.showToast(StringInfo.getString(StringInfo.STR_YOU_EQUAL), ToastConfig.ToastShowLength.longLen);
                        }
                        else
                        {
                            Toast.showToast(StringInfo.getString(StringInfo.STR_YOU_LOST), ToastConfig.ToastShowLength.longLen);
                        }

                        UpdatePlayerInfo(_resp.deltaExp, _resp.pkInfo.attackerPlayerHonorPointDelta);
                        Debug.Log("经验==========" + _resp.deltaExp + "荣誉=============" + _resp.pkInfo.attackerPlayerHonorPointDelta);
						UpdateMatchInfo();

					}
					else
					{
                        if (UserData.getInstance().getPlayerInfo().vipEnable != 1)
                        {
                            BattleProcess.getInstance().setHideSkipBattle(true);
                        }
                        else
                        {
                            BattleProcess.getInstance().setHideSkipBattle(false);
                        }

                        // Battle type, stored reply and PK info must be set before the scene load,
                        // because the stored reply is what the level-up check reads when this
                        // screen is next built.
                        BattleProcess.getInstance().setBattleType(BattleConfig.BattleType.PVP_Normal);
                        PVPBattleInfo.getInstance().initWithPVPPKResp(_resp);
                        BattleProcess.getInstance().setPKInfo(_resp.pkInfo);


                        UpdatePlayerInfo(_resp.deltaExp, _resp.pkInfo.attackerPlayerHonorPointDelta);
                        Debug.Log("经验==========" + _resp.deltaExp + "荣誉=============" + _resp.pkInfo.attackerPlayerHonorPointDelta);

                        CommonFunc.LoadNewLevel("BattleScene");
					}
				}
				else
				{
					Toast.showToast( _resp.errorMessage, ToastConfig.ToastShowLength.longLen );
				}
			}
			break;
		}
	}

	/// <summary>
	/// Any failed send hides the waiting indicator, and only a failed list request also ends the
	/// guide.
	/// </summary>
	void onNetworkFail( TaltaNex.Communion.JRCom_Message sendData )
	{
        Waiting.HideWaiting();
		var cmdId = sendData.head.code;
		switch ( cmdId )
		{
            case MessageCodeConfig.GetPvPListReq_Code:
            {
                GuideManager.getInstance().EndGuid();
            }
            break;
		}

	}

	/// <summary>
	/// Adds a PK reply's experience and honor deltas to the player info held by UserData; both PK
	/// branches call it.
	/// </summary>
	void UpdatePlayerInfo( short exp, short honor ){
		UserData.getInstance().getPlayerInfo().effortExp += exp;
		UserData.getInstance().getPlayerInfo().honorPoint += honor;
	}

	/// <summary>
	/// Clearing the return flag first stops MatchMainLayer from reopening this layer on its next
	/// Start.
	/// </summary>
	void Close()
	{

        MatchMainLayer.SetPvpReturnState(false);
		LayerManager.removeLayer(gameObject);
		Destroy(gameObject);
	}

	void CloseEvent()
	{
		UI_event.SetActiveRecursively( false );
	}

	/// <summary>
	/// Rebuilds the history popup: old rows are destroyed, one MatchEventItem is built per history
	/// entry, and then the grid repositions.
	/// </summary>
	void CreateEventList()
	{
		Debug.Log(m_resp.pvpHistPkList.Count);

		// Destroy is deferred to the end of the frame, so the child count stays steady during this
		// loop and each old row is reached.
		for( int i=0; i<m_eventListParent.GetChildCount(); i++ )
		{
			Destroy(m_eventListParent.GetChild(i).gameObject);
		}

		for( int i=0; i<m_resp.pvpHistPkList.Count; i++ )
		{
			GameObject item = CommonFunc.CreateGameObjectByPath("Prefab/MatchLayer/MatchEventItem", m_eventListParent, new Vector3(0,0,0));
			MatchEventItem matchEventItem = item.GetComponent<MatchEventItem>();
			string content = "[DADD1F]" + m_resp.pvpHistPkList[i].time + "[-] ";
			// An active value other than 0 or 1 leaves just the time prefix, and an unknown
			// pkResult keeps the opening phrase without any outcome text.
			if( m_resp.pvpHistPkList[i].active == 0 ) //被动
			{
                content += StringInfo.getString(StringInfo.STR_PVP_BE_ATTACKED_1) + m_resp.pvpHistPkList[i].otherNickName + StringInfo.getString(StringInfo.STR_PVP_BE_ATTACKED_2);
				if( m_resp.pvpHistPkList[i].pkResult == 0 )
				{
                    content += StringInfo.getString(StringInfo.STR_PVP_BE_ATTACKED_EQUAL);
				}
				else if( m_resp.pvpHistPkList[i].pkResult == 1 )
				{
                    content += StringInfo.getString(StringInfo.STR_PVP_BE_ATTACKED_WIN);
				}
				else if( m_resp.pvpHistPkList[i].pkResult == 2 )
				{
                    content += StringInfo.getString(StringInfo.STR_PVP_BE_ATTACKED_FAILED) + m_resp.pvpHistPkList[i].postRank;
				}
			}
			else if( m_resp.pvpHistPkList[i].active == 1 ) //主动
			{
                string temp = StringInfo.getString(StringInfo.STR_PVP_ATTACK_1) + m_resp.pvpHistPkList[i].otherNickName + StringInfo.getString(StringInfo.STR_PVP_ATTACK_2);
				if( m_resp.pvpHistPkList[i].pkResult == 0 )
				{
					content += temp + StringInfo.getString(StringInfo.STR_PVP_ATTACK_EQUAL)+ m_resp.pvpHistPkList[i].deltaExp;
				}
				else if( m_resp.pvpHistPkList[i].pkResult == 1 )
				{
					content +=  StringInfo.getString(StringInfo.STR_PVP_ATTACK_WIN_1) + m_resp.pvpHistPkList[i].otherNickName + StringInfo.getString(StringInfo.STR_PVP_ATTACK_WIN_2) + m_resp.pvpHistPkList[i].postRank + StringInfo.getString(StringInfo.STR_PVP_ATTACK_WIN_3) + m_resp.pvpHistPkList[i].deltaExp;
				}
				else if( m_resp.pvpHistPkList[i].pkResult == 2 )
				{
                    content += temp + StringInfo.getString(StringInfo.STR_PVP_ATTACK_FAILED) + m_resp.pvpHistPkList[i].deltaExp;
				}
			}
			matchEventItem.m_text.text = content;
		}

		UIGrid grid = m_eventListParent.gameObject.GetComponent<UIGrid>();
		grid.repositionNow = true;
	}

	/// <summary>
	/// Divides wins by all daily rounds, draws included, so 3 wins, 1 loss and 2 draws give 0.5;
	/// with no rounds it returns 1.0, which shows as 100.
	/// </summary>
	float GetWinRate()
	{
		int totalNum = m_resp.m_pvpDailyAggregate.winRound + m_resp.m_pvpDailyAggregate.loseRound + m_resp.m_pvpDailyAggregate.equalRound;
		if( totalNum != 0 )
		{
			return (float)m_resp.m_pvpDailyAggregate.winRound / (float)(totalNum);
		}
		return 1.0f;
	}

	/// <summary>
	/// Compares currentRank with DailyFisrtRank: zero gives an empty string, a positive difference
	/// uses the BACK texts, and a negative one uses the FORWARD texts with its sign flipped, so 100
	/// - 120 = -20 shows 20.
	/// </summary>
	string GetRankChange()
	{
		int rankNum = m_resp.m_pvpDailyAggregate.currentRank - m_resp.m_pvpDailyAggregate.DailyFisrtRank;
		if( rankNum == 0 )
		{
			return string.Empty;
		}
		else if( rankNum > 0 )
		{
            return StringInfo.getString(StringInfo.STR_PVP_BACK_1) + rankNum + StringInfo.getString(StringInfo.STR_PVP_BACK_2);
		}
		else
		{
            return StringInfo.getString(StringInfo.STR_PVP_FORWARD_1) + (-rankNum) + StringInfo.getString(StringInfo.STR_PVP_FORWARD_2);
		}
	}

	/// <summary>
	/// With any history, the daily summary is built from the aggregate and the win rate is
	/// truncated to a whole percent, so 0.666 shows 66.
	/// </summary>
	void ShowEventInfo()
	{
		if( m_resp.pvpHistPkList.Count > 0 )
		{
            m_eventInfo.text = StringInfo.getString(StringInfo.STR_PVP_TOTAL_INFO_1) + m_resp.m_pvpDailyAggregate.activePkRound +
                              StringInfo.getString(StringInfo.STR_PVP_TOTAL_INFO_2) + m_resp.m_pvpDailyAggregate.passivePkRound +
                              StringInfo.getString(StringInfo.STR_PVP_TOTAL_INFO_3) + m_resp.m_pvpDailyAggregate.winRound +
                              StringInfo.getString(StringInfo.STR_PVP_TOTAL_INFO_4) + m_resp.m_pvpDailyAggregate.loseRound +
                              StringInfo.getString(StringInfo.STR_PVP_TOTAL_INFO_5) + m_resp.m_pvpDailyAggregate.equalRound +
                              StringInfo.getString(StringInfo.STR_PVP_TOTAL_INFO_6) + (int)(GetWinRate() * 100) +
							  StringInfo.getString(StringInfo.STR_PVP_TOTAL_INFO_7) + m_resp.m_pvpDailyAggregate.deltaExp +
							  StringInfo.getString(StringInfo.STR_PVP_TOTAL_INFO_8) + m_rank;
		}
		else
		{
            m_eventInfo.text = StringInfo.getString(StringInfo.STR_PVP_NO_EVENT);
		}
	}

	/// <summary>
	/// A null history list and an empty one both show the zero-event text.
	/// </summary>
	void ShowEventNum()
	{
		if( m_resp.pvpHistPkList != null )
		{
			if( m_resp.pvpHistPkList.Count > 0 )
			{
                m_eventNum.text = StringInfo.getString(StringInfo.STR_EVENT_NUM_1) + m_resp.pvpHistPkList.Count + StringInfo.getString(StringInfo.STR_EVENT_NUM_2);
			}
			else
			{
                m_eventNum.text = StringInfo.getString(StringInfo.STR_EVENT_NUM_0);
			}
		}
		else
		{
            m_eventNum.text = StringInfo.getString(StringInfo.STR_EVENT_NUM_0);
		}
	}

	/// <summary>
	/// Opens and fills the history popup, so m_resp must already hold a list reply.
	/// </summary>
	void OnEvent()
	{
		Debug.Log("OnEvent");
		UI_event.SetActiveRecursively( true );
		ShowEventInfo();
		ShowEventNum();
		CreateEventList();
	}

    /// <summary>
    /// Matches the tapped object's parent against each opponent slot and returns that slot's index,
    /// or -1 if none matches.
    /// </summary>
    int GetPlayerIdx(GameObject playerItem) {
		for (int i = 0; i < m_playerItemList.Length; i++) {
			if (playerItem.transform.parent.gameObject == m_playerItemList[i].gameObject) {
				return i;
			}
		}
		return -1;	
	}

	/// <summary>
	/// The opponent is targeted by its rank in the cached list, and the reply returns to
	/// onNetworkResponse as PKPvPResp_Code.
	/// </summary>
	void SendPKPVPReq(int idx, List<PlayerArrayInfo> playerArray){
		PKPvPReq pkPVPReq = new PKPvPReq();
		pkPVPReq.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		pkPVPReq.token = UserData.getInstance().getPlayerInfoToken();
		pkPVPReq.dstRank = m_resp.pvpPlayerInfoList[idx].rank;
		pkPVPReq.srcPalyerArrayInfoList = playerArray;
		NetworkManager.getInstance().sendRequest( NetConfig.PVP_SERVER_TAG, MessageCodeConfig.PKPvPReq_Code,
            pkPVPReq, new NetworkManager.ResponseDelegate(onNetworkResponse), new NetworkManager.SendFailDelegate(onNetworkFail) );
        Waiting.ShowWaiting();
	}
	
    void OnStartBattlePressed(List<PlayerArrayInfo> playerArray)
	{
		SendPKPVPReq (m_clickIdx, playerArray);
	}

    /// <summary>
    /// Reached from IfStartPK when free challenges remain, or by name from the diamond dialog's
    /// challenge button.
    /// </summary>
    void OnPlayer(GameObject playerItem){
        // With no free challenges left, the cached diamond balance must cover extraPKCost, so 0
        // left with 30 diamonds at a cost of 50 is refused.
        if (int.Parse(m_playerLayerInfo.m_leftTimes.text.ToString()) == 0 && UserData.getInstance().getPlayerInfo().diamond < m_resp.extraPKCost)
        {
            Toast.showToast(StringInfo.getString(StringInfo.STR_DIAMOND_NOT_ENOUGH), ToastConfig.ToastShowLength.minddleLen);
            return;
        }
        else
        {
            if (int.Parse(m_playerLayerInfo.m_leftTimes.text.ToString()) == 0)
            {
                // The cost comes off the cached balance here, before the slot is checked and the
                // request is sent.
                UserData.getInstance().getPlayerInfo().diamond -= m_resp.extraPKCost;
            }

            int idx = GetPlayerIdx(playerItem);

			m_clickIdx = idx;

			// Nothing is sent for the player's own entry or for a slot past the list.
			if(m_clickIdx < m_resp.pvpPlayerInfoList.Count && m_resp.pvpPlayerInfoList[m_clickIdx].playerInfoId != UserData.getInstance().getPlayerInfo().playerInfoId)
			{
				OnStartBattlePressed(UserInstanceData.getInstance().getPlayerArray());
			}
		}

    }

    /// <summary>
    /// Handles an opponent tap: with free challenges left it goes straight to OnPlayer, and
    /// otherwise it shows a cost dialog whose challenge button calls OnPlayer with the tapped item.
    /// </summary>
    void IfStartPK(GameObject playerItem) {
        if (int.Parse(m_playerLayerInfo.m_leftTimes.text.ToString()) != 0)
        {
            OnPlayer(playerItem);
        }
        else
        {
            string content = StringInfo.getString(StringInfo.STR_PVP_COST_DIAMOND) + m_resp.extraPKCost;
            DialogBtnDefine cancelDialog = new DialogBtnDefine();
            cancelDialog.BtnText = StringInfo.getString(StringInfo.STR_CANCEL);
            cancelDialog.ClickBtnListener = gameObject;
            cancelDialog.ClickFuncName = null;
            cancelDialog.closeDialog = true;

            DialogBtnDefine resureDialog = new DialogBtnDefine();
            resureDialog.BtnText = StringInfo.getString(StringInfo.STR_CHALLENGE);
            resureDialog.ClickBtnListener = gameObject;
            resureDialog.ClickFuncName = "OnPlayer";
            resureDialog.obj = playerItem;
            resureDialog.closeDialog = true;

            DialogManager.showTwoBtnTextCommonDialog(content, cancelDialog, resureDialog);
        }
	}

	void OnGoTeamClicked(GameObject go)
	{
		CommonFunc.CreateGameObjectByPath("Prefab/Common/TeamLayer/Team", null, new Vector3(0,0,-2));
	}
}
