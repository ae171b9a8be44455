/*
 * Draws one skill slot of the plant skill panel from the values passed to SetInfo. SetInfo first
 * reactivates the whole slot, then hides the parts that do not apply. A locked slot takes no
 * clicks and shows only the quantity label picked by its MenuGroupItem index. An unlocked slot
 * hides the lock and all quantity labels, then shows either the empty label or the skill's name
 * and level. Start fills the fixed captions from StringInfo.
 */
using UnityEngine;

public class SkillItem:MonoBehaviour{

	public UISprite m_Lock;
	public PlantIcon m_skillIcon;
	public UILabel m_plantSkillName;
	public UILabel m_skillLevel;
	public UILabel m_SkillEmpty;
	
	public UILabel m_Quantity1;
	public UILabel m_Quantity0;
	public UILabel m_Quantity2;
	public UILabel m_NotHaveSkill;
	public UILabel m_QualityHave0;
	public UILabel m_QualityHave1;
	public UILabel m_QualityHave2;

	private MenuGroupItem m_menuGroupItem;

	/// <summary>
	/// Looks up the MenuGroupItem on first use and caches it, so the slot's position comes from the
	/// menu group rather than from this component.
	/// </summary>
	private int GetIdx(){
		if(m_menuGroupItem == null){
			m_menuGroupItem = gameObject.GetComponent<MenuGroupItem>();
		}
		return m_menuGroupItem.getIndex();
	}
	void Start(){
		m_NotHaveSkill.text = StringInfo.getString(StringInfo.STR_SKILL_SLOT_EMPTY);
		m_QualityHave0.text = StringInfo.getString(StringInfo.STR_SKILL_SLOT_COMMON_QUALITY_USE);
		m_QualityHave1.text = StringInfo.getString(StringInfo.STR_SKILL_SLOT_QUALITY_2);
		m_QualityHave2.text = StringInfo.getString(StringInfo.STR_SKILL_SLOT_QUALITY_3);
	}

	public void  SetLevel(int level){
		m_skillLevel.text = "LV."+level;
	}
	public void SetInfo(bool isLock,bool isEmpty,int skillIcon,string skillName,int level){
		// Reactivating everything first undoes whatever an earlier call hid, so a slot reused for
		// another plant starts from a full view. The lock sprite and the empty label depend on
		// this to reappear.
		gameObject.SetActiveRecursively(true);
		// -1 is the no-skill value in the slot defaults, so the icon is hidden instead of loaded.
		if(skillIcon ==-1){
			m_skillIcon.gameObject.SetActiveRecursively(false);
		}else{
			m_skillIcon.gameObject.SetActiveRecursively(true);
			m_skillIcon.SetIconById (Globe.ICON_TYPE.ICON_TYPE_SKILL, skillIcon);
		}

		if(isLock){
			BoxCollider col = gameObject.GetComponent<BoxCollider>();
			col.enabled = false;

			m_SkillEmpty.gameObject.SetActiveRecursively(false);
			m_plantSkillName.gameObject.SetActiveRecursively(false);
			m_skillLevel.gameObject.SetActiveRecursively(false);
	
			int idx = GetIdx();
			// Index 1 keeps m_Quantity0, 2 keeps m_Quantity1 and 3 keeps m_Quantity2; any other
			// index hides none of them.
			if(idx == 1){
				m_Quantity1.gameObject.SetActiveRecursively(false);
				m_Quantity2.gameObject.SetActiveRecursively(false);
			}else if(idx == 2){
				m_Quantity0.gameObject.SetActiveRecursively(false);
				m_Quantity2.gameObject.SetActiveRecursively(false);
			}else if(idx == 3){
				m_Quantity0.gameObject.SetActiveRecursively(false);
				m_Quantity1.gameObject.SetActiveRecursively(false);
			}		
		}else{
			BoxCollider col = gameObject.GetComponent<BoxCollider>();
			col.enabled = true;

			m_Lock.gameObject.SetActiveRecursively(false);
			m_Quantity0.gameObject.SetActiveRecursively(false);
			m_Quantity1.gameObject.SetActiveRecursively(false);
			m_Quantity2.gameObject.SetActiveRecursively(false);

			// An empty slot keeps m_SkillEmpty visible and blanks the name and level; a filled one
			// shows, for example, level 3 as "LV.3".
			if(isEmpty){
				m_plantSkillName.text = string.Empty;
				m_skillLevel.text = string.Empty;
			}else{
				m_plantSkillName.text = skillName;
				m_skillLevel.text = "LV."+level;
				m_SkillEmpty.gameObject.SetActiveRecursively(false);
			}
		}
	}
	private enum SKILL_SHOW_TYPE{
        SKILL_LOCK,
        SKILL_EMPTY,
		  SKILL_HAVE,
	}
}
