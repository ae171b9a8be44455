/*
 * Shows the currently chosen server. When selected, it shows the name and a status sprite for
 * status 1 or 2, hiding the sprite for other values. When not selected, it only swaps the two
 * state objects and leaves the name and sprite as they were.
 */
using UnityEngine;

public class UIRecentServer : MonoBehaviour
{
    public UILabel m_serverName;
    public GameObject m_select;
    public GameObject m_notSelect;
    public UISprite m_status;

    public void setServerInfo(int zoneId, string serverName, bool isSelect, int status)
    {
        if (isSelect)
        {
            m_select.SetActiveRecursively(true);
            m_notSelect.SetActiveRecursively(false);
            m_serverName.text = serverName;
            if (status == 1)
            {
                m_status.gameObject.SetActiveRecursively(true);
                m_status.spriteName = "Server_Statics_1";
            }
            else if(status == 2)
            {
                m_status.gameObject.SetActiveRecursively(true);
                m_status.spriteName = "Server_Statics_2";
            }
			else
			{
                m_status.gameObject.SetActiveRecursively(false);
			}
        }
        else
        {
            m_select.SetActiveRecursively(false);
            m_notSelect.SetActiveRecursively(true);
        }
    }
}
