/// <summary>
/// Recharge results as getRechargeStatus returns them (PlatformConfig.RECHANGE_*); not finished is
/// the cancel status.
/// </summary>
public class PlatformConst
{
    public enum eRechargeResult
    {
        eRecharge_Success = PlatformConfig.RECHANGE_SUCCESS,
        eRecharge_NotFinish = PlatformConfig.RECHANGE_CANCEL,
        eRecharge_Fail = PlatformConfig.RECHANGE_FAIL
    }
}
