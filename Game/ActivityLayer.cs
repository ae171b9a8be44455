/*
 * Shows the activity list: on Start it localizes labels, hides the detail panel, registers with
 * LayerManager and asks the game server for activities. One response handler serves both the
 * activity list reply and the prize claim reply, either building one ActivityNode per activity or
 * showing a reward dialog. A claim starts from a node's button through OnGetPrize. Closing the
 * reward dialog applies the stored upgrade data, destroys the nodes and calls Init again, so the
 * list is rebuilt from a fresh server reply. Each request shows Waiting, and every reply branch or
 * send failure hides it.
 */
using UnityEngine;
using System.Collections.Generic;
using TaltaNex.Communion;
using Mono.Data.Sqlite;

public class ActivityLayer : MonoBehaviour 
{
	public GameObject m_ActivityDetail;
	public UILabel CurrentActivityNum;
	public Transform m_ActivityParent;
	public Transform m_PrizeParent;
	public UILabel m_ActivityDesc;
	public UILabel m_ActivityDate;
	public UILabel m_ActivityPrize;
	/// <summary>
	/// Icons for goods flagged for display in the last prize reply; rebuilt on each successful
	/// claim.
	/// </summary>
	private List<DialogIconDefine> prizeIconList = null;
	
	/// <summary>
	/// Reward dialog buttons; both route their click to OnCloseDialog by method name, so renaming
	/// that method breaks the dialog.
	/// </summary>
	private DialogBtnDefine okBtn = null;
	private DialogBtnDefine cancelBtn = null;
	/// <summary>
	/// Upgrade data from the last successful prize reply, held until OnCloseDialog passes it to
	/// ChangeUserExp.
	/// </summary>
	private PlayerUpgradeInfo                   levelUpInfo = null;
	
	//多语言化
	public UILabel m_currentNum1;
	public UILabel m_currentNum2;
	public UILabel m_detailTitle;
	public UILabel m_time;
	public UILabel m_content;
	public UILabel m_prize;
	
	void Start() 
	{
		InitUIText();
		
		// The detail panel starts hidden; OnActivityItem shows it and OnDetailCloseButtonClick
		// hides it again.
		this.m_ActivityDetail.SetActiveRecursively(false);
		
		// Paired with removeLayer in OnDestroy, so destroying the object by any path unregisters
		// it.
		LayerManager.getInstance().addLayer(this.gameObject);
		
		Init();
	}
	private void InitUIText()
	{
		m_currentNum1.text = StringInfo.getString(StringInfo.STR_ACTIVITY_CURRENT_NUM_1);
		m_currentNum2.text = StringInfo.getString(StringInfo.STR_ACTIVITY_CURRENT_NUM_2);
		m_detailTitle.text = StringInfo.getString(StringInfo.STR_ACTIVITY_DETAIL_TITLE);
		m_time.text = StringInfo.getString(StringInfo.STR_ACTIVITY_TIME);
		m_content.text = StringInfo.getString(StringInfo.STR_ACTIVITY_CONTENT);
		m_prize.text = StringInfo.getString(StringInfo.STR_ACTIVITY_PRIZE);
		
	}
	void OnDestroy() {
        LayerManager.removeLayer(gameObject);
    }
	
	/// <summary>
	/// 初始化
	/// </summary>
	void Init()
	{
		// Called at Start and again from OnCloseDialog after the old nodes are destroyed; the
		// reply arrives later in onNetworkResponse.
		GetActivitiesInfoReq getActivityReq = new GetActivitiesInfoReq();
		getActivityReq.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		getActivityReq.token = UserData.getInstance().getPlayerInfoToken();
		
		NetworkManager.getInstance().sendRequest(
        	NetConfig.GAME_SERVER_TAG,MessageCodeConfig.GetActivitiesInfoReq_Code,getActivityReq,
            new NetworkManager.ResponseDelegate(onNetworkResponse),
            new NetworkManager.SendFailDelegate(onNetworkFail));

        Waiting.ShowWaiting();
	} 
	
