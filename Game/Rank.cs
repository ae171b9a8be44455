/*
 * Drives a ranking screen for one of four ranking kinds. initRank selects the kind and requests
 * page 0, and OnMoreClicked requests the next page. Each request shows a waiting indicator and
 * sends the player's id, token, page number and page size to the game server. onNetworkResponse
 * hides the indicator, shows the player's own rank, advances currentPageNo only for a non-empty
 * page, and passes the rows to ManageRankList together with a last-page flag. The content views
 * stay hidden until the first non-empty page arrives.
 */
using UnityEngine;
using TaltaNex;
using TaltaNex.Communion;
public class Rank : MonoBehaviour 
{
	public enum RankType
	{
		HERO, 		// 武道排行榜
		POWER, 		// 妹子排行榜
		LEVEL, 		// 等级排行榜
		BATTLE 		// 战功排行榜
	}
	
	public UILabel UILabel_loadmore;
	public UILabel UILabel_tip1;
	
	public Transform detail_view;
	public Transform rankListPanel_view;
	
	public ManageRankList rankListManager;
	public UISprite titleSpriteScript;
	public UILabel myRankNum;

	private RankType currentType;
	/// <summary>
	/// Number of the last page received with rows, or -1 before any; the next request always asks
	/// for currentPageNo + 1.
	/// </summary>
	private int currentPageNo;
	/// <summary>
	/// Number of rows requested per page.
	/// </summary>
	private byte pageSize = 20;

	
	
	
	void Start () 
	{
		UILabel_loadmore.text = StringInfo.getString(StringInfo.STR_LOADMORE);
		UILabel_tip1.text = StringInfo.getString(StringInfo.STR_RANK_TIP_1);
		
		// Kept hidden until a non-empty first page arrives in onNetworkResponse.
		setContentViewEnable(false);
	}
	
	private void setContentViewEnable(bool isEnable)
	{
		detail_view.gameObject.SetActiveRecursively(isEnable);
		rankListPanel_view.gameObject.SetActiveRecursively(isEnable);
	}
	
	/// <summary>
	/// Closes the screen by unregistering it from LayerManager and then destroying this object.
	/// </summary>
	private void OnExitClicked(GameObject go)
	{
		LayerManager.removeLayer(gameObject);
		
		Destroy(gameObject);
	}
	
	public void initRank(RankType type)
	{
		currentType = type;
		// Setting -1 makes the request below ask for page 0 and lets the response handler tell
		// that the first page is loading.
		currentPageNo = -1;
		
		getRankList(currentPageNo + 1);
	}
	
	/// <summary>
	/// currentPageNo advances only when a non-empty page arrives, so a failed or empty reply leaves
	/// the next click asking for the same page number.
	/// </summary>
	public void OnMoreClicked(GameObject go)
	{
		getRankList(currentPageNo + 1);
	}
	
	/// <summary>
	/// Sets the title sprite for the current kind and sends that kind's request.
	/// </summary>
	private void getRankList(int pageNo)
	{
		if (currentType == RankType.HERO)
		{
			titleSpriteScript.spriteName = "Rank_Text_4";
			getHeroesList(pageNo);
		}
		else if (currentType == RankType.POWER)
		{
			titleSpriteScript.spriteName = "Rank_Text_1";
			getCombatPowerDarenList(pageNo);
		}
		else if (currentType == RankType.LEVEL)
		{
			titleSpriteScript.spriteName = "Rank_Text_3";
			getPlayerLevelList(pageNo);
		}
		else if (currentType == RankType.BATTLE)
		{
			titleSpriteScript.spriteName = "Rank_Text_2";
			getHonorIntegrationList(pageNo);
		}
	}
	
	#region 网络接口

