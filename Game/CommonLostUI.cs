/*
 * Sets the defeat notice text, using the player-battle message when pvp is true and the
 * instance-battle message otherwise.
 */
using UnityEngine;

public class CommonLostUI : MonoBehaviour 
{

	public UILabel UI_Notify;
	
	public void showLoseUI(bool pvp)
	{
		if(pvp)
		{
			UI_Notify.text = StringInfo.getString(StringInfo.STR_BATTLE_LOST_BY_PLAYER);
		}
		else
		{
			UI_Notify.text = StringInfo.getString(StringInfo.STR_BATTLE_LOST_BY_INSTANCE);
		}
	}
}
