/*
 * Player info panel. Start sets localized labels, registers with LayerManager, and fills the
 * portrait, gender icon, level, name, experience, money, diamonds and honor from the UserData
 * singleton's player info. OnDestroy unregisters the layer, so closing only needs Destroy. The
 * change-ID button asks for confirmation and, on OK, logs out from the platform, clears timed
 * tasks and loads the login scene.
 */
using UnityEngine;

public class PlayerHead : MonoBehaviour {

	public UITexture m_playerHeadIcon;
	public UISprite m_playerSex;
	public UILabel m_playerName;
	public UILabel m_playerLevel;
	public UILabel m_playerExp;
	public UISlider m_playerExpSlider;
	public UILabel m_playerMoney;
	public UILabel m_playerDiamond;
	public UILabel m_playerHonor;
    public UILabel m_title;
	public UILabel m_idManagerButtonText;
	public UILabel m_changeIDButtonText;

	void Start ()
	{
		InitUIText ();
		LayerManager.getInstance ().addLayer (gameObject);
		InitPlayerInfo ();
	}

	void OnDestroy()
	{
		LayerManager.removeLayer (gameObject);
	}
    
	void InitPlayerInfo()
	{
		ResourceLoader.getInstance().getPlayerPortraitById(UserData.getInstance().getPlayerInfo().headIcon,m_playerHeadIcon);
		//玩家性别对应的采用不同颜色的精灵
		if (UserData.getInstance ().getPlayerInfo ().gender == 1)
		{
			m_playerSex.spriteName = "Common_Sex_01";
		}
		else
		{
			m_playerSex.spriteName = "Common_Sex_02";
		}
		
		m_playerLevel.text = "LV." + UserData.getInstance().getPlayerInfo().level.ToString();
		m_playerName.text = UserData.getInstance().getPlayerInfo().nickname.ToString();
		m_playerExp.text = UserData.getInstance().getPlayerInfo().effortExp.ToString() + "/"+UserData.getInstance().getPlayerInfo().expGap.ToString();
		// Both values are cast to float so the division is not integer division: 30 of 120 gives
		// 0.25. An expGap of 0 yields infinity or NaN.
		m_playerExpSlider.sliderValue = ((float)(UserData.getInstance().getPlayerInfo().effortExp)) / ((float)(UserData.getInstance().getPlayerInfo().expGap));

		m_playerMoney.text = UserData.getInstance().getPlayerInfo().billingMoney.ToString();
		m_playerDiamond.text = UserData.getInstance().getPlayerInfo().diamond.ToString();
		m_playerHonor.text = UserData.getInstance().getPlayerInfo().honorPoint.ToString();
	}

	void ChangeIDButton ()
	{
		// oKBtn carries the Cancel text and has no handler, so it only closes the dialog;
		// cancelBtn carries the OK text and invokes ChangeId on this object.
		DialogBtnDefine oKBtn = new DialogBtnDefine();
		oKBtn.BtnText = StringInfo.getString(StringInfo.STR_CANCEL);
		oKBtn.ClickBtnListener = gameObject;
		oKBtn.ClickFuncName = null;
		oKBtn.closeDialog = true;

		DialogBtnDefine cancelBtn = new DialogBtnDefine(); 
		cancelBtn.BtnText = StringInfo.getString(StringInfo.STR_OK);
		cancelBtn.ClickBtnListener = gameObject;
		cancelBtn.ClickFuncName = "ChangeId";
		cancelBtn.closeDialog = true;
		
		DialogManager.showTwoBtnTextCommonDialog (StringInfo.getString(StringInfo.STR_PLAYERINFO_CHANGE_ID_TIP), oKBtn, cancelBtn);
	}
	
	/// <summary>
	/// Reached only through the confirm button of the dialog built in ChangeIDButton.
	/// </summary>
	void ChangeId ()
	{
		PlatformFunction.getInstance().platformLogout();
		TimeTaskManager.getInstance().clearAllTask();
		CommonFunc.LoadNewLevel("LoginScene");
	}
	void IDManagerButtonClick()
	{
		PlatformFunction.getInstance ().platformAccountManager ();
	}
	
	void CloseButtonClick()
	{
		// OnDestroy then removes the layer entry.
		Destroy(gameObject);
	}

	void InitUIText()
	{
		//采用国家化后，初始化界面
		m_title.text = StringInfo.getString(StringInfo.STR_PLAYERINFO_TITLE);
		m_idManagerButtonText.text = StringInfo.getString(StringInfo.STR_PLAYERINFO_ID_MANAGET_BUTTON);
		m_changeIDButtonText.text = StringInfo.getString(StringInfo.STR_PLAYERINFO_CHANGE_ID_BUTTON);
	}
}
