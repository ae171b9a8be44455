/*
 * Fills one server list button with a name and a status sprite for status 1 or 2, hides the sprite
 * for other values, and keeps the zone id for getZoneId.
 */
using UnityEngine;

public class UIServerBtnWidget : MonoBehaviour
{
    public UILabel UI_ServerName;
    public UISprite UI_status = null;
    private int m_zoneId;

    public void setServerInfo(int zoneId, string name, int status)
    {
        UI_ServerName.text = name;
        if (status == 1)
        {
            UI_status.spriteName = "Server_Statics_1";
        }
        else if (status == 2)
        {
            UI_status.spriteName = "Server_Statics_2";
        }
        else
        {
            UI_status.gameObject.SetActiveRecursively(false);
        }
        m_zoneId = zoneId;
    }

    public int getZoneId()
    {
        return m_zoneId;
    }
}
