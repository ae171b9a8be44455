/*
 * Shows a logged-in player's summary: nickname, a portrait loaded by icon id, the level prefixed
 * with LV., and diamond and coin amounts formatted by CommonFunc.getMoneyShowText.
 */
using UnityEngine;

public class UILoginUserInfoWidget : MonoBehaviour
{
	public UILabel UI_UserName;
	public UITexture UI_UserIcon;
    public UILabel UI_UserLv;
    public UILabel UI_UserDiamond;

    public UILabel UI_UserCoin;
	
	public void showUserInfo(PlayerInfo info)
	{
		UI_UserName.text = info.nickname;

		ResourceLoader.getInstance().getPlayerPortraitById(info.headIcon, UI_UserIcon);
		UI_UserLv.text = "LV. " + info.level.ToString();
		UI_UserDiamond.text = CommonFunc.getMoneyShowText(info.diamond);
		UI_UserCoin.text = CommonFunc.getMoneyShowText(info.billingMoney);
	}
	
	public void hideUserInfo()
	{
	}
}
