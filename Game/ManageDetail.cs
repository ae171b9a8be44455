/*
 * Fills a shared detail panel for either a ranked player or a ranked plant. The player method
 * hides the owner name and both type icons, and the plant method shows them, so one panel can
 * switch between modes. Both methods toggle visibility before the null check, so a null info still
 * sets the mode but keeps the old texts.
 */
using UnityEngine;

public class ManageDetail : MonoBehaviour {
    public UILabel rankNum;
    public UILabel playerLevel;
    public UILabel playerName;
    public PlantIcon playerPortrait;
    public UILabel ownerName;
    public UISprite natureType;      // 类型
    public UISprite sortType;       // 属性

    public ManagePlantModel plantModelManager;  // 模型

    public void initDetail_player(PlayerRankListInfo info, short rank)
    {
        ownerName.gameObject.SetActiveRecursively(false);
        natureType.gameObject.SetActiveRecursively(false);
        sortType.gameObject.SetActiveRecursively(false);

        if (info == null) {
            return;
        }

        rankNum.text = rank + string.Empty;
        playerLevel.text = "LV." + info.playerLevel;
        playerName.text = info.nickName;
        playerPortrait.SetIconById(Globe.ICON_TYPE.ICON_TYPE_PLAYER_PORTRAIT, info.userIconId);
    }

    public void initDetail_plant(CombatPowerDarenInfo info)
    {
        ownerName.gameObject.SetActiveRecursively(true);
        natureType.gameObject.SetActiveRecursively(true);
        sortType.gameObject.SetActiveRecursively(true);

        if (info == null) {
            return;
        }

        plantModelManager.initPlantModel(info.plantId, (Transform)null);
        rankNum.text = info.rank + string.Empty;
        playerLevel.text = "LV." + info.plantLevel;
        playerName.text = info.plantName;
        ownerName.text = "主人 " + info.nickName;
        // Family and attack-type icons come from local plant data looked up by id, and an unknown
        // id leaves both sprites as they were.
        cap_plant tPlant = PersistenceGameData.getInstance().getPlantById(info.plantId);
        if (tPlant != null)
        {
            natureType.spriteName = CommonFunc.GetPlantFamilyIcon(tPlant.family);
            sortType.spriteName = CommonFunc.GetAttackTypeIcon(tPlant.attact_type);
        }
    }
}
