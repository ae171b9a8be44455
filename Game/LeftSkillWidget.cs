/*
 * Shows the left skill banner. It sets the icon, the name and a "Skill_"+id sprite, then slides
 * three animation parts in by 565 units, 0.05 s apart. After 0.7 s it slides them out in reverse
 * order, also 0.05 s apart.
 */
using UnityEngine;
using System.Collections;

public class LeftSkillWidget : MonoBehaviour
{
	
	public UITexture UI_Plant_Icon;
	public UILabel UI_Plant_Name;
	public UISprite UI_Plant_Skill_Name;
	
	public GameObject UI_LeftAnimation1;
	public GameObject UI_LeftAnimation2;
	public GameObject UI_LeftAnimation3;
	
	private readonly Vector3 animationAppear = new Vector3(565,0,0);
	private readonly Vector3 animationDisappear = new Vector3(-565,0,0);
	
	public void showSkill(int skillId,int plantIconId, string plantName)
	{
        ResourceLoader.getInstance().getIconById(plantIconId,UI_Plant_Icon);
		UI_Plant_Name.text = plantName;
        UI_Plant_Skill_Name.spriteName = "Skill_"+skillId;
		StartCoroutine(showSkillAnimation());
	}   
	
	private IEnumerator showSkillAnimation()
	{
		moveObjOffset(UI_LeftAnimation1,0.1f,animationAppear);
		yield return new WaitForSeconds(0.05f);
		moveObjOffset(UI_LeftAnimation2,0.1f,animationAppear);
		yield return new WaitForSeconds(0.05f);
		moveObjOffset(UI_LeftAnimation3,0.1f,animationAppear);
		yield return new WaitForSeconds(0.7f);
		moveObjOffset(UI_LeftAnimation3,0.1f,animationDisappear);
		yield return new WaitForSeconds(0.05f);
		moveObjOffset(UI_LeftAnimation2,0.1f,animationDisappear);
		yield return new WaitForSeconds(0.05f);
		moveObjOffset(UI_LeftAnimation1,0.1f,animationDisappear);
		yield return new WaitForSeconds(0.1f);
	}
	
	private void moveObjOffset(GameObject obj,float time,Vector3 deltaPos)
	{
		// The tween runs from the current position to current + delta, so a +565 move followed by
		// a -565 move returns each part to where it started.
		TweenPosition pos = UITweener.Begin<TweenPosition>(obj,time);
		pos.from = pos.position;
		pos.to = pos.position + deltaPos;
	}
}
