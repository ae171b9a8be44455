/*
 * Sets the result sprite to the win, lose or draw image for a battle result. Any other value
 * leaves the sprite unchanged.
 */
using UnityEngine; 

public class ResultUI : MonoBehaviour
{
	//显示胜利、失败、平局图标
	public UISprite UI_Result_Icon;
	
	public void showResult(BattleConfig.BattleResult result)
	{
        switch(result) 
        {
        case BattleConfig.BattleResult.win:
			UI_Result_Icon.spriteName = "Battle_Win";
			break;
        case BattleConfig.BattleResult.lose:
			UI_Result_Icon.spriteName = "Battle_Lose";
			break;
        case BattleConfig.BattleResult.draw:
			UI_Result_Icon.spriteName = "Battle_Draw";
			break;
        }
	}
}
