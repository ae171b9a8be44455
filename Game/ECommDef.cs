/// <summary>
/// Shop and exchange protocol values. Message ids are MessageCodeConfig's codes; product types are
/// DataConfig's shop types (tools = magic).
/// </summary>
public class ECommDef
{
    public enum ECmd
    {
        ECOMGAME_CMD_EXCHANGEGOODS = MessageCodeConfig.ExchangeGoodsReq_Code,
        ECOMGAME_CMD_GETPRODUCT = MessageCodeConfig.GetProductReq_Code,
        ECOMGAME_CMD_GETPRODUCT_RESP = MessageCodeConfig.GetProductResp_Code,
        ECOMGAME_CMD_PURCHASEPRODUCT = MessageCodeConfig.PurchaseProductReq_Code,
        ECOMGAME_CMD_PURCHASEPRODUCT_RESP = MessageCodeConfig.PurchaseProductResp_Code
    }

    public enum ClientServerErrorCode
    {
        ClientServerErrorCode_ok = NetConfig.ERROR_CODE_SUCCESS
    }

    /// <summary>
    /// Goods flagged 1 are shown in the reward dialog (as ActivityLayer reads isShow).
    /// </summary>
    public enum GOODS_SHOW_TYPE
    {
        GOODS_SHOW_TYPE_EXCHANGE_SHOW = 1
    }

    public enum PRODUCT_TYPE
    {
        PRODUCT_TYPE_PACKAGE = DataConfig.SHOP_TYPE_PACKAGE,
        PRODUCT_TYPE_MATERIAL = DataConfig.SHOP_TYPE_MATERIAL,
        PRODUCT_TYPE_TOOLS = DataConfig.SHOP_TYPE_MAGIC,
        PRODUCT_TYPE_HORNOR = DataConfig.SHOP_TYPE_HORNOR
    }
}
