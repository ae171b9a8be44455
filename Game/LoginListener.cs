/// <summary>
/// Receives an integer result code when a login event is reported.
/// </summary>
public interface LoginListener
{
    void onLoginEvent(int resultCode);
}
