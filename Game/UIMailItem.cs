/*
 * Shows one mail row with a read flag sprite, title and time.
 */
using UnityEngine;

public class UIMailItem : MonoBehaviour 
{
    public UISprite m_mailFlag;
    public UILabel m_title;
    public UILabel m_time;
    public UIButtonMessage m_delMessageTarget;
   
    public UISlicedSprite m_bg;

    public void SetMailItem(int isRead, string title, string time)
    {
        // Only isRead equal to 1 shows "Mail_Read"; any other value shows "Mail_Unread".
        if (isRead == 1)
        {
            m_mailFlag.spriteName = "Mail_Read";
        }
        else
        {
            m_mailFlag.spriteName = "Mail_Unread";
        }
        m_title.text = title;
        m_time.text = time;
    }

    /// <summary>
    /// Changes only the flag; the title and time stay as set.
    /// </summary>
    public void ChangeToRead()
    { 
           m_mailFlag.spriteName = "Mail_Read";     
    }
    
}