	/// <summary>
	/// The page number is narrowed to a byte, so page 256 would be sent as 0.
	/// </summary>
	public void getHeroesList(int pageNo)
	{
		Waiting.ShowWaiting();
		
		GetHeroesListReq req = new GetHeroesListReq();
		req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		req.token = UserData.getInstance().getPlayerInfoToken();
		req.pageNo = (byte)pageNo;
        req.pageSize = pageSize;
		
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetHeroesListReq_Code, req, onNetworkResponse, onNetworkFail);
	}
	
	/// <summary>
	/// Same request shape as getHeroesList, for combat power ranking.
	/// </summary>
	public void getCombatPowerDarenList(int pageNo)
	{
		Waiting.ShowWaiting();
		
		GetCombatPowerDarenListReq req = new GetCombatPowerDarenListReq();
		req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		req.token = UserData.getInstance().getPlayerInfoToken();
		req.pageNo = (byte)pageNo;
        req.pageSize = pageSize;
		
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetCombatPowerDarenListReq_Code, req, onNetworkResponse, onNetworkFail);
	}
	
	/// <summary>
	/// Same request shape as getHeroesList, for player level ranking.
	/// </summary>
	public void getPlayerLevelList(int pageNo)
	{
		Waiting.ShowWaiting();
		
		GetPlayerLevelListReq req = new GetPlayerLevelListReq();
		req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		req.token = UserData.getInstance().getPlayerInfoToken();
		req.pageNo = (byte)pageNo;
        req.pageSize = pageSize;
		
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetPlayerLevelListReq_Code, req, onNetworkResponse, onNetworkFail);
	}
	
	/// <summary>
	/// Same request shape as getHeroesList, for honor ranking.
	/// </summary>
	public void getHonorIntegrationList(int pageNo)
	{
		Waiting.ShowWaiting();
		
		GetHonorIntegrationListReq req = new GetHonorIntegrationListReq();
		req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		req.token = UserData.getInstance().getPlayerInfoToken();
		req.pageNo = (byte)pageNo;
        req.pageSize = pageSize;
		
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetHonorIntegrationListReq_Code, req, onNetworkResponse, onNetworkFail);
	}
	
	/// <summary>
	/// Branches on the response code and casts the message to the matching type; any other code
	/// only hides the waiting indicator.
	/// </summary>
	private void onNetworkResponse(JRCom_Message recvData)
	{
		Waiting.HideWaiting();
		
		switch (recvData.head.code)
		{
		case MessageCodeConfig.GetHeroesListResp_Code:
			{
				GetHeroesListResp resp = (GetHeroesListResp)recvData.message;
				if (resp.errorCode == 0)
				{
					if (resp.heroesList != null && resp.heroesList.Count > 0)
					{
						// A first page with rows reveals the list and detail views.
						if (currentPageNo == -1)
						{
							setContentViewEnable(true);
						}
						
						// A myRank of 0 means the player is not ranked.
						if (resp.myRank == 0)
						{
							myRankNum.text = StringInfo.getString(StringInfo.STR_NOT_RANKED);
						}
						else
						{
							myRankNum.text = resp.myRank + string.Empty;
						}
						
						// The page counter advances before the last-page check. For example, if
						// totalPage is 3, the first reply sets currentPageNo to 0, and 0 + 1 >= 3
						// is false, so load-more stays; after the third page, 3 >= 3 removes it.
						currentPageNo++;
						rankListManager.addRankList_hero(resp.heroesList, currentPageNo + 1 >= resp.totalPage);
					}
					else
					{
						string tip = StringInfo.getString(StringInfo.STR_NO_RANK_INFO);
						// An empty reply after earlier pages means no rows remain, so load-more is
						// removed. An empty first page keeps the views hidden and shows the
						// no-rank tip.
						if (currentPageNo != -1)
						{
							tip = StringInfo.getString(StringInfo.STR_NO_MORE_INFO);
							rankListManager.repositionLoadMore(true);
						}
						
						Toast.showToast(tip, ToastConfig.ToastShowLength.longLen);
					}
				}
				else
				{
					Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.longLen);
				}
			}
			break;
			
		// Same handling as the hero case, for combat power rows.
		case MessageCodeConfig.GetCombatPowerDarenListResp_Code:
			{
				GetCombatPowerDarenListResp resp = (GetCombatPowerDarenListResp)recvData.message;
				if (resp.errorCode == 0)
				{
					if (resp.combatPowerDarenList != null && resp.combatPowerDarenList.Count > 0)
					{
						if (currentPageNo == -1)
						{
							setContentViewEnable(true);
						}
						
						if (resp.myRank == 0)
						{
							myRankNum.text = StringInfo.getString(StringInfo.STR_NOT_RANKED);
						}
						else
						{
							myRankNum.text = resp.myRank + string.Empty;
						}
						
						currentPageNo++;
						rankListManager.addRankList_power(resp.combatPowerDarenList, currentPageNo + 1 >= resp.totalPage);
					}
					else
					{
						string tip = StringInfo.getString(StringInfo.STR_NO_RANK_INFO);
						if (currentPageNo != -1)
						{
							tip = StringInfo.getString(StringInfo.STR_NO_MORE_INFO);
							rankListManager.repositionLoadMore(true);
						}
						
						Toast.showToast(tip, ToastConfig.ToastShowLength.longLen);
					}
				}
				else
				{
					Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.longLen);
				}
			}
			break;
			
		// Same handling as the hero case, for player level rows.
		case MessageCodeConfig.GetPlayerLevelListResp_Code:
			{
				GetPlayerLevelListResp resp = (GetPlayerLevelListResp)recvData.message;
				if (resp.errorCode == 0)
				{
					if (resp.playerLevelList != null && resp.playerLevelList.Count > 0)
					{
						if (currentPageNo == -1)
						{
							setContentViewEnable(true);
						}
						
						if (resp.myRank == 0)
						{
							myRankNum.text = StringInfo.getString(StringInfo.STR_NOT_RANKED);
						}
						else
						{
							myRankNum.text = resp.myRank + string.Empty;
						}
						
						currentPageNo++;
						rankListManager.addRankList_level(resp.playerLevelList, currentPageNo + 1 >= resp.totalPage);
					}
					else
					{
						string tip = StringInfo.getString(StringInfo.STR_NO_RANK_INFO);
						if (currentPageNo != -1)
						{
							tip = StringInfo.getString(StringInfo.STR_NO_MORE_INFO);
							rankListManager.repositionLoadMore(true);
						}
						
						Toast.showToast(tip, ToastConfig.ToastShowLength.longLen);
					}
				}
				else
				{
					Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.longLen);
				}
			}
			break;
			
		// Same handling as the hero case, for honor rows.
		case MessageCodeConfig.GetHonorIntegrationListResp_Code:
			{
				GetHonorIntegrationListResp resp = (GetHonorIntegrationListResp)recvData.message;
				if (resp.errorCode == 0)
				{
					if (resp.honorIntegrationList != null && resp.honorIntegrationList.Count > 0)
					{
						if (currentPageNo == -1)
						{
							setContentViewEnable(true);
						}
						
						if (resp.myRank == 0)
						{
							myRankNum.text = StringInfo.getString(StringInfo.STR_NOT_RANKED);
						}
						else
						{
							myRankNum.text = resp.myRank + string.Empty;
						}
						
						currentPageNo++;
						rankListManager.addRankList_battle(resp.honorIntegrationList, currentPageNo + 1 >= resp.totalPage);
					}
					else
					{
						string tip = StringInfo.getString(StringInfo.STR_NO_RANK_INFO);
						if (currentPageNo != -1)
						{
							tip = StringInfo.getString(StringInfo.STR_NO_MORE_INFO);
							rankListManager.repositionLoadMore(true);
						}
						
						Toast.showToast(tip, ToastConfig.ToastShowLength.longLen);
					}
				}
				else
				{
					Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.longLen);
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// A failed request only hides the indicator; the paging state is unchanged, so the next
	/// request asks for the same page.
	/// </summary>
	private void onNetworkFail(JRCom_Message sendData)
	{
		Waiting.HideWaiting();
	}
		
	#endregion
}
