/*
 * Shows one plant's settlement row: its name, an icon loaded by id, a background chosen by
 * quality, its level, a level-up marker, and either its experience gain or a max-level notice.
 */
using UnityEngine;

public class SettlePlantWidget : MonoBehaviour 
{

	public UISprite UI_PlantBg;
	public UITexture UI_PlantIcon;
	public UILabel UI_PlantName;
	public UILabel UI_PlantLv;
	public UILabel UI_PlantExp;
	public UISprite UI_LevelUp;


	/// <summary>
	/// The quality value is mapped to the background through CommonFunc.GetPlantBgQuantity and
	/// set as the sprite's spriteName.
	/// </summary>
	public void showPlant(int plantId,string plantName,int planQuantity,int plantLevel,int plantDeltaExp,bool isLevelUp,bool isLevelMax)
	{
		UI_PlantName.text = plantName;
        ResourceLoader.getInstance().getIconById( plantId, UI_PlantIcon);
	    UI_PlantBg.spriteName = CommonFunc.GetPlantBgQuantity(planQuantity);
		UI_PlantLv.text = "LV." + plantLevel.ToString();
        if (isLevelUp)
        {
            UI_LevelUp.gameObject.SetActiveRecursively(true);
        }
        else
        {
            UI_LevelUp.gameObject.SetActiveRecursively(false);
        }

		// At max level the max-level text replaces the experience gain; otherwise a deltaExp of
		// 120 is shown as "+120 Exp".
		if (isLevelMax)
		{
			UI_PlantExp.text = StringInfo.getString(StringInfo.STR_MAX_LEVEL);
		}
		else
		{
	    	UI_PlantExp.text= "+" + plantDeltaExp.ToString() + " Exp";
		}
	}
}
