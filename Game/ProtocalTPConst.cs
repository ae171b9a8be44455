/// <summary>
/// Server tags and message ids of the VIP, recharge and pay calls (NetConfig tags,
/// MessageCodeConfig codes).
/// </summary>
public class ProtocalTPConst
{
    /// <summary>
    /// Both tags are NetConfig's, so daily activity calls go to the game server and pay calls go to
    /// the pay server.
    /// </summary>
    public enum TPServerType
    {
        eTPServer_DailyActivity = NetConfig.GAME_SERVER_TAG,
        eTPServer_Pay = NetConfig.PAY_SERVER_TAG
    }
}

public class proto_tp_dailyactivity
{
    public enum ProtocalTPDailyActivityDefine
    {
        /// <summary>
        /// VIP info and purchase reuse MessageCodeConfig's codes, each request followed by its
        /// response.
        /// </summary>
        PROTOCOL_TP_GET_VIP_INFO_REQ = MessageCodeConfig.GetVIPInfoReq_Code,
        PROTOCOL_TP_GET_VIP_INFO_RESP = MessageCodeConfig.GetVIPInfoResp_Code,
        PROTOCOL_TP_PURCHASE_VIP_REQ = MessageCodeConfig.PurchaseVIPReq_Code,
        PROTOCOL_TP_PURCHASE_VIP_RESP = MessageCodeConfig.PurchaseVIPResp_Code
    }
}

public class proto_tp_pay
{
    public enum ProtocalTPPayDefine
    {
        /// <summary>
        /// These are the same codes as PayProtocol.ID, so both enums name the same pay messages.
        /// </summary>
        PROTOCOL_TP_REQ_PAY_REQ = MessageCodeConfig.PayReq_Code,
        PROTOCOL_TP_REQ_PAY_RESP = MessageCodeConfig.PayResp_Code
    }
}

public class proto_tp_recharge
{
    public enum ProtocalTPRechargeDefine
    {
        /// <summary>
        /// These are the same codes as RechargeProtocol.ID, under another name.
        /// </summary>
        PROTOCOL_TP_GET_RECHARGE_ORDER_ID_REQ = MessageCodeConfig.GetRechargeOrderIdReq_Code,
        PROTOCOL_TP_GET_RECHARGE_ORDER_ID_RESP = MessageCodeConfig.GetRechargeOrderIdResp_Code
    }
}