	/// <summary> 响应服务器
	/// </summary>
	/// <param name="recvData">
	/// A <see cref="JRCom_Message"/>
	/// </param>
	void onNetworkResponse(JRCom_Message recvData)
    {
		
        // Both requests register this handler, so the reply is told apart by its message code;
        // other codes are ignored.
        switch(recvData.head.code)
        {
			case MessageCodeConfig.GetActivitiesInfoResp_Code://获取活动信息返回

				GetActivitiesInfoResp getActivitiesInfoResp = (GetActivitiesInfoResp)recvData.message;
				if(getActivitiesInfoResp.errorCode==0)
		    	{
					CurrentActivityNum.text = getActivitiesInfoResp.activitiesInfoList.Count.ToString();
					for(int i=0;i<getActivitiesInfoResp.activitiesInfoList.Count;i++)//活动结点
					{
						// Nodes stack in one column with row index i, from base (0,0,-1) with
						// layout sizes 368 and 105 passed to GetListItemPosition.
						Vector3 pos = CommonFunc.GetListItemPosition(new Vector3(0,0,-1),1,i,368,105);
						GameObject item = CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/Activity/ActivityNode",m_ActivityParent,pos);
						ActivityItem activity = item.GetComponent<ActivityItem>();
						activity.SetButtonText();
						// A nonzero targetNum marks a progress activity with a claim state; zero
						// means a permanent activity, shown as in progress and without a progress
						// bar.
						if(getActivitiesInfoResp.activitiesInfoList[i].targetNum!=0)//倒计时活动
						{
							activity.SetActivityItem(getActivitiesInfoResp.activitiesInfoList[i].activitiesName,
							                         getActivitiesInfoResp.activitiesInfoList[i].currentProcess,
							                         getActivitiesInfoResp.activitiesInfoList[i].targetNum,
							                         getActivitiesInfoResp.activitiesInfoList[i].beginTime,
							                         getActivitiesInfoResp.activitiesInfoList[i].endTime,
							                         getActivitiesInfoResp.activitiesInfoList[i].activitiesDesc,
							                         getActivitiesInfoResp.activitiesInfoList[i].prizeInfoList,
							                         getActivitiesInfoResp.activitiesInfoList[i].activitiesId,
							                         getActivitiesInfoResp.activitiesInfoList[i].bizType,
							                         (int)getActivitiesInfoResp.activitiesInfoList[i].activitiesIcon
							                         );

							// Status -1, 0 and 1 switch on m_enable, m_notGet and m_get
							// respectively; any other value leaves the node's state objects as the
							// prefab set them.
							switch(getActivitiesInfoResp.activitiesInfoList[i].activitiesStatus)
							{
								case -1:
								ActivityEnableStatus(activity);
								break;

								case 0:
								ActivityNotGetStatus(activity);
								// Only the not-met state wires its button's target to this layer
								// here.
								UIButtonMessage btn = activity.m_notGet.GetComponent<UIButtonMessage>();
								btn.target = this.gameObject;
								break;

								case 1:
								ActivityGetStatus(activity);
								break;
							}

							//进度条
							activity.m_activityProcess.gameObject.SetActiveRecursively(true);
						}
						else//永久活动
						{							
							activity.SetActivityItem(getActivitiesInfoResp.activitiesInfoList[i].activitiesName,
							                         getActivitiesInfoResp.activitiesInfoList[i].beginTime,
							                         getActivitiesInfoResp.activitiesInfoList[i].endTime,
							                         getActivitiesInfoResp.activitiesInfoList[i].activitiesDesc,
							                         getActivitiesInfoResp.activitiesInfoList[i].prizeInfoList,
							                         getActivitiesInfoResp.activitiesInfoList[i].activitiesId,
							                         getActivitiesInfoResp.activitiesInfoList[i].bizType,
							                         (int)getActivitiesInfoResp.activitiesInfoList[i].activitiesIcon
							                         );
							ActivityDoingStatus(activity);
						}
						
						// The node's own click message targets this layer; the function it calls
						// is set on the prefab.
						UIButtonMessage btnItem = item.GetComponent<UIButtonMessage>();
						btnItem.target = this.gameObject;
					}
					
					Waiting.HideWaiting();
					
				}
				else
				{
					Waiting.HideWaiting();
					Toast.showToast(getActivitiesInfoResp.errorMessage,ToastConfig.ToastShowLength.longLen);
				}
			break;

			case MessageCodeConfig.ReceivePrizeResp_Code://领取奖励响应

				ReceivePrizeResp receivePrizeResp  = (ReceivePrizeResp)recvData.message;
				if(receivePrizeResp.errorCode==0)
		    	{
					// Only goods with isShow equal to 1 become dialog icons.
					prizeIconList = new List<DialogIconDefine>();
					for(int i=0;i<receivePrizeResp.goodsInfoList.Count;i++)
					{
						if(receivePrizeResp.goodsInfoList[i].isShow==1)
						{
							DialogIconDefine dialogIconDefine = new DialogIconDefine();
							dialogIconDefine.IconId = receivePrizeResp.goodsInfoList[i].goodsIcon;
							dialogIconDefine.Number = receivePrizeResp.goodsInfoList[i].goodsNum;
							prizeIconList.Add(dialogIconDefine);
						}
					}
					
					okBtn = new DialogBtnDefine();
					okBtn.BtnText = StringInfo.getString(StringInfo.STR_OK);
					okBtn.ClickBtnListener = this.gameObject;
					okBtn.ClickFuncName = "OnCloseDialog";
					okBtn.closeDialog = true;
					cancelBtn = new DialogBtnDefine();
					cancelBtn.ClickBtnListener = this.gameObject;
					cancelBtn.ClickFuncName = "OnCloseDialog";
					cancelBtn.closeDialog = true;
					//玩家数据更新
					levelUpInfo = new PlayerUpgradeInfo();
					// Kept for OnCloseDialog, so level and experience change only once the reward
					// dialog is closed.
					levelUpInfo = receivePrizeResp.upgradeInfo;
					
					Waiting.HideWaiting();
					// With no displayable icons, falls back to a text dialog listing every good;
					// for example goods A×2 and B×1 give the tip, then "A×2" and "B×1" on their
					// own lines.
					if(prizeIconList.Count>0)
					{
						DialogManager.showIconListDialog(StringInfo.getString(StringInfo.STR_ACTIVITY_GET_PRIZE_TIP),okBtn,cancelBtn,prizeIconList);	
					}
					else
					{
						string str = StringInfo.getString(StringInfo.STR_ACTIVITY_GET_PRIZE_TIP)+"\n";
						for(int i=0;i<receivePrizeResp.goodsInfoList.Count;i++)
						{
							str += receivePrizeResp.goodsInfoList[i].goodsName+"×"+receivePrizeResp.goodsInfoList[i].goodsNum+"\n";
						}
						DialogManager.showOneBtnTextDialog(str, okBtn);
					}
								
					//玩家资产添加  
					for(int i=0;i<receivePrizeResp.balanceInfoList.Count;i++)
					{
						// Balances are applied as soon as the reply arrives, while the dialog is
						// still open.
						CommonFunc.ChangeUserBalance(receivePrizeResp.balanceInfoList[i]);
					}
				}
				else
				{
					Waiting.HideWaiting();
					Toast.showToast(receivePrizeResp.errorMessage,ToastConfig.ToastShowLength.longLen);
				}
			break;

		}
	}

