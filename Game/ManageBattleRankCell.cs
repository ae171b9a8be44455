/*
 * Fills one ranking row from an HonorIntegrationInfo: rank, gender icon, nickname and honor
 * points, with the numbers turned into text by appending an empty string.
 */
using UnityEngine;

//  个人--战斗力
public class ManageBattleRankCell : MonoBehaviour {
    public UILabel rankNum;
    public UISprite gender;
    public UILabel playerName;
    public UILabel GloryNum;
    public UILabel winRateNum;

    public void initBattleRankCell(HonorIntegrationInfo info)
    {
        rankNum.text = info.rank + string.Empty;
        // A gender value of 1 picks one icon, and every other value, unknown ones included, gets
        // the other icon.
        if (info.playerRankListInfo.playerGender == 1)
        {
            gender.spriteName = "Rank_Image_4";
        }
        else
        {
            gender.spriteName = "Rank_Image_5";
        }

        playerName.text = info.playerRankListInfo.nickName;

        GloryNum.text = info.honorIntegration + string.Empty;
    }
}
