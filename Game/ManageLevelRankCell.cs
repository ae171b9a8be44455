/*
 * Fills one player-level ranking row from a PlayerLevelListInfo: rank, gender icon, nickname and a
 * level label prefixed with "LV.".
 */
using UnityEngine;

// 个人--等级
public class ManageLevelRankCell : MonoBehaviour {
    public UILabel rankNum;
    public UISprite gender;
    public UILabel playerName;
    public UILabel playerLevel;

    public void initLevelRankCell(PlayerLevelListInfo info)
    {
        rankNum.text = info.rank + string.Empty;
        // Any gender value other than 1 gets the second icon.
        if (info.playerRankListInfo.playerGender == 1)
        {
            gender.spriteName = "Rank_Image_4";
        }
        else
        {
            gender.spriteName = "Rank_Image_5";
        }

        playerName.text = info.playerRankListInfo.nickName;
        playerLevel.text = "LV." + info.playerRankListInfo.playerLevel;
    }
}
