/*
 * Keeps announcements in the persistent user store and reports whether any should pop up. init
 * asks AutoDataUpdateHelper to fetch announcements, and the reply reaches AddNotice. AddNotice
 * turns popup off for any announcement whose id is already stored, then deletes all stored notices
 * and writes the new list. IsNeedTip checks the stored list for any notice still set to pop.
 */
using System.Collections.Generic;
using UnityEngine;

public class NoticeData:AutoUpdateBase
{
    private static NoticeData m_instance;

    public NoticeData()
    {
    }

    public static NoticeData getInstance()
    {
        if (m_instance == null)
        {
            m_instance = new NoticeData();
        }

        return m_instance;
    }

    public static void destroy()
    {
        if (m_instance == null)
            return;

        UnityEngine.Debug.Log("NoticeData destroy");
        m_instance = null;
    }


    public void init()
    {
        AutoDataUpdateHelper.getInstance().addAutoUpdateEvent(0, DataConfig.BGUPDATE_ANNOUNCEMENT);
    }

    private notice Announcement2notice(Announcement announcement)
    {
        // imageName is always stored empty; content, id, popup, title and background image id are
        // copied across.
        notice res_notice = new notice()
        {
            content = announcement.content,
            notice_id = announcement.id,
            imageName = string.Empty,
            popup = announcement.popup,
            title = announcement.title,
            backgroundImgId = announcement.backgroundImgId
        };
        return res_notice;
    }

    private bool IsInOldNoticeList(List<notice> noticeList, int id)
    {
        foreach (notice temp in noticeList)
        {
            if (temp.notice_id == id)
            {
                return true;
            }
        }
        return false;
    }

    public void AddNotice(List<Announcement> announcementList)
    {
        List<notice> oldNoticeList = PersistenceUserData.getInstance().getNoticeList();
        foreach (Announcement temp in announcementList)
        {
            // Popup is changed on the incoming Announcement objects before conversion. For
            // example, with stored ids 4 and 5 and incoming 5 and 6, id 5 is forced to no-pop
            // while 6 keeps the server's popup value.
            if (IsInOldNoticeList(oldNoticeList, temp.id) == true)
            {
                temp.popup = DataConfig.USER_NOTICE_NO_POP;
            }
        }

        // The old list is read before this delete because the id check needs it; stored notices
        // missing from the new list are dropped.
        PersistenceUserData.getInstance().deleteNotices();
        for (int i = 0; i < announcementList.Count; ++i)
        {
            notice announce = this.Announcement2notice(announcementList[i]);
            PersistenceUserData.getInstance().addNotice(announce);
        }
    }

    public bool IsNeedTip()
    {
        List<notice> noticeList = PersistenceUserData.getInstance().getNoticeList();
        foreach (notice temp in noticeList)
        {
            if (temp.popup == DataConfig.USER_NOTICE_POP)
            {
                return true;
            }
        }

        return false;
    }
}
