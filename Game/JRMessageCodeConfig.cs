/// <summary>
/// Integer codes identifying request and response messages for fetching platform and module update
/// resources.
/// </summary>
public class JRMessageCodeConfig
{
    public const int GetUpdatePlantResReq_Code   = 102009; //获取更新平台资源请求
    public const int GetUpdatePlantResResp_Code  = 202009; //获取更新平台资源响应
    public const int GetUpdateModReq_Code = 102006;     //获取更新资源请求
    public const int GetUpdateModResp_Code       = 202005; //获取更新资源响应
}
