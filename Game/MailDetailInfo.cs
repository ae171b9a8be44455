/*
 * Writes a mail's sender, title and content into three labels.
 */
using UnityEngine;

public class MailDetailInfo : MonoBehaviour
{
    public UILabel m_sender;
    public UILabel m_title;
    public UILabel m_content;

    public void SetMailDetailInfo(string sender, string title, string content)
    {
        m_sender.text = sender;
        m_title.text = title;
        m_content.text = content;
    }

}
