/// <summary>
/// Base class that request messages derive from, holding one boolean flag, slient.
/// </summary>
public class JRBaseRequestHead
{
	public bool slient;
}
