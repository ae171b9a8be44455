/*
 * Holds handbook entries in one lazily created instance that also tracks refresh state through
 * AutoUpdateBase. addHandbook wraps each HandBookInfo in a user_handbook and appends it. destroy
 * drops the instance, so the next getInstance starts with an empty list.
 */
using System.Collections.Generic;

public class HandbookData : AutoUpdateBase
{
    private static HandbookData m_instance;
    private List<user_handbook> m_HandbookList;

    /// <summary>
    /// The constructor is private, so getInstance is the only way to obtain a holder.
    /// </summary>
    private HandbookData()
    {
        m_HandbookList = new List<user_handbook>();
    }

    public static HandbookData getInstance()
    {
        if (m_instance == null)
        {
            m_instance = new HandbookData();
        }

        return m_instance;
    }

    public static void destroy()
    {
        if (m_instance == null)
            return;

        UnityEngine.Debug.Log("HandbookData destroy");
        m_instance = null;
    }

    public void addHandbook(HandBookInfo info)
    {
        user_handbook handbook = new user_handbook(info);
        m_HandbookList.Add(handbook);
    }

    public List<user_handbook> getHandbookList()
    {
        return m_HandbookList;
    }

    public void clearHandbookList()
    {
        m_HandbookList.Clear();
    }
}