	/// <summary>
	/// Only clears the waiting indicator for the two request codes; nothing is retried and no
	/// message is shown.
	/// </summary>
	void onNetworkFail(JRCom_Message sendData)
	{
        switch(sendData.head.code)
        {
            case MessageCodeConfig.GetActivitiesInfoReq_Code://获取活动信息请求
                Waiting.HideWaiting();
                break;

            case MessageCodeConfig.ReceivePrizeReq_Code://领取奖励请求
                Waiting.HideWaiting();
                break;
        }

	}
	
	//玩家数据更新
	private void ChangeUserExp(PlayerUpgradeInfo info)
	{
		//改玩家属性
		UserData.getInstance().getPlayerInfo().level = info.level;
		UserData.getInstance().getPlayerInfo().exp = info.exp;
		UserData.getInstance().getPlayerInfo().expGap = info.expGap;
		UserData.getInstance().getPlayerInfo().effortExp = info.effortExp;
		UserData.getInstance().getPlayerInfo().maxhp = info.maxHp;

		//弹出升级提示
		if(info.isUpgrade==1)
		{
			// The level-up tip is shown only when isUpgrade is 1; the fields above are copied
			// either way.
			DialogManager.showLevelUpTip(info);
		}
	}
	
	//可领取
	private void ActivityGetStatus(ActivityItem activityItem)
	{
		// Each status helper turns on exactly one of m_get, m_notGet, m_enable and m_doing and
		// turns the other three off.
		activityItem.m_get.SetActiveRecursively(true);
		activityItem.m_notGet.SetActiveRecursively(false);
		activityItem.m_enable.SetActiveRecursively(false);
		activityItem.m_doing.SetActiveRecursively(false);
	}

	//未满足领取条件
	private void ActivityNotGetStatus(ActivityItem activityItem)
	{
		activityItem.m_get.SetActiveRecursively(false);
		activityItem.m_notGet.SetActiveRecursively(true);
		activityItem.m_enable.SetActiveRecursively(false);
		activityItem.m_doing.SetActiveRecursively(false);
	}

	//没有该活动
	private void ActivityEnableStatus(ActivityItem activityItem)
	{
		activityItem.m_get.SetActiveRecursively(false);
		activityItem.m_notGet.SetActiveRecursively(false);
		activityItem.m_enable.SetActiveRecursively(true);
		activityItem.m_doing.SetActiveRecursively(false);
	}

