/*
 * Forwards battle HUD calls to its child widgets (skill banners, round counter, skip button,
 * family effect). The round number is shown as at least two digits: 3 becomes "03" and 100 stays
 * "100".
 */
using UnityEngine;

public class BattleUI : MonoBehaviour
{
	public LeftSkillWidget UI_Left_Skill;
    public RightSkillWidget UI_Right_Skill;
	public AtlasNum UI_Round_Number;
	public UIButton UI_Skip_Btn;
	public FamilyEffectWidget UI_FamilyEffect;
	public Camera UI_3DCamrea;
	
	// Use this for initialization
	void Start ()
	{
		// Shows round 1 before battleProcess sets the first round.
		UI_Round_Number.SetValue("01");
	}
	
	public void showLeftSkill(int skillId,int plantIconId, string plantName)
	{
		UI_Left_Skill.showSkill(skillId,plantIconId,plantName);
	}
	
	public void showRightSkill(int skillId,int plantIconId, string plantName)
	{
        UI_Right_Skill.showSkill(skillId,plantIconId,plantName);
	}
	
	public void setRoundNumber(int number)
	{
		string num = string.Format("{0:00}",number);
		UI_Round_Number.SetValue(num);
	}
	public void setSkipBtnVisible(bool show){
		// SetActiveRecursively changes the button and all of its children.
		if(show)
			UI_Skip_Btn.gameObject.SetActiveRecursively(true);
		else
			UI_Skip_Btn.gameObject.SetActiveRecursively(false);
	}
	//show battle family restrain effect
	public void showFamilyEffect(int leftFamily, int rightFamily){
		UI_FamilyEffect.showFamilyEffect(leftFamily,rightFamily);
	}
	
	public void hideFamilyEffect(){
		UI_FamilyEffect.hideFamilyEffect();
	}
}
