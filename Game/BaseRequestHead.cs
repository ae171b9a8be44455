/// <summary>
/// Common base of the game's requests (RequestHead, RequestPlatformHead and the body-only
/// requests); the framework's head supplies slient, which is not sent.
/// </summary>
public class BaseRequestHead : JRBaseRequestHead
{
}
