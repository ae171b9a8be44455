/*
 * Displays one award as an icon sprite chosen by numeric id, plus two text labels.
 */
using UnityEngine;

public class SettleAwardWidget : MonoBehaviour 
{
	
	public UISprite UI_AwardIcon;
	
	public UILabel UI_AwardLabel1;
	
	public UILabel UI_AwardLabel2;
	
	public void showAward(int awardIconId,string label1,string label2)
	{
		// Id 12 selects the sprite named "12".
		UI_AwardIcon.spriteName = awardIconId.ToString();
		UI_AwardLabel1.text = label1;
		UI_AwardLabel2.text = label2;
	} 
}
