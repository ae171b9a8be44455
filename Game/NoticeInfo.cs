/*
 * Fills a notice entry's title and body labels with the given text.
 */
using UnityEngine;

public class NoticeInfo : MonoBehaviour {
    public UILabel m_title;
    public UILabel m_content;
    public void SetNoticeInfo(string title, string content){
        m_title.text = title;
        m_content.text = content;
    }
}
