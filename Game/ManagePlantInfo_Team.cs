/*
 * Shows the name, family and attack-type icons, and the combat stats of the chosen plant. The
 * panel starts hidden, appears on the first non-null plant and hides again when given null.
 */
using UnityEngine;

public class ManagePlantInfo_Team : MonoBehaviour {
	public UILabel plantName;
	public UISprite familyIcon;
	public UISprite sortIcon;
	public UILabel plantHp;
	public UILabel plantAttack;
	public UILabel plantDefence;
	public UILabel plantWeakenArmor;
	public UILabel plantCrit;
	
	private bool isVisible;
	
	void Awake() {
		gameObject.SetActiveRecursively(false);
		isVisible = false;
	}
	
	public void initPlantInfo_Team(user_plant plantInfo) {
		if(plantInfo == null){
			gameObject.SetActiveRecursively(false);
			isVisible = false;
			return;
		}
		
		// The flag avoids reactivating the whole hierarchy on every refresh.
		if(!isVisible){
			gameObject.SetActiveRecursively(true);
			isVisible = true;
		}
		plantName.text = plantInfo.plantInfo.nickName;
		familyIcon.spriteName = CommonFunc.GetPlantFamilyIcon(plantInfo.plantDetail.family);
		sortIcon.spriteName = CommonFunc.GetAttackTypeIcon(plantInfo.plantDetail.attact_type);
		plantHp.text = plantInfo.plantInfo.plantQualityInfo.plantHp.ToString();
		plantAttack.text = "" + plantInfo.plantInfo.plantQualityInfo.plantAttack;
		plantDefence.text = "" + plantInfo.plantInfo.plantQualityInfo.plantDefence;
		plantWeakenArmor.text = "" + plantInfo.plantInfo.plantQualityInfo.plantWeakenArmor + "%";
		plantCrit.text = plantInfo.plantInfo.plantQualityInfo.plantCrit + "%";
	}
}
