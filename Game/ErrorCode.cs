/// <summary>
/// Its only value, ERROR_NONE, is NetConfig's success error code.
/// </summary>
public enum ErrorCode
{
    ERROR_NONE = NetConfig.ERROR_CODE_SUCCESS
}
