/*
 * Shows the player's VIP status, diamond progress, up to three buyable VIP cards and a scrolling
 * list of ten level rewards. Start registers the layer and calls Init, which clears the list,
 * hides the cards and requests VIP info. onNetworkResponse then fills the labels, cards and reward
 * list. A buy click opens either a recharge prompt or a purchase confirmation. Confirming sends a
 * purchase request whose success reloads everything through Init. Recharge-order and pay responses
 * share the same handler. A shared static remembers the chosen card type between the dialog and
 * the purchase request.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using TaltaNex.Communion;

public class VIPLayer : MonoBehaviour {
	public List<Camera> m_cameralist;
	public UILabel m_VIPLevelAndEndTime;
	public UILabel m_TotalDiamond;
	public UISlider m_ExpSlider;
	public UILabel m_CurrentVIPLevel;
	public UILabel m_NextVIPLevel;
	public UISprite m_NextVIPLevelIcon;
	public UILabel m_ExpText;
	public GameObject[] m_magicItem;
	/// <summary>
	/// Magic ids of the first three VIP card entries, indexed by card type: 0 day, 1 week, 2 month;
	/// OnBuyVIP reads the slot for the chosen type.
	/// </summary>
	private int[] ChoosedMagicId = new int[3];
	public GameObject VIPLevelPrizeInfo;
	public GameObject obj;
	/// <summary>
	/// Holds whichever dialog was opened last, either the purchase confirmation or the data-error
	/// dialog; a successful purchase hides it.
	/// </summary>
	private DialogText m_purchaseDialog;
	public MainMenuUI mainMenuUIManager;
	
    private enum VIPCardType{
		DayCard = 0,     
		WeekCard = 1,
		MonthCard = 2,
	}
	/// <summary>
	/// Static, so it is shared by every instance and kept after the layer is destroyed; ShowDialog
	/// writes it and OnBuyVIP reads it.
	/// </summary>
	private static VIPCardType vipCardType = VIPCardType.DayCard;
	private bool m_WaitingPlatformRecharge;
	
    public UILabel m_tip;
	public UILabel m_totalDiamondText;

	// Use this for initialization
	void Start () {
		m_tip.text = StringInfo.getString(StringInfo.STR_VIP_GRAB_TIP);
		m_totalDiamondText.text = StringInfo.getString(StringInfo.STR_VIP_TOTAL_DIAMOND);
		m_WaitingPlatformRecharge = false;
		// Paired with the removal in OnDestroy.
		LayerManager.getInstance().addLayer(this.gameObject);
		Init();
	}
	
	// Update is called once per frame
	void Update () {
		// Polled every frame while set. Any status other than the three handled keeps the flag
		// set, so polling continues; each handled status hides the waiting indicator and stops
		// polling.
		if(m_WaitingPlatformRecharge)
		{
			int iRet = PlatformFunction.getInstance().getRechargeStatus();
			switch(iRet)
			{
				case (int)PlatformConst.eRechargeResult.eRecharge_Success:
				{
					Waiting.HideWaiting();
					m_WaitingPlatformRecharge = false;
					Toast.showToast(StringInfo.getString(StringInfo.STR_VIP_CHARGE_SUCCESS),ToastConfig.ToastShowLength.longLen);
					break;
				}
				case (int)PlatformConst.eRechargeResult.eRecharge_NotFinish:
				{
					Waiting.HideWaiting();
					m_WaitingPlatformRecharge = false;
					break;
				}
				case (int)PlatformConst.eRechargeResult.eRecharge_Fail:
				{
					Waiting.HideWaiting();
					m_WaitingPlatformRecharge = false;
					Toast.showToast(StringInfo.getString( StringInfo.STR_VIP_CHARGE_FAILED),ToastConfig.ToastShowLength.longLen);
					break;
				}
			}		
		}
	}
	void OnDestroy()
	{
		LayerManager.removeLayer(this.gameObject);
	}
	private void Init()
	{
		Waiting.ShowWaiting();
		// Init runs again after a successful purchase, and InitItem adds ten new entries under obj
		// each time, so the old ones are removed first to avoid duplicates.
		if(obj.transform.GetChildCount()!=0)
		{
            CommonFunc.DestroyAllChild(obj.transform);
		}
		// All three card slots start hidden; the response shows only those that have data.
		HideAllMagicItem();
		GetVIPInfoReq getVIPInfoReq = new GetVIPInfoReq();
		getVIPInfoReq.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		getVIPInfoReq.token = UserData.getInstance().getPlayerInfoToken();
		// The waiting indicator shown above stays up until the response or the failure handler
		// hides it.
		NetworkManager.getInstance().sendRequest((int)ProtocalTPConst.TPServerType.eTPServer_DailyActivity,
			(int)proto_tp_dailyactivity.ProtocalTPDailyActivityDefine.PROTOCOL_TP_GET_VIP_INFO_REQ,
			getVIPInfoReq, new NetworkManager.ResponseDelegate(onNetworkResponse), new NetworkManager.SendFailDelegate(onNetworkFail));
	}

	private void HideMagicItem(GameObject gameobject)
	{
		VIPShopItem vipShop = gameobject.GetComponent<VIPShopItem>();
		vipShop.HideSelf();
	}
	private void HideAllMagicItem()
	{
		// Needs m_magicItem to hold at least three entries.
		for(int i = 0;i<3;i++)
		{
			HideMagicItem(m_magicItem[i]);
		}
	}
	private void CloseButtonClicked()
	{
		Destroy(this.gameObject);
	}

	private void onNetworkResponse(JRCom_Message recvData)
	{   
		// Every request in this class registers this handler, including the pay request sent from
		// here, so one switch covers all four response codes.
		switch (recvData.head.code)
		{
			case (int)proto_tp_dailyactivity.ProtocalTPDailyActivityDefine.PROTOCOL_TP_GET_VIP_INFO_RESP:
			{	
				GetVIPInfoResp getVIPInfoResp = (GetVIPInfoResp)recvData.message;
				if (getVIPInfoResp.errorCode == 0)
				{
                    #region Set VIP Level and endTime
					long curTime = SynchroTimer.getInstance().getCurrectServerTime();
					// VIPResidualDays is compared with the current server time, so it holds an end
					// timestamp, not a day count, in milliseconds since 1970 as GetDate reads it; the
					// server time is in seconds.
					if(getVIPInfoResp.playerVIPInfo.VIPResidualDays < curTime * 1000)
					{
						m_VIPLevelAndEndTime.text = StringInfo.getString(StringInfo.STR_VIP_ISNOTVIP);
					}
					else{
				    m_VIPLevelAndEndTime.text = StringInfo.getString(StringInfo.STR_VIP_LEVELANDENDTIME_1) + getVIPInfoResp.playerVIPInfo.vipLevel.ToString() 
				                        + StringInfo.getString(StringInfo.STR_VIP_LEVELANDENDTIME_2) 
					                    + GetDate(getVIPInfoResp.playerVIPInfo.VIPResidualDays);
					}
					#endregion
					
					#region Set Diamond Info
				    m_TotalDiamond.text = getVIPInfoResp.playerVIPInfo.currentDiamondAmountTotal.ToString();
					
				    // Below level 10 the slider shows a fraction; for example, 300 of 500 required
				    // diamonds gives 0.6 and "300/500".
				    if(getVIPInfoResp.playerVIPInfo.vipLevel < 10)
				    {
				        m_ExpSlider.sliderValue = (float)(getVIPInfoResp.playerVIPInfo.currentDiamondAmountTotal) / (float)(getVIPInfoResp.playerVIPInfo.requireDiamondAmount);
				        m_CurrentVIPLevel.text = getVIPInfoResp.playerVIPInfo.vipLevel.ToString();
				        m_NextVIPLevel.text = (getVIPInfoResp.playerVIPInfo.vipLevel+1).ToString();
						m_NextVIPLevelIcon.gameObject.SetActiveRecursively(true);
				        m_ExpText.text = getVIPInfoResp.playerVIPInfo.currentDiamondAmountTotal.ToString() + "/" + getVIPInfoResp.playerVIPInfo.requireDiamondAmount.ToString();
				    }
				    else
				    {
				        // At level 10 and above the bar is full, the level shows as 10 and the
				        // next-level icon is hidden.
				        m_ExpSlider.sliderValue = 1;
				        m_CurrentVIPLevel.text = "10";
						m_NextVIPLevel.text = string.Empty;
						m_NextVIPLevelIcon.gameObject.SetActiveRecursively(false);
				        m_ExpText.text = StringInfo.getString(StringInfo.STR_VIP_MAX_LEVEL);
				    }
            
					// Fills up to three card slots from the list in order. If a magic id is not
					// found in local data, the handler shows the data-error dialog and returns
					// before HideWaiting, leaving the reward list unbuilt.
					if(getVIPInfoResp.playerVIPInfo.VIPCardInfoList.Count > 0)
					{
					    cap_magic magicInfo1 = PersistenceGameData.getInstance().getMagicById(getVIPInfoResp.playerVIPInfo.VIPCardInfoList[0].magicId);
					    if(magicInfo1 == null)
						{
					        DataErrorDialog();
					        return;
						}
						VIPShopItem vip1 = m_magicItem[0].GetComponent<VIPShopItem>();
						vip1.SetItemText(magicInfo1.magic_name,magicInfo1.magic_desc,getVIPInfoResp.playerVIPInfo.VIPCardInfoList[0].magicBuyBalance.ToString());
						ChoosedMagicId[0] = getVIPInfoResp.playerVIPInfo.VIPCardInfoList[0].magicId;
						vip1.ShowSelf();
					}
					if(getVIPInfoResp.playerVIPInfo.VIPCardInfoList.Count > 1)
					{
					    cap_magic magicInfo2 = PersistenceGameData.getInstance().getMagicById(getVIPInfoResp.playerVIPInfo.VIPCardInfoList[1].magicId);
					    if(magicInfo2 == null)
					    {
					        DataErrorDialog();
					        return;
					    }
					    VIPShopItem vip2 = m_magicItem[1].GetComponent<VIPShopItem>();
					    vip2.SetItemText(magicInfo2.magic_name,magicInfo2.magic_desc,getVIPInfoResp.playerVIPInfo.VIPCardInfoList[1].magicBuyBalance.ToString());
					    ChoosedMagicId[1] = getVIPInfoResp.playerVIPInfo.VIPCardInfoList[1].magicId;
					    vip2.ShowSelf();
					}
					if(getVIPInfoResp.playerVIPInfo.VIPCardInfoList.Count > 2)
					{
					    cap_magic magicInfo3 = PersistenceGameData.getInstance().getMagicById(getVIPInfoResp.playerVIPInfo.VIPCardInfoList[2].magicId);
					    if(magicInfo3 == null)
					    {
					        DataErrorDialog();
					        return;
					    }
					    VIPShopItem vip3 = m_magicItem[2].GetComponent<VIPShopItem>();
					    vip3.SetItemText(magicInfo3.magic_name,magicInfo3.magic_desc,getVIPInfoResp.playerVIPInfo.VIPCardInfoList[2].magicBuyBalance.ToString());
					    ChoosedMagicId[2] = getVIPInfoResp.playerVIPInfo.VIPCardInfoList[2].magicId;
					    vip3.ShowSelf();
					}
					Waiting.HideWaiting();
					
					// InitItem reads ten entries from vipInfoList, so the list must hold at least
					// ten.
					InitItem(getVIPInfoResp.playerVIPInfo.vipLevel,getVIPInfoResp.vipInfoList);
					GuideManager.getInstance().AddStep(m_cameralist);
					#endregion
				}
				else
				{
					SoundPlayer.getInstance().playSoundEffectById(19);
					Waiting.HideWaiting();
					Toast.showToast(getVIPInfoResp.errorMessage,ToastConfig.ToastShowLength.longLen);
					GuideManager.getInstance().EndGuid();
				}
				break;
			}
			case (int)proto_tp_dailyactivity.ProtocalTPDailyActivityDefine.PROTOCOL_TP_PURCHASE_VIP_RESP:
			{
			    PurchaseVIPResp purchaseVIPResp = (PurchaseVIPResp)recvData.message;
			    // On success the balance and the VIP flag are updated locally and the main menu is
			    // refreshed before Init reloads this layer's data.
			    if (purchaseVIPResp.errorCode == 0)
			    {
			        Waiting.HideWaiting();
			        CommonFunc.ChangeUserBalance(purchaseVIPResp.balanceInfo);
			        // The confirmation dialog stays open while the request runs because its OK
			        // button does not close it; it is hidden here.
			        m_purchaseDialog.hideDialog();
			        UserData.getInstance().getPlayerInfo().vipEnable = 1;
					mainMenuUIManager.refreshPlayerInfo();
			        Toast.showToast(StringInfo.getString(StringInfo.STR_VIP_BECOME_VIP),ToastConfig.ToastShowLength.longLen);
			        Init();
			    }
			    else
			    {
			        SoundPlayer.getInstance().playSoundEffectById(19);
			        Waiting.HideWaiting();
			        Toast.showToast(purchaseVIPResp.errorMessage,ToastConfig.ToastShowLength.longLen);
			    }
			    break;
			}
			case (int)proto_tp_recharge.ProtocalTPRechargeDefine.PROTOCOL_TP_GET_RECHARGE_ORDER_ID_RESP:
			{
				GetRechargeOrderIdResp getRechargeOrderIdResp = (GetRechargeOrderIdResp)recvData.message;
				// A recharge order id is turned into a pay request with zero prices and quantity.
				// The request goes to the pay server and its response comes back to this same
				// handler.
				if (getRechargeOrderIdResp.errorCode == 0)
				{
					PayInfo payInfo = new PayInfo();

					payInfo.appUserId = UserData.getInstance().getPlayerInfoId().ToString();
					payInfo.thirdUserId = UserData.getInstance().getThirdPartUserId();
					payInfo.thirdUserToken = UserData.getInstance().getThirdPartUserToken();
					payInfo.appOrderId = getRechargeOrderIdResp.orderId;
					payInfo.appId = PlatformData.getInstance().getTerminalInfo().appId;
			
					payInfo.appVersion = (short)PlatformData.getInstance().getVersionCode();
					payInfo.appVersionDetail = PlatformData.getInstance().getVersionName();
					payInfo.channelId = PlatformData.getInstance().getTerminalInfo().channelId;
			
					payInfo.productId = 0;	//用0告诉平台是充值业务	
					payInfo.productName = string.Empty;
			
					payInfo.unitPrice = 0;
					payInfo.totalPrice = 0;
					payInfo.productQuantity = 0;
			
					payInfo.moneyType = (short)PlatformData.getInstance().getMoneyType();
					payInfo.payType = (byte)PlatformData.getInstance().getPayType();
			
					payInfo.Sign = getRechargeOrderIdResp.sign;
					payInfo.payDesc = string.Empty;
					payInfo.zoneId= (short)UserData.getInstance().getCurrectZoneId();	
			
					PayReq payReq = new PayReq();
					payReq.payInfo = payInfo;
					NetworkManager.getInstance().sendRequest((int)ProtocalTPConst.TPServerType.eTPServer_Pay,
									(int)proto_tp_pay.ProtocalTPPayDefine.PROTOCOL_TP_REQ_PAY_REQ,
									payReq, new NetworkManager.ResponseDelegate(onNetworkResponse), new NetworkManager.SendFailDelegate(onNetworkFail));
				}
				else
				{
					Waiting.HideWaiting();
					//充值出错还是留在充值界面，提示出错原因
					Toast.showToast(getRechargeOrderIdResp.errorMessage,ToastConfig.ToastShowLength.minddleLen);
				}
				break;
			}
			case (int)proto_tp_pay.ProtocalTPPayDefine.PROTOCOL_TP_REQ_PAY_RESP:
			{
				PayResp payResp = (PayResp)recvData.message;
				if (payResp.errorCode == 0)
				{
				}
				else
				{
					//充值出错还是留在充值界面，提示出错原因
					Waiting.HideWaiting();
					Toast.showToast(payResp.errorMessage,ToastConfig.ToastShowLength.minddleLen);
				}
				break;
			}
		}
	}

	private void onNetworkFail(JRCom_Message sendData)
	{
		// Failures are matched by request code. Each one hides the waiting indicator; only a
		// failed VIP info request also ends the guide.
		switch (sendData.head.code)
		{
			case (int)proto_tp_dailyactivity.ProtocalTPDailyActivityDefine.PROTOCOL_TP_GET_VIP_INFO_REQ:
			{
				Waiting.HideWaiting();
				GuideManager.getInstance().EndGuid();
				break;
			}
			case (int)proto_tp_dailyactivity.ProtocalTPDailyActivityDefine.PROTOCOL_TP_PURCHASE_VIP_REQ:
			{
				Waiting.HideWaiting();
				break;
			}
			case (int)proto_tp_recharge.ProtocalTPRechargeDefine.PROTOCOL_TP_GET_RECHARGE_ORDER_ID_REQ:
			{
				Waiting.HideWaiting();
				break;
			}
			case (int)proto_tp_pay.ProtocalTPPayDefine.PROTOCOL_TP_REQ_PAY_REQ:
			{
				Waiting.HideWaiting();
				break;
			}
		}
	}
	
    #region 商品事件
    private void OnBuyDayCardButtonClick(GameObject item)
	{
	    // The button's parent carries the VIPShopItem. Its price label was filled from
	    // magicBuyBalance by SetItemText, and int.Parse throws if that text is not a number.
	    VIPShopItem vip = item.transform.parent.GetComponent<VIPShopItem>();
	    ShowDialog(int.Parse(vip.m_itemPrice.text),VIPCardType.DayCard,vip.m_itemName.text);
	}
	
	private void OnBuyWeekCardButtonClick(GameObject item)
	{
	    VIPShopItem vip = item.transform.parent.GetComponent<VIPShopItem>();
	    ShowDialog(int.Parse(vip.m_itemPrice.text),VIPCardType.WeekCard,vip.m_itemName.text);
	}
	
	private void OnBuyMonthCardButtonClick(GameObject item)
	{
		VIPShopItem vip = item.transform.parent.GetComponent<VIPShopItem>();
	    ShowDialog(int.Parse(vip.m_itemPrice.text),VIPCardType.MonthCard,vip.m_itemName.text);
	}
    #endregion
	
	#region 购买商品确认框
    private void ShowDialog(int price,VIPCardType type,string name)
    {
		//没有足够的钻石
		if(!GuideManager.getInstance().IsGuidingState() && UserData.getInstance().getPlayerInfo().diamond < price)
		{
			SoundPlayer.getInstance().playSoundEffectById(19);
			string diagLog = StringInfo.getString(StringInfo.STR_VIP_CHARGE_TOAST);
			DialogBtnDefine cancel = new DialogBtnDefine();
			cancel.BtnText = StringInfo.getString(StringInfo.STR_VIP_RETURN_BUTTON);
			cancel.ClickBtnListener = this.gameObject;
			#region 定义取消按钮
			cancel.ClickFuncName = null;
			cancel.closeDialog = true;
			#endregion
							
			DialogBtnDefine ok = new DialogBtnDefine();
			ok.BtnText = StringInfo.getString(StringInfo.STR_VIP_CHARGE_OK_BUTTON);
			ok.ClickBtnListener = this.gameObject;
							
			// Names the Recharge method below on this object, which opens the charge scene.
			ok.ClickFuncName = "Recharge";
			ok.closeDialog = true;
			DialogManager.showTwoBtnTextCommonDialog(diagLog,cancel,ok);
			return;
		}
		else
		{
			// The card type is recorded only when the purchase confirmation will be shown.
			vipCardType = type;
		}
			
		
        string dialogLog = StringInfo.getString(StringInfo.STR_VIP_BUY_VIP_1) + price + StringInfo.getString(StringInfo.STR_VIP_BUY_VIP_2) + name + StringInfo.getString(StringInfo.STR_VIP_BUY_VIP_3);
			
        DialogBtnDefine cancelBtn = new DialogBtnDefine();
        cancelBtn.BtnText = StringInfo.getString(StringInfo.STR_CANCEL);
        cancelBtn.ClickBtnListener = this.gameObject;
        #region 定义取消按钮
        cancelBtn.ClickFuncName = null;
        cancelBtn.closeDialog = true;
        #endregion
			
        DialogBtnDefine okBtn = new DialogBtnDefine();
        okBtn.BtnText = StringInfo.getString(StringInfo.STR_OK);
        okBtn.ClickBtnListener = this.gameObject;
        #region 定义确定按钮
        // Names OnBuyVIP below; closeDialog is false so the dialog remains until the purchase
        // succeeds.
        okBtn.ClickFuncName = "OnBuyVIP";
        okBtn.closeDialog = false;
        #endregion
        m_purchaseDialog = DialogManager.showTwoBtnTextCommonDialog(dialogLog,cancelBtn,okBtn);
			
		GuideManager.getInstance().AddStep(m_purchaseDialog.m_cameraList);
    }	
	private void Recharge()
	{
		// The charge scene is created under this layer's parent at the origin.
		CommonFunc.CreateGameObjectByPath("Prefab/ChargeScene/ChargeScene", transform.parent, Vector3.zero);
	}
	private void OnBuyVIP()
	{
		Waiting.ShowWaiting();
		// The stored card type picks the ChoosedMagicId slot sent with the request: day 0, week 1,
		// month 2. The three branches differ only in that index.
		switch(vipCardType)
		{
			case VIPCardType.DayCard:
			{
				PurchaseVIPReq purchaseVIPReq = new PurchaseVIPReq();
				purchaseVIPReq.id = UserData.getInstance().getPlayerInfo().playerInfoId;
				purchaseVIPReq.token = UserData.getInstance().getPlayerInfoToken();
				purchaseVIPReq.magicId = ChoosedMagicId[0];
				NetworkManager.getInstance().sendRequest(((int)ProtocalTPConst.TPServerType.eTPServer_DailyActivity),
					(int)proto_tp_dailyactivity.ProtocalTPDailyActivityDefine.PROTOCOL_TP_PURCHASE_VIP_REQ,
					purchaseVIPReq,
					new NetworkManager.ResponseDelegate(onNetworkResponse),
					new NetworkManager.SendFailDelegate(onNetworkFail));
				break;
			}
			case VIPCardType.WeekCard:
			{
				PurchaseVIPReq purchaseVIPReq = new PurchaseVIPReq();
				purchaseVIPReq.id = UserData.getInstance().getPlayerInfo().playerInfoId;
				purchaseVIPReq.token = UserData.getInstance().getPlayerInfoToken();
				purchaseVIPReq.magicId = ChoosedMagicId[1];
				NetworkManager.getInstance().sendRequest(((int)ProtocalTPConst.TPServerType.eTPServer_DailyActivity),
					(int)proto_tp_dailyactivity.ProtocalTPDailyActivityDefine.PROTOCOL_TP_PURCHASE_VIP_REQ,
					purchaseVIPReq,
					new NetworkManager.ResponseDelegate(onNetworkResponse),
					new NetworkManager.SendFailDelegate(onNetworkFail));
				break;
			}
			case VIPCardType.MonthCard:
			{
				PurchaseVIPReq purchaseVIPReq = new PurchaseVIPReq();
				purchaseVIPReq.id = UserData.getInstance().getPlayerInfo().playerInfoId;
				purchaseVIPReq.token = UserData.getInstance().getPlayerInfoToken();
				purchaseVIPReq.magicId = ChoosedMagicId[2];
				NetworkManager.getInstance().sendRequest(((int)ProtocalTPConst.TPServerType.eTPServer_DailyActivity),
					(int)proto_tp_dailyactivity.ProtocalTPDailyActivityDefine.PROTOCOL_TP_PURCHASE_VIP_REQ,
					purchaseVIPReq,
					new NetworkManager.ResponseDelegate(onNetworkResponse),
					new NetworkManager.SendFailDelegate(onNetworkFail));
				break;
			}
		}
		
	}
    /// <summary>
    /// Shown when a card's magic id is missing from local data; its OK button runs DataError.
    /// </summary>
    private void DataErrorDialog()
	{
	    string dialogLog = StringInfo.getString(StringInfo.STR_VIP_DATA_ERROR);
	    DialogBtnDefine okBtn = new DialogBtnDefine();
	    okBtn.BtnText = StringInfo.getString(StringInfo.STR_OK);
	    okBtn.ClickBtnListener = this.gameObject;
	    #region 定义确定按钮
	    okBtn.ClickFuncName = "DataError";
	    okBtn.closeDialog = true;
	    #endregion
	    m_purchaseDialog = DialogManager.showOneBtnTextDialog(dialogLog,okBtn);	
	}
    /// <summary>
    /// Hides the waiting indicator left up by the aborted response handling and destroys the whole
    /// layer.
    /// </summary>
    private void DataError()
	{
	    Waiting.HideWaiting();
	    Destroy(this.gameObject);
	}
	#endregion
	
    #region 转换时间
	/// <summary>
	/// Pads to two digits: 7 gives "07", 12 gives "12".
	/// </summary>
	private string GetXXFormat(long data)
	{
	    if(data >= 10)
	        return (string.Empty+data);
	    else
	        return ("0"+data);
	}
    /// <summary>
    /// Turns a millisecond count since 1970-01-01 into local "year month day hour:minute" text
    /// using localized unit strings.
    /// </summary>
    private string GetDate(long time)
	{
		System.DateTime dtStart = new System.DateTime(1970, 1, 1);
		long lTime = dtStart.Ticks;
		// One millisecond is 10,000 ticks; for example, 86,400,000 ms lands on 1970-01-02 00:00.
		System.DateTime dt = new System.DateTime(lTime+time*10000);
		// The DateTime built here has an unspecified kind, which ToLocalTime treats as UTC before
		// shifting it to the device's zone.
		dt = dt.ToLocalTime();
		string data = dt.Year.ToString()+StringInfo.getString(StringInfo.STR_VIP_DATE_YEAR)+
			GetXXFormat(dt.Month)+StringInfo.getString(StringInfo.STR_VIP_DATE_MONTH)+
			GetXXFormat(dt.Day)+StringInfo.getString(StringInfo.STR_VIP_DATE_DAY)+
				GetXXFormat(dt.Hour)+":"+GetXXFormat(dt.Minute);
		return data;
	}
    #endregion
	
	/// <summary>
	/// Builds ten reward entries under obj, positions the list on the player's level, and records
	/// list state in the static VIPGlobe fields used for scrolling.
	/// </summary>
	private void InitItem(short vipLevel,List<VipInfo> vipInfoList)
	{
		VIPGlobe.ListPanel = obj;
		VIPGlobe.list_minIndex = vipLevel;
		for (int i = 1; i <= 10; ++i)
		{
			GameObject ob = (GameObject)Instantiate(VIPLevelPrizeInfo);
			ob.transform.parent = obj.transform;
			// Entries sit 275 units apart, the same step stored in list_offset.
			ob.transform.localPosition = new Vector3((i - 1) * 275, -105, -5);
			ob.transform.localScale = new Vector3(1f,1f,1f);
			// Needs the prefab to hold at least two labels; the first gets the reward description
			// and the second the level text.
			UILabel[] ulabels = ob.GetComponentsInChildren<UILabel>();
			ulabels[0].text = vipInfoList[i - 1].vipDesc;
			ulabels[1].text = i + StringInfo.getString(StringInfo.STR_VIP_GRAB_TOTAL);
		}
		// Moves the panel so the entry for the current level is in view: level 3 gives x = -(2 ×
		// 275) + 135 = -415. Levels of 10 and above clamp to entry 10 (x = -2340), and level 0
		// uses the level 1 position (135).
		if(vipLevel < 10 && vipLevel > 0)
		{
			VIPGlobe.ListPanel.transform.localPosition = new Vector3(-(vipLevel-1)*275+135, 0, 0);
		}
		else if(vipLevel >= 10)
		{
			VIPGlobe.ListPanel.transform.localPosition = new Vector3(-(10-1)*275+135, 0, 0);
		}
		else
		{
			VIPGlobe.ListPanel.transform.localPosition = new Vector3(135, 0, 0);
		}
		VIPGlobe.list_count = 10;
		VIPGlobe.list_offset = 275;//滚动宽度
		// Level 0 gives a current index of -1.
		VIPGlobe.list_currentIndex = vipLevel - 1;
	}
}
