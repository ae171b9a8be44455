/*
 * Fills the plant detail panel: name, level, quality text, family and attack-type icons, stat
 * labels, the 3D model, the upgrade-button sprites and a five-point aptitude chart. UIPlantLayer
 * calls SetBasicInfo for every selection, and calls the aptitude and chart methods for owned
 * plants only.
 */
using UnityEngine;

public class UIPlantLayerInfo : MonoBehaviour
{
	public UILabel m_attack;
	public UILabel m_defence;
	public UILabel m_crit;
	public UILabel m_hp;
	public UILabel m_weakenArmor;
	public UILabel m_sumAptitude;
	public UISprite m_aptitudeGrade;
	public Star m_star;
	public UILabel m_nick;
	public UILabel m_level;
	public UILabel m_quality;
	public UISprite m_familyIcon;
	public UISprite m_attackTypeIcon;
	public ManagePlantModel m_model;
	public Transform m_modelParent;
	public UISprite m_AptitudeUp;
	public UISprite m_QulityUp;
	
	public void SetBasicInfo(string nickName, string level,int quality, int family,int plantId, int attackType,string plantAttack, string plantDefence, string plantWeakenArmor, string plantCrit, string plantHp, int isBiggest)
	{
		m_nick.text = nickName;
		m_level.text = level;
		m_quality.text = CommonFunc.GetPlantQualityTextByQuality(quality);
		m_familyIcon.spriteName = CommonFunc.GetPlantFamilyIcon (family);
		m_model.initPlantModel(plantId, m_modelParent);
		m_attackTypeIcon.spriteName = CommonFunc.GetAttackTypeIcon(attackType);
		m_attack.text = string.Empty + plantAttack;
		m_defence.text = string.Empty + plantDefence;
		m_weakenArmor.text = string.Empty + plantWeakenArmor+"%";
		m_crit.text = string.Empty + plantCrit+"%";
		m_hp.text = plantHp;
		// Quality 10 and isBiggest 1 each switch the matching upgrade button to "Details_Btn_4".
		// Any other value uses "Details_Btn_1".
		if (quality == 10) {
			m_QulityUp.spriteName = "Details_Btn_4";
		} else {
			m_QulityUp.spriteName = "Details_Btn_1";
		}
		if (isBiggest == 1) {
			m_AptitudeUp.spriteName = "Details_Btn_4";
		} else {
			m_AptitudeUp.spriteName = "Details_Btn_1";
		}
	}
	
	public void SetSumAptitudeAndAptitudeGrade(string sumAptitude, string aptitudeGrade)
	{
		m_sumAptitude.text = sumAptitude;
		// The grade is appended to the sprite name, so each grade value needs a matching
		// "Details_Score_" sprite in the atlas.
		m_aptitudeGrade.spriteName = "Details_Score_"+aptitudeGrade;
	}
	
	public void ShowPolygen(PlayerPlantDetailInfo currentPlantInfo, int plantId)
	{
		const_plant_max_aptitude maxAptitude = PersistenceGameData.getInstance().getPlantMaxAptitude(plantId);
		// Each aptitude is divided by the species maximum, in point order hp, attack, weaken
		// armor, crit, defence.
		float[] aptitudePercent = new float[]{currentPlantInfo.plantAptitudeInfo.hpAptitude/maxAptitude.max_hp,
											currentPlantInfo.plantAptitudeInfo.attackAptitude/maxAptitude.max_attact,
											currentPlantInfo.plantAptitudeInfo.weakenArmorAptitude/maxAptitude.max_weaken_armor,
											currentPlantInfo.plantAptitudeInfo.critAptitude/maxAptitude.max_crit,
											currentPlantInfo.plantAptitudeInfo.defenceAptitude/maxAptitude.max_defence
		};
		for (int i=0; i<aptitudePercent.Length; ++i) {
			// Each ratio is scaled to a radius of 74 and clamped there. For example, 0.5 gives 37
			// and 1.2 gives 74.
			float aptitudeVertex = aptitudePercent[i]*74;
			if (aptitudeVertex >= 74) {
				aptitudeVertex = 74;
			}
			m_star.points[i].offset = new Vector3(0, aptitudeVertex, 0);
		}
		m_star.UpdateStar();
	}
	
	/// <summary>
	/// Turns the model camera back on after a dialog closes. HideModelCamera turns it off.
	/// </summary>
	public void ShowModelCamera()
	{
		m_model.setModelCamera(true, 16f);
	}
	
	public void HideModelCamera()
	{
		m_model.setModelCameraEnable(false);
	}
}
