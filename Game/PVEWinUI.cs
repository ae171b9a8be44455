/*
 * Fills the win screen after a PvE battle. It first hides every plant and award widget, then sets
 * the grade sprite. It then shows up to five plants with their level and experience changes, the
 * money award with its grade bonus, and the first loot item if any loot was won.
 */
using UnityEngine;
public class PVEWinUI : MonoBehaviour
{

    /// <summary>
    /// Plant slots, filled in order from index 0; any slots left unfilled stay hidden.
    /// </summary>
    public SettlePlantWidget[] UI_Plants;

    public SettleAwardWidget[] UI_Awards;

    public UISprite UI_BattleGrade;

    public void showPveSettle()
    {
        foreach (SettlePlantWidget widget in UI_Plants)
        {
            widget.gameObject.SetActiveRecursively(false);
        }
        foreach (SettleAwardWidget widget in UI_Awards)
        {
            widget.gameObject.SetActiveRecursively(false);
        }

        UI_BattleGrade.spriteName = getRatingIconNameByRating(BattleProcess.getInstance().getGrade());
        // Stops at five plants or at the number of upgrade entries, whichever is smaller. For
        // example, three entries fill slots 0 to 2.
        for (int i = 0; i < PVEBattleInfo.getInstance().getPlantLevelList().Count && i < 5; i++)
        {
            PlayerPlantUpgradeInfo upgrade = PVEBattleInfo.getInstance().getPlantLevelList()[i];
            user_plant userPlant = SpriteHouseData.getInstance().getUserPlantByPlayerPlantId(upgrade.playerPlantId);
            bool maxLevelUp = false;
            // The server flags are ints, and only the value 1 counts as true.
            if (upgrade.isUpGrade == 1)
            {
                maxLevelUp = true;
            }

            bool ismax = false;

            if (upgrade.isReachMaxLevel == 1)
            {
                ismax = true;
            }
            UI_Plants[i].gameObject.SetActiveRecursively(true);
            UI_Plants[i].showPlant(userPlant.plantInfo.plantIconId, userPlant.plantInfo.nickName, upgrade.plantQualityInfo.quality, upgrade.level, upgrade.deltaExp, maxLevelUp, ismax);
        }

        //金钱
        UI_Awards[0].gameObject.SetActiveRecursively(true);
        // The second label shows the money gained from the grade, while the main value shows the
        // total money change.
        string lable2 = "评价 +" + BattleProcess.getInstance().getGradeDeltaMoney().ToString();
        UI_Awards[0].showAward(300, BattleProcess.getInstance().getDeltaMoney().ToString(), lable2);

        //道具
        if (PVEBattleInfo.getInstance().getLootList().Count > 0)
        {
            UI_Awards[1].gameObject.SetActiveRecursively(true);
            string lable =  "x" + PVEBattleInfo.getInstance().getLootList()[0].prizeNum.ToString();
            UI_Awards[1].showAward(PVEBattleInfo.getInstance().getLootList()[0].prizeSmallIconId, PVEBattleInfo.getInstance().getLootList()[0].prizeName, lable);
        }
    }

    /// <summary>
    /// Builds the grade sprite name by appending the grade string to a fixed prefix.
    /// </summary>
    private string getRatingIconNameByRating(string rating)
    {
        return string.Format("Battle_Result_Text_{0}", rating);
    }

}
