/*
 * Fills one row of the skill list: skill icon, a lock sprite shown only when locked, the limit
 * tip, the level as "LV. 2", and the name.
 */
using UnityEngine;

public class UISkillListItem:MonoBehaviour{
	public PlantIcon m_skillIcon;
	public UISprite m_lock;
	public UILabel m_limit;
	public UILabel m_lv;
	public UILabel m_skillName;
	public void SetInfo(int plantIcon,bool isLock,string limit,int lv,string nickName){
		m_skillIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_SKILL, plantIcon);
		if(isLock){
			m_lock.gameObject.SetActiveRecursively(true);
		}else{
			m_lock.gameObject.SetActiveRecursively(false);
		}
		m_limit.text = limit;
		m_lv.text = "LV. "+lv;
		m_skillName.text = nickName;
	}
}
