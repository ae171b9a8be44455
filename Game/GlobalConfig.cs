/*
 * Holds game-wide switches in a lazily created singleton. Sound, background, auto login and friend
 * recommendation default to on, on, off and on, and their setters only store the value. The extra
 * resource path is not kept in this object; it is passed to and read from JRUserSetConfig.
 */
using TaltaNex.Resource;

/// <summary>
/// Game-wide settings. The resource path is the framework's own (JRUserSetConfig), so both parts
/// read the same folder.
/// </summary>
public class GlobalConfig
{
    private static GlobalConfig m_instance = null;

    private bool m_sound = true;
    private bool m_background = true;
    private bool m_autoLogin = false;
    private bool m_recommandFriend = true;

    /// <summary>
    /// The instance is created on the first call, and every later caller shares it.
    /// </summary>
    public static GlobalConfig getInstance()
    {
        if (m_instance == null)
        {
            m_instance = new GlobalConfig();
        }
        return m_instance;
    }

    public void setExtendResPath(string path)
    {
        JRUserSetConfig.SetExtendResPath(path);
    }

    public string getExtendResPath()
    {
        return JRUserSetConfig.GetExtendResPath();
    }

    public void setSound(bool enable)
    {
        m_sound = enable;
    }

    public void setBackground(bool enable)
    {
        m_background = enable;
    }

    public void setAutoLogin(bool enable)
    {
        m_autoLogin = enable;
    }

    public void setRecommandFriend(bool enable)
    {
        m_recommandFriend = enable;
    }
}
