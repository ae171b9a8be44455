/*
 * Popup shown after a plant is caught. initCatchSuccessTip plays sound effect 16 and fills the tip
 * text, icon and stat labels from a PlayerPlantDetailInfo, then shows the popup. While the popup
 * is shown the plant model camera is switched off, and hiding switches it back on.
 */
using UnityEngine;

public class CatchSuccessTip : MonoBehaviour {
	
	public ManagePlantModel plantModelManager;
	public UILabel catchTipLabelScript;
	public PlantIcon plantIcon;
	
	public UILabel hpLabelScript;
	public UILabel attactLabelScript;
	public UILabel defenceLabelScript;
	public UILabel weakenArmorLabelScript;
	public UILabel critLabelScript;
	
	void Start () {
		// Hiding at start also re-enables the model camera, so the scene begins with the model
		// visible.
		hideSelf ();
	}

    public void initCatchSuccessTip(PlayerPlantDetailInfo plantInfo)
    {
        SoundPlayer.getInstance().playSoundEffectById(16);

        string qualityName = CommonFunc.GetPlantQualityTextByQuality(plantInfo.plantQualityInfo.quality);
        string plantName = plantInfo.nickName;
        Debug.Log("plantName="+plantName);
        // The bracketed hex code colours the plant name and [-] ends that colour in the label
        // markup.
        catchTipLabelScript.text = StringInfo.getString(StringInfo.STR_CATCH_SUCCEED_TIP_1) +
                           qualityName +
                           StringInfo.getString(StringInfo.STR_CATCH_SUCCEED_TIP_2) +
                           "[88ff08]【"+plantName+"】[-]";
        plantIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_CHARACTER, plantInfo.plantIconId);
        // Concatenating with string.Empty turns the numeric stat into label text.
        hpLabelScript.text = string.Empty + plantInfo.plantQualityInfo.plantHp;
        attactLabelScript.text = string.Empty + plantInfo.plantQualityInfo.plantAttack;
        defenceLabelScript.text =  string.Empty + plantInfo.plantQualityInfo.plantDefence;
        // Weaken armor and crit are shown as percentages by appending "%". A value of 15 reads
        // "15%".
        weakenArmorLabelScript.text =  plantInfo.plantQualityInfo.plantWeakenArmor+"%";
        critLabelScript.text =  plantInfo.plantQualityInfo.plantCrit+"%";

        showSelf();
    }

	public void showSelf()
	{
		// The model manager is optional, and without one only the popup itself is toggled.
		if (plantModelManager!=null) {
			plantModelManager.setModelCameraEnable(false);
		}
		gameObject.SetActiveRecursively (true);
	}
	
	public void hideSelf()
	{
		if (plantModelManager!=null) {
			plantModelManager.setModelCameraEnable(true);
		}
		gameObject.SetActiveRecursively (false);
	}
	
}
