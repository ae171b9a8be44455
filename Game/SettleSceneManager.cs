/*
 * Sets up the settlement scene when it starts. It checks for task completion toasts and hides all
 * three result panels. It then shows the panel that matches the battle type and whether the player
 * won, decided by comparing the winner id with the player's id. The continue handlers load the
 * instance scene after a PvE battle and the match scene after a PvP battle.
 */
using UnityEngine;

public class SettleSceneManager : MonoBehaviour
{
    public PVEWinUI UI_PveWinSettle;

    public PVPWinUI UI_PvpWinSettle;

    public CommonLostUI UI_LoseSettle;



    void Start()
    {
 		UserTaskData.getInstance().checkCompleteToast();
		
        UI_PveWinSettle.gameObject.SetActiveRecursively(false);
        UI_PvpWinSettle.gameObject.SetActiveRecursively(false);
        UI_LoseSettle.gameObject.SetActiveRecursively(false);

        // Normal and boss PvE battles share the PvE panels; any other battle type besides normal
        // PvP leaves every panel hidden.
        if (BattleProcess.getInstance().getBattleType() == BattleConfig.BattleType.PVE_Normal ||BattleProcess.getInstance().getBattleType() == BattleConfig.BattleType.PVE_Boss)
        {
            if (BattleProcess.getInstance().getWinnerId() == UserData.getInstance().getPlayerInfo().playerInfoId)
            {
                UI_PveWinSettle.gameObject.SetActiveRecursively(true);
                UI_PveWinSettle.showPveSettle();

				// After a PvE win, asks the task data whether an NPC talk is due for the current
				// group, instance, stage and mode.
				UserTaskData.getInstance().checkNeedNpcTalk(
					CurrectInstanceInfo.getInstance().InstanceGroupInfo.group_id,
					CurrectInstanceInfo.getInstance().InstanceInfo.instance_id,
					CurrectInstanceInfo.getInstance().StageInfo.stage_id, 
					CurrectInstanceInfo.getInstance().Mode,
					4,
					null);

            }
            else
            {
                UI_LoseSettle.gameObject.SetActiveRecursively(true);
                UI_LoseSettle.showLoseUI(false);
            }
        }
        else if (BattleProcess.getInstance().getBattleType() == BattleConfig.BattleType.PVP_Normal)
        {
            if (BattleProcess.getInstance().getWinnerId() == UserData.getInstance().getPlayerInfo().playerInfoId)
            {
                UI_PvpWinSettle.gameObject.SetActiveRecursively(true);
                UI_PvpWinSettle.showPvpSettle();
            }
            else
            {
                UI_LoseSettle.gameObject.SetActiveRecursively(true);
                UI_LoseSettle.showLoseUI(true);
            }
        }
    }

    private void OnPVESettleContinueClicked()
    {
		// While a guide is showing, the scene is not left; ShowStage is cleared instead.
		if(!GuideManager.getInstance().IsShowGuiding())
		{
        	CommonFunc.LoadNewLevel("InstanceScene");
		}
		else
		{
			CurrectInstanceInfo.getInstance().ShowStage = false;
		}
    }

    private void OnPVPSettleContinueClicked()
    {
        CommonFunc.LoadNewLevel("MatchScene");
    }

    /// <summary>
    /// Returns to the scene for the battle type; any other battle type does nothing.
    /// </summary>
    private void OnLoseSettleContinueClicked() 
	{
        if (BattleProcess.getInstance().getBattleType() == BattleConfig.BattleType.PVE_Normal || BattleProcess.getInstance().getBattleType() == BattleConfig.BattleType.PVE_Boss)
        {
            CommonFunc.LoadNewLevel("InstanceScene");
        }
        else if (BattleProcess.getInstance().getBattleType() == BattleConfig.BattleType.PVP_Normal)
        {
            CommonFunc.LoadNewLevel("MatchScene");
        }
    }
}
