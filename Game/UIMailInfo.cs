/*
 * Shows mailbox counts and one mail's detail; counts arrive as ready-made strings.
 */
using UnityEngine;

public class UIMailInfo : MonoBehaviour
{
    public UILabel m_mailTotalCnt;
    public UILabel m_unreadCnt;
    public MailDetailInfo m_detailInfo;


    public void SetMailInfo(string mailTotalCnt, string unreadCnt,user_mail mail)
    {
        m_mailTotalCnt.text = mailTotalCnt;
        m_unreadCnt.text = unreadCnt;
        // Only the mail's sendername, title and content are used.
        m_detailInfo.SetMailDetailInfo(mail.sendername, mail.title, mail.content);
    }

    /// <summary>
    /// Empty mailbox: both counts show "0" and all detail labels are cleared.
    /// </summary>
    public void ShowBlankMailInfo()
    {
        m_mailTotalCnt.text = "0";
        m_unreadCnt.text = "0";
        m_detailInfo.SetMailDetailInfo(string.Empty, string.Empty, string.Empty);
    }


}
