/*
 * Fills the win screen after a PvP battle with the grade sprite, a notice that puts the player's
 * current rank between two localized fragments, and the honor points gained.
 */
using UnityEngine;
public class PVPWinUI : MonoBehaviour 
{
	public UISprite UI_BattleGrade;
	public UILabel UI_Notify;
	public SettleAwardWidget UI_Award;


	
	public void showPvpSettle()
	{
		UI_BattleGrade.spriteName = getRatingIconNameByRating(BattleProcess.getInstance().getGrade());
		string res = StringInfo.getString(StringInfo.STR_BATTLE_WIN_1) + PVPBattleInfo.getInstance().getPVPPKResp().curRank + StringInfo.getString(StringInfo.STR_BATTLE_WIN_2);
		UI_Notify.text = res;
		UI_Award.showAward(200, string.Empty, BattleProcess.getInstance().getDeltaHonorPoint().ToString());
	}
	
	/// <summary>
	/// Uses the same sprite naming rule as PVEWinUI.
	/// </summary>
	private string getRatingIconNameByRating(string rating)
    {
        return string.Format("Battle_Result_Text_{0}", rating);
    }
}