	//没有倒计时的活动
	private void ActivityDoingStatus(ActivityItem activityItem)
	{
		activityItem.m_get.SetActiveRecursively(false);
		activityItem.m_notGet.SetActiveRecursively(false);
		activityItem.m_enable.SetActiveRecursively(false);
		activityItem.m_doing.SetActiveRecursively(true);
		// Permanent activities also hide the progress bar, whereas the progress branch switches it
		// on after setting the status.
		activityItem.m_activityProcess.gameObject.SetActiveRecursively(false);
	}
	
	//点击事件--打开活动详情
	void OnActivityItem(GameObject item)
	{
		// Prize nodes are added without clearing first, so OnDetailCloseButtonClick must destroy
		// them before the panel opens again.
		m_ActivityDetail.SetActiveRecursively(true);
		ActivityItem activityItem = item.GetComponent<ActivityItem>();
		m_ActivityDesc.text = activityItem.m_activityDesc;
		m_ActivityDate.text = activityItem.m_activityDate;
		// With no prizes the prize heading is hidden.
		if(activityItem.m_prizeInfoList.Count == 0)
		{
			m_ActivityPrize.gameObject.SetActiveRecursively(false);
		}
		else
		{
			m_ActivityPrize.gameObject.SetActiveRecursively(true);
		}
		for(int i=0;i<activityItem.m_prizeInfoList.Count;i++)
		{
			Vector3 pos = new Vector3(0,0,0);
			// Prizes are laid out in two columns: even i uses base x 0, odd i uses base x 200, and
			// the row is i/2; for example i = 3 gives row 1 in the right column.
			if(i/2==0)
			{
				if(i%2==0)
				{
					pos = CommonFunc.GetListItemPosition(new Vector3(0,0,0),1,i/2,150,30);
				}
				else
				{
					pos = CommonFunc.GetListItemPosition(new Vector3(200,0,0),1,i/2,150,30);
				}
			}
			else if(i/2==1)
			{
				if(i%2==0)
				{
					pos = CommonFunc.GetListItemPosition(new Vector3(0,0,0),1,i/2,150,30);
				}
				else
				{
					pos = CommonFunc.GetListItemPosition(new Vector3(200,0,0),1,i/2,150,30);
				}
			}
			GameObject prizeItem = CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/Activity/PrizeNode",m_PrizeParent,pos);
			ActivityPrizeItem activityNotGetItem = prizeItem.GetComponent<ActivityPrizeItem>();
			activityNotGetItem.SetPrizeItem(activityItem.m_prizeInfoList[i].prizeName,activityItem.m_prizeInfoList[i].prizeNum,activityItem.m_prizeInfoList[i].prizeBigIconId);
		}
		
	}
	
	//点击事件--领取按钮事件
	void OnGetPrize(GameObject item)
	{
		// Reads the ActivityItem from the clicked object's parent, so the claim button must be a
		// direct child of an ActivityNode.
		ActivityItem activityItem = item.transform.parent.GetComponent<ActivityItem>();
		
		ReceivePrizeReq receivePrizeReq = new ReceivePrizeReq();
        receivePrizeReq.slient = false;
		receivePrizeReq.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		receivePrizeReq.token = UserData.getInstance().getPlayerInfoToken();
		// bizId and bizType are the values SetActivityItem stored on the node.
		receivePrizeReq.bizId = activityItem.m_activityId;
		receivePrizeReq.bizType = activityItem.m_bizType;
		
		NetworkManager.getInstance().sendRequest(
        	NetConfig.GAME_SERVER_TAG,MessageCodeConfig.ReceivePrizeReq_Code,receivePrizeReq,
            new NetworkManager.ResponseDelegate(onNetworkResponse),
            new NetworkManager.SendFailDelegate(onNetworkFail));

        Waiting.ShowWaiting();
	}
	
	//点击事件--关闭对话框
	void OnCloseDialog()
	{
		// Reached from either reward dialog button; it applies the held upgrade info, then clears
		// and re-requests the list so claim states come from the server.
		ChangeUserExp(levelUpInfo);

		//删除全部子物件
		CommonFunc.DestroyAllChild(this.m_ActivityParent);
		Init();
	}
	
	//点击事件--关闭Layer
	void CloseButtonClicked()
    {
        // Destroying triggers OnDestroy, which unregisters the layer.
        GameObject.Destroy(this.gameObject);
    }
	
	//点击事件--关闭活动详情
	void OnDetailCloseButtonClick()
	{
		m_ActivityDetail.SetActiveRecursively(false);
		// Clears the prize nodes so the next OnActivityItem starts from an empty prize grid.
		CommonFunc.DestroyAllChild(this.m_PrizeParent);
	}
}
