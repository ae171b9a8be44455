/*
 * Converts received MailInfo entries into user_mail rows and writes each one to the persistent
 * user store under the given player id, marked unread. The shared instance also carries the
 * refresh state that AutoDataUpdateHelper sets around each mail fetch.
 */
using System.Collections.Generic;

public class MailData:AutoUpdateBase
{
    public MailData()
    {
    }

    private static MailData m_instance = null;

    public static MailData getInstance()
    {
        if (m_instance == null)
        {
            m_instance = new MailData();
        }

        return m_instance;
    }

    public static void destroy()
    {
        if (m_instance == null)
            return;

        UnityEngine.Debug.Log("MailData destroy");
        m_instance = null;
    }

    /// <summary>
    /// An empty list writes nothing. Entries are passed to addMail one by one, in the order
    /// received.
    /// </summary>
    public void Add(List<MailInfo> mailInfo, int playerId)
    {
        for (int i = 0; i < mailInfo.Count; ++i)
        {
            user_mail mail = new user_mail();
            mail.content = mailInfo[i].content;
            mail.mail_id = mailInfo[i].mailId;
            mail.read = DataConfig.USER_MAIL_UNREAD;
            mail.senderId = mailInfo[i].senderId;
            mail.sendername = mailInfo[i].nickname;
            mail.sendTime = mailInfo[i].sendTime;
            mail.title = mailInfo[i].title;
            mail.user_id = playerId;

            PersistenceUserData.getInstance().addMail(mail);
        }
    }
}
