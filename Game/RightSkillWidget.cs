/*
 * Shows a skill banner. showSkill loads the plant icon, sets the plant name and a skill sprite
 * named from the skill id, then starts a coroutine. The coroutine slides three animation objects
 * in one after another, 0.05 seconds apart, holds for 0.7 seconds, then slides them back out in
 * reverse order.
 */
using System.Collections.Generic;
using UnityEngine; 
using System.Collections;

public class RightSkillWidget : MonoBehaviour
{
	public UITexture UI_Plant_Icon;
	public UILabel UI_Plant_Name;
	public UISprite UI_Plant_Skill_Name;
	
	public GameObject UI_LeftAnimation1;
	public GameObject UI_LeftAnimation2;
	public GameObject UI_LeftAnimation3;
	/// <summary>
	/// The two offsets are opposite, so an object moved by both ends where it started.
	/// </summary>
	private readonly Vector3 animationAppear = new Vector3(-575, 0, 0);
	private readonly Vector3 animationDisappear = new Vector3(575, 0, 0);
	
    public void showSkill(int skillId, int plantIconId, string plantName) {
        ResourceLoader.getInstance().getIconById(plantIconId, UI_Plant_Icon);
        UI_Plant_Name.text = plantName;
        UI_Plant_Skill_Name.spriteName = "Skill_" + skillId;
		
		StartCoroutine(showSkillAnimation());
    }
	
	IEnumerator showSkillAnimation()
	{
		moveObjOffset(UI_LeftAnimation1, 0.1f, animationAppear);
		yield return new WaitForSeconds(0.05f);
		moveObjOffset(UI_LeftAnimation2, 0.1f, animationAppear);
		yield return new WaitForSeconds(0.05f);
		moveObjOffset(UI_LeftAnimation3, 0.1f, animationAppear);
		yield return new WaitForSeconds(0.7f);
		moveObjOffset(UI_LeftAnimation3, 0.1f, animationDisappear);
		yield return new WaitForSeconds(0.05f);
		moveObjOffset(UI_LeftAnimation2, 0.1f, animationDisappear);
		yield return new WaitForSeconds(0.05f);
		moveObjOffset(UI_LeftAnimation1, 0.1f, animationDisappear);
		yield return new WaitForSeconds(0.1f);
	}
	
	void moveObjOffset(GameObject obj, float time, Vector3 deltaPos)
	{
        // This starts a TweenPosition lasting the given time, from the object's current tween
        // position to that position plus deltaPos.
        TweenPosition tmpPosTween = UITweener.Begin<TweenPosition>(obj, time);
		tmpPosTween.from = tmpPosTween.position;
		tmpPosTween.to = tmpPosTween.position + deltaPos;
	}
}
