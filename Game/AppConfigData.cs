/*
 * Holds the auto-refresh intervals, in seconds, for mail, scrolling messages and physical value in
 * one lazily created shared object. The defaults are 180, 300 and 300 until setAutoRefreshTime
 * replaces all three together.
 */
using UnityEngine;

/// <summary>
/// App配置数据类
/// </summary>
class AppConfigData
{
    private static AppConfigData m_Instance = null; //单例对象

    private int m_RefreshMailSec = 180;
    private int m_RefreshScrollMsgSec = 300;
    private int m_RefreshPhysicalSec = 300;

    public static AppConfigData getInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new AppConfigData();
        }

        return m_Instance;
    }

    /// <summary>
    /// Dropping the instance means the next getInstance call builds a fresh object with the default
    /// intervals again.
    /// </summary>
    public static void destroy()
    {
        if (m_Instance == null)
            return;
        Debug.Log("AppConfigData destroy");
        m_Instance = null;
    }

    public void setAutoRefreshTime(int mailSec, int msgSec, int physicalSec)
    {
        this.m_RefreshMailSec = mailSec;
        this.m_RefreshScrollMsgSec = msgSec;
        this.m_RefreshPhysicalSec = physicalSec;
    }

    public int getAutoRefreshMailSecond() { return this.m_RefreshMailSec; }
    public int getAutoRefreshScrollMsgSecSecond() { return this.m_RefreshScrollMsgSec; }
    public int getAutoRefreshPhysicalSecond() { return this.m_RefreshPhysicalSec; }
}
