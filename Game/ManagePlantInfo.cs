/*
 * Fills a plant detail panel with name, description, family and attack type, and loads the plant's
 * model through ManagePlantModel. The two entry points take different records, ChoosePlantInfo or
 * cap_plant, and map them the same way through CommonFunc helpers. Neither one sets the quality or
 * stat labels. testPlantModel only loads a model.
 */
using UnityEngine;

public class ManagePlantInfo : MonoBehaviour {
	
	public UILabel nameLabelScript;
	public UILabel qualityLabelScript;
	public UILabel hpLabelScript;
	public UILabel attactLabelScript;
	public UILabel defenceLabelScript;
	public UILabel weakenArmorLabelScript;
	public UILabel critLabelScript;
	public UILabel descriptionLabelScript;
	public UISprite familyIconSpriteScript;
	public UILabel familyLabel;
	public UISprite attTypeIconSpriteScript;
	public UILabel attTypeLabel;

	public ManagePlantModel plantModelManager;
	
	public void initPlantInfo_Choose(ChoosePlantInfo plantInfo)
	{
		// Null input is logged, and the panel and model are left as they were.
		if (plantInfo==null) {
			Debug.LogError("initPlantInfo_Choose->plantInfo is null");
			return;
		}
		int plantId = plantInfo.plantId;
		// This path passes an explicit null second argument, while the explore path uses the
		// single-argument overload.
		plantModelManager.initPlantModel (plantId, null);

		//choose plant no need display quality
		nameLabelScript.text = plantInfo.plantName;
		descriptionLabelScript.text = plantInfo.plantDesc;
		// CommonFunc turns the family value into both a sprite name and display text, and the
		// attack type is handled the same way below.
		familyIconSpriteScript.spriteName = CommonFunc.GetPlantFamilyIcon(plantInfo.family);
		familyLabel.text = CommonFunc.GetPlantFamilyTextByFamily(plantInfo.family);
		attTypeIconSpriteScript.spriteName = CommonFunc.GetAttackTypeIcon(plantInfo.attactType);
		attTypeLabel.text =CommonFunc.GetPlantAttackTypeTextByAttackType(plantInfo.attactType);
	}
	
	public void initPlantInfo_explore(cap_plant plantInfo)
	{
		if (plantInfo==null) {
			Debug.LogError("initPlantInfo_explore->plantInfo is null");
			return;
		}
		int plantId = plantInfo.plant_id;
		Debug.Log("initPlantInfo_explore->plantId="+plantId);
		plantModelManager.initPlantModel (plantId);

		//explore plant no need display quality
		nameLabelScript.text = plantInfo.plant_name;
		descriptionLabelScript.text = plantInfo.plant_desc;
		familyIconSpriteScript.spriteName = CommonFunc.GetPlantFamilyIcon(plantInfo.family);
		familyLabel.text = CommonFunc.GetPlantFamilyTextByFamily(plantInfo.family);
		attTypeIconSpriteScript.spriteName = CommonFunc.GetAttackTypeIcon(plantInfo.attact_type);
		attTypeLabel.text =CommonFunc.GetPlantAttackTypeTextByAttackType(plantInfo.attact_type);
	}
	
	/// <summary>
	/// Loads a model by id without touching any label.
	/// </summary>
	public void testPlantModel(int plantId)
	{
		plantModelManager.initPlantModel (plantId, null);
	}
}
