/*
 * Fills the plant header: nickname, family and attack-type sprites chosen by CommonFunc, the level
 * as "LV.5" for level 5, and the 3D model loaded by plant id.
 */
using UnityEngine;

public class SkillPlantInfo:MonoBehaviour{
	public UILabel m_nickName;
	public UISprite m_plantFamily;
	public UISprite m_plantAttact_Type;
	public UILabel m_plantLevel;

	public ManagePlantModel m_model;

	public void SetInfo(string nickName,int family,int attackType,int level,int plantId){
		m_nickName.text = nickName;
		m_plantFamily.spriteName = CommonFunc.GetPlantFamilyIcon(family);
		m_plantAttact_Type.spriteName = CommonFunc.GetAttackTypeIcon(attackType);
		m_plantLevel.text = "LV."+level.ToString();
		m_model.initPlantModel(plantId);
	}
}
