/*
 * Fills one hero-list row from a HeroesListInfo: rank, gender icon, nickname, instance mode text
 * and instance name.
 */
using UnityEngine;

// 副本--英雄榜
public class ManageHeroRankCell : MonoBehaviour {
    public UILabel rankNum;
    public UISprite gender;
    public UILabel playerName;
    public UILabel instanceMode;        // 副本类型
    public UILabel instanceName;        // 关卡名称

    public void initHeroRankCell(HeroesListInfo info)
    {
        rankNum.text = info.rank + string.Empty;
        // Gender 1 selects one icon and every other value selects the other, as in the other rank
        // cells.
        if (info.playerRankListInfo.playerGender == 1) {
            gender.spriteName = "Rank_Image_4";
        }
        else {
            gender.spriteName = "Rank_Image_5";
        }

        playerName.text = info.playerRankListInfo.nickName;
        instanceMode.text = CommonFunc.GetInstanceMode(info.instanceMode);

        instanceName.text = info.instanceName;
    }

}
