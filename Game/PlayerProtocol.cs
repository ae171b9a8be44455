/// <summary>
/// Message ids, server tags and success codes of the main menu's chat and pay calls
/// (MessageCodeConfig codes, NetConfig tags and error code).
/// </summary>
public class PlayerProtocol
{
    public enum ID
    {
        ID_GETPLAYERCHATINFOREQ = MessageCodeConfig.GetPlayerChatInfoReq_Code,
        ID_GETPLAYERCHATINFORESP = MessageCodeConfig.GetPlayerChatInfoResp_Code
    }
}

public class RechargeProtocol
{
    public enum ID
    {
        ID_GETRECHARGEORDERIDREQ = MessageCodeConfig.GetRechargeOrderIdReq_Code,
        ID_GETRECHARGEORDERIDRESP = MessageCodeConfig.GetRechargeOrderIdResp_Code
    }
}

public class PayProtocol
{
    public enum ID
    {
        ID_PAYREQ = MessageCodeConfig.PayReq_Code,
        ID_PAYRESP = MessageCodeConfig.PayResp_Code
    }
}

public enum SOCKET_COMMON_CONFIG
{
    SOCKET_TAG_PLAYER = NetConfig.GAME_SERVER_TAG,
    SOCKET_TAG_PLATFORM = NetConfig.PAY_SERVER_TAG,
    SOCKET_TAG_CHATROOM = NetConfig.CHAT_SERVER_TAG
}

public enum ERROR_CODE
{
    COMMON_RESP_SUCCESS = NetConfig.ERROR_CODE_SUCCESS,
    COMMON_RECHARGE_RESP_SUCCESS = NetConfig.ERROR_CODE_SUCCESS,
    COMMON_PAY_RESP_SUCCESS = NetConfig.ERROR_CODE_SUCCESS
}
