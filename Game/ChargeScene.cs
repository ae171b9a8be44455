/*
 * Runs a diamond recharge screen. On start it registers its layer, shows a waiting indicator,
 * fills the tip and balance labels, and asks the game server for the list of charge offers. The
 * reply builds up to six cells in a grid. Clicking one stores its price and product text in
 * fields, then requests an order id from the game server. A successful order reply sends a pay
 * request to the pay server, and its message type depends on the money type read at start. The pay
 * reply hands the order to the platform recharge call and sets a flag, and while that flag is set
 * Update polls the platform each frame for the outcome.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using TaltaNex.Communion;

public class ChargeScene : MonoBehaviour
{
	/// <summary>
	/// Money type codes are matched against currentMoneyType in requestPay. Any other value sends
	/// no pay request.
	/// </summary>
	public const Int32 MONEY_TYPE_UC			=100;			//uc百余额
	public const Int32 MONEY_TYPE_ALIPAY		=101;			//支付宝
	public const Int32 MONEY_TYPE_DOWNLE		=104;			//当乐网支付
	/// <summary>
	/// These are keys for the extra-info dictionary given to platformRecharge. The DOWNLE reply
	/// uses only the first key, and the ALIPAY reply uses the other five.
	/// </summary>
	public const string KEY_DL_RECHARGE_PARMSTR="dl_recharge_parmstr";
	public const string KEY_ALI_RECHARGE_ORDER_INFO_STR = "ali_orderInfoStr";
	public const string KEY_ALI_RECHARGE_PUBLIC_KEY		= "ali_publicKey";
	public const string KEY_RECHARGE_PRODUCT_NAME		= "product_name";
	public const string KEY_RECHARGE_PRODUCT_DEC		= "product_dec";
	public const string KEY_RECHARGE_SIGN				= "sign";
	public UILabel UILabel_tip1;
	public UILabel UILabel_tip2;
	public UILabel UILabel_tip3;
	
	public UILabel accountCoin;
	public UILabel accountDiamond;
	public UILabel accountHonor;
	
	public UIGrid chargeGrid;
	/// <summary>
	/// initChargeGrid replaces this list, and each cell's CellIndex.m_index is an index into it.
	/// </summary>
	public List<ChargeInfo> chargeListInfo;
	
	/// <summary>
	/// This becomes true only after a pay reply with errorCode 0. Success, cancel, failure or a new
	/// cell click clears it.
	/// </summary>
	private bool m_WaitingPlatformRecharge = false;
	
	/// <summary>
	/// These fields hold the purchase in progress. OnChargeCellClicked sets the price, name and
	/// description, and the order id reply sets currentSign, which only the ALIPAY dictionary
	/// reads.
	/// </summary>
	private int currentChargePrice = 0;
	private string currentProductName = null;
	private string currentProductDec = null;
	private string currentSign = null;
	
	/// <summary>
	/// This is read once in Start. It is cast to byte for the order request and to short for
	/// PayInfo.
	/// </summary>
	private int currentMoneyType = 0;
	
	// Use this for initialization
	void Start ()
	{
		LayerManager.getInstance().addLayer(this.gameObject);
		
		// The indicator stays up until GetChargeListResp arrives or a send fails.
		Waiting.ShowWaiting();
		// The money type must be read before any request that uses it is sent.
		currentMoneyType = PlatformData.getInstance().getMoneyType();
		
		initUIlabelText();
		initAccount();
		requestChargeInfo();
	}
	
	void Update()
	{
		// Any status other than the three below leaves the flag set, so polling repeats next
		// frame.
		if (m_WaitingPlatformRecharge)
		{
			int rechargeStatus = PlatformFunction.getInstance().getRechargeStatus();
			switch (rechargeStatus)
			{
			case PlatformConfig.RECHANGE_SUCCESS:
				Waiting.HideWaiting();
				m_WaitingPlatformRecharge = false;
				Toast.showToast(StringInfo.getString(StringInfo.STR_CHARGE_REQ_SUC), ToastConfig.ToastShowLength.longLen);
				break;
			case PlatformConfig.RECHANGE_CANCEL:
				Waiting.HideWaiting();
				m_WaitingPlatformRecharge = false;
				break;
			case PlatformConfig.RECHANGE_FAIL:
				Waiting.HideWaiting();
				m_WaitingPlatformRecharge = false;
				Toast.showToast(StringInfo.getString(StringInfo.STR_CHARGE_FAILED), ToastConfig.ToastShowLength.longLen);
				break;
			}
		}
	}
	
	#region Mono button response
	
	void OnExitClicked()
	{
		// This undoes the addLayer call from Start before the object is destroyed.
		LayerManager.removeLayer(gameObject);
		GameObject.Destroy(gameObject);
	}
	#endregion
	
	private void initUIlabelText()
	{
		UILabel_tip1.text = StringInfo.getString(StringInfo.STR_CHARGE_TIP_1);
		UILabel_tip2.text = StringInfo.getString(StringInfo.STR_CHARGE_TIP_2);
		UILabel_tip3.text = StringInfo.getString(StringInfo.STR_CHARGE_TIP_3);
	}
	private void initAccount()
	{
		// Balances are read once here and are not refreshed after a recharge on this screen.
		accountCoin.text = CommonFunc.getMoneyShowText(UserData.getInstance().getPlayerInfo().billingMoney);
		accountDiamond.text = CommonFunc.getMoneyShowText(UserData.getInstance().getPlayerInfo().diamond);
		accountHonor.text = CommonFunc.getMoneyShowText(UserData.getInstance().getPlayerInfo().honorPoint);
	}
	
	private void requestChargeInfo()
	{
		GetChargeListReq req = new GetChargeListReq();
		req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		req.token = UserData.getInstance().getPlayerInfoToken();
		
		// The reply comes back through onNetworkResponse on GetChargeListResp_Code, and a send
		// failure comes back through onNetworkFail.
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetChargeListReq_Code, req,
				new NetworkManager.ResponseDelegate(onNetworkResponse), new NetworkManager.SendFailDelegate(onNetworkFail));
	}
	
	private void initChargeGrid(List<ChargeInfo> info)
	{
		chargeListInfo = info;
		// A null or empty list leaves the grid empty, and later clicks return early.
		if (chargeListInfo == null || chargeListInfo.Count == 0)
		{
			return;
		}
		
		for (int i = 0; i < chargeListInfo.Count; i++)
		{
			if (i >= 6)
			{
				//仅仅只显示6个选项
				break;
			}
			// Each cell's button targets this object, and the stored list index lets
			// OnChargeCellClicked find the chosen offer.
			GameObject cell = CommonFunc.CreateGameObjectByPath("Prefab/ChargeScene/ChargeCellPrefab", chargeGrid.transform, Vector3.zero);
			cell.GetComponent<CellIndex>().m_index = i;
			cell.GetComponent<UIButtonMessage>().target = this.gameObject;
			ManageChargeCell mgr = cell.GetComponent<ManageChargeCell>();
			mgr.initChargeCell(chargeListInfo[i]);
		}
		
		// This makes UIGrid lay the new cells out on its next update.
		chargeGrid.repositionNow = true;
	}
	
	private void OnChargeCellClicked(GameObject cell)
	{
		currentChargePrice = 0;
		///收到订单消息之前不会去做回调处理, 这里初始化 m_WaitingPlatformRecharge 是为避免重复点击充值
		m_WaitingPlatformRecharge = false;
		if (chargeListInfo == null || chargeListInfo.Count == 0)
		{
			return;
		}
		int idx = cell.GetComponent<CellIndex>().m_index;
		// For an offer with diamond 60 and moneyRMB 6, the price becomes 6 and the product name
		// becomes "60" followed by the diamond string. The description is the charge string
		// followed by that name.
		currentChargePrice = chargeListInfo[idx].moneyRMB;
		int diamondQuantity = chargeListInfo[idx].diamond;
		currentProductName = Convert.ToString(diamondQuantity) + StringInfo.getString(StringInfo._STR_DIAMOND);
		currentProductDec = StringInfo.getString(StringInfo.STR_CHARGE) + currentProductName;
		requestOrderId();
	}
	
	private void requestOrderId()
	{
		// The indicator is hidden again on an error reply, on a send failure, or when the platform
		// reports a result.
		Waiting.ShowWaiting();
		GetRechargeOrderIdReq req = new GetRechargeOrderIdReq();
		req.id = UserData.getInstance().getPlayerInfoId();
		req.token = UserData.getInstance().getPlayerInfoToken();
		// The codes 100, 101 and 104 fit in a byte.
		req.moneyType = (byte)currentMoneyType;
		req.requestAmount = (Int32)currentChargePrice;
		
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.GetRechargeOrderIdReq_Code, req,
			new NetworkManager.ResponseDelegate(onNetworkResponse), new NetworkManager.SendFailDelegate(onNetworkFail));
	}
	
	/// <summary>
	/// PayInfo combines the server's order id and sign with user, terminal and version data and the
	/// stored purchase fields.
	/// </summary>
	private void requestPay(string orderId, string sign)
	{
		PayInfo payInfo = new PayInfo();
		payInfo.appUserId = UserData.getInstance().getPlayerInfoId().ToString();
		payInfo.thirdUserId = UserData.getInstance().getThirdPartUserId();
		payInfo.thirdUserToken = UserData.getInstance().getThirdPartUserToken();
		payInfo.appOrderId = orderId;
		payInfo.appId = PlatformData.getInstance().getTerminalInfo().appId;
		payInfo.appVersion = (short)PlatformData.getInstance().getVersionCode();
		payInfo.appVersionDetail = PlatformData.getInstance().getVersionName();
		payInfo.channelId = PlatformData.getInstance().getTerminalInfo().channelId;
		payInfo.productId = 0; //暂时无用
		payInfo.productName = currentProductName;
		payInfo.payDesc = currentProductDec;
		payInfo.unitPrice = 0; //暂时无用
		payInfo.productQuantity = 0; //暂时无用
		payInfo.totalPrice = currentChargePrice;
		payInfo.moneyType = (short)currentMoneyType;
		payInfo.payType = (byte)PlatformData.getInstance().getPayType();
		payInfo.Sign = sign;
		payInfo.zoneId = (short)UserData.getInstance().getCurrectZoneId();

		// Every branch targets PAY_SERVER_TAG with the same handlers, and the reply code selects
		// the matching case in onNetworkResponse.
		switch ((Int32)currentMoneyType)
		{
		case MONEY_TYPE_UC:
		{
			
			PayReq req = new PayReq();
			req.payInfo = payInfo;
			
			NetworkManager.getInstance().sendRequest(NetConfig.PAY_SERVER_TAG, MessageCodeConfig.PayReq_Code, req,
				new NetworkManager.ResponseDelegate(onNetworkResponse), new NetworkManager.SendFailDelegate(onNetworkFail));
			
			break;
		}
		case MONEY_TYPE_ALIPAY:
		{
			AliPayReq req = new AliPayReq();
			req.payInfo = payInfo;
			
			NetworkManager.getInstance().sendRequest(NetConfig.PAY_SERVER_TAG, MessageCodeConfig.AliPayReq_Code, req,
				new NetworkManager.ResponseDelegate(onNetworkResponse), new NetworkManager.SendFailDelegate(onNetworkFail));
			
			break;
		}
		case MONEY_TYPE_DOWNLE:
		{
			DangLePayReq req = new DangLePayReq();
			req.payInfo = payInfo;
			req.dangLeBackUrl = "djconnect://payment";
			
			NetworkManager.getInstance().sendRequest(NetConfig.PAY_SERVER_TAG, MessageCodeConfig.DangLePayReq_Code, req,
				new NetworkManager.ResponseDelegate(onNetworkResponse), new NetworkManager.SendFailDelegate(onNetworkFail));
			break;
		}
		default:
		{
			break;
		}
		
		}

	}
	
	/// <summary>
	/// Replies from both the game and pay servers arrive here. Each case casts the message to the
	/// type for its code, treats errorCode 0 as success, and otherwise hides the indicator and
	/// toasts the server's errorMessage.
	/// </summary>
	private void onNetworkResponse(JRCom_Message recvData)
	{
		switch(recvData.head.code)
		{
		case MessageCodeConfig.GetRechargeOrderIdResp_Code:
		{
			GetRechargeOrderIdResp resp = (GetRechargeOrderIdResp)recvData.message;
			if (resp.errorCode == 0)
			{
				///启动支付
				currentSign = resp.sign;
				requestPay(resp.orderId, resp.sign);
			}
			else
			{
				Waiting.HideWaiting();
				Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.minddleLen);
			}
			break;
		}
		case MessageCodeConfig.PayResp_Code:
		{
			PayResp resp = (PayResp)recvData.message;
			if (resp.errorCode == 0)
			{
				// The UC path passes no extra info. The flag is set after the call so Update
				// starts polling on the next frame.
				PlatformFunction.getInstance().platformRecharge(UserData.getInstance().getCurrectZoneId().ToString(),UserData.getInstance().getPlayerInfoId().ToString(), resp.payOrderId, currentChargePrice, null);
				m_WaitingPlatformRecharge = true;
			}
			else
			{
				Waiting.HideWaiting();
				Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.minddleLen);
			}
			break;
		}
		case MessageCodeConfig.AliPayResp_Code:
		{
			AliPayResp aliResp = (AliPayResp)recvData.message;
			if (aliResp.errorCode == 0)
			{
				// The platform call receives the product text and sign kept from earlier steps,
				// plus the signed order info and key from this reply.
				Dictionary<string, string> infoDic = new Dictionary<string, string>();
				infoDic.Add(KEY_RECHARGE_PRODUCT_NAME, currentProductName);
				infoDic.Add(KEY_RECHARGE_PRODUCT_DEC, currentProductDec);
				infoDic.Add(KEY_RECHARGE_SIGN, currentSign);
				infoDic.Add(KEY_ALI_RECHARGE_ORDER_INFO_STR, aliResp.aliSignOrderInfo);
				infoDic.Add(KEY_ALI_RECHARGE_PUBLIC_KEY, aliResp.aliPublicKey);
				PlatformFunction.getInstance().platformRecharge(UserData.getInstance().getCurrectZoneId().ToString(),UserData.getInstance().getPlayerInfoId().ToString(), aliResp.payOrderId, currentChargePrice, infoDic);
				m_WaitingPlatformRecharge = true;
			}
			else
			{
				Waiting.HideWaiting();
				Toast.showToast(aliResp.errorMessage, ToastConfig.ToastShowLength.minddleLen);
			}
			break;
		}
		case MessageCodeConfig.DangLePayResp_Code:
		{
			DangLePayResp dangleResp = (DangLePayResp)recvData.message;
			if (dangleResp.errorCode == 0)
			{
				Dictionary<string, string> infoDic = new Dictionary<string, string>();
				infoDic.Add(KEY_DL_RECHARGE_PARMSTR, dangleResp.dangLePayVerString);
				PlatformFunction.getInstance().platformRecharge(UserData.getInstance().getCurrectZoneId().ToString(),UserData.getInstance().getPlayerInfoId().ToString(), dangleResp.payOrderId, currentChargePrice, infoDic);
				m_WaitingPlatformRecharge = true;
			}
			else
			{
				Waiting.HideWaiting();
				Toast.showToast(dangleResp.errorMessage, ToastConfig.ToastShowLength.minddleLen);
			}
			break;
		}
		case MessageCodeConfig.GetChargeListResp_Code:
		{
			// The indicator is hidden before errorCode is checked, because it was shown for this
			// request in Start.
			Waiting.HideWaiting();
			GetChargeListResp resp = (GetChargeListResp)recvData.message;
			if (resp.errorCode == 0)
			{
				initChargeGrid(resp.chargeList);
			}
			else
			{
				Toast.showToast(resp.errorMessage, ToastConfig.ToastShowLength.minddleLen);
			}
			break;
		}
		default:
		{
			break;
		}
		}
	}
	
	private void onNetworkFail(JRCom_Message sendData)
	{
		// Failure of any request only hides the indicator, and the recharge flag is left as it
		// was.
		Waiting.HideWaiting();
	}
}
