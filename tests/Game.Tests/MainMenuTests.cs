using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The main menu and its background jobs, from the main menu through the servers' stand-in.
public class MainMenuTests
{
	static string Label(string path) => GameWorld.Find(path).GetComponent<UILabel>().text;

	// a reply of the servers' stand-in for this test only; null puts the sample back (or removes it where none ships)
	static void Reply(int code, string json)
	{
		string file = Path.Combine(GameWorld.ServerData, code + ".json"), sample = Path.Combine(System.AppContext.BaseDirectory, "data", code + ".json");
		if (json != null) File.WriteAllText(file, json); else if (File.Exists(sample)) File.Copy(sample, file, true); else File.Delete(file);
	}

	/// <summary>
	/// The game's live player record, so a test's writes to it change what the HUD and the stores
	/// see.
	/// </summary>
	static PlayerInfo Player => UserData.getInstance().getPlayerInfo();

	// the main menu with no waiting overlay (a reply still due) over it
	static void AtMainMenu()
	{
		GameWorld.ToMainMenu();
		Assert.True(GameWorld.Until(() => GameWorld.Find("Waiting(Clone)") == null));
	}

	[Fact]
	public void HudShowsThePlayersStatsAndFollowsTheirChanges()
	{
		AtMainMenu();
		Assert.Equal("LV." + Player.level, Label("MainMenuUI/UI_PlayerLv"));
		Assert.Equal("Tester", Label("MainMenuUI/UI_PlayerNick"));
		Assert.Equal("VIP" + Player.vipLevel, Label("MainMenuUI/UI_PlayerVIP"));
		Assert.Equal(Color.gray, GameWorld.Find("MainMenuUI/UI_VIPSprite").GetComponent<UISprite>().color);
		Player.physical = 10;
		Player.diamond = 77;
		// Runs frames for a tenth of a game second, so the HUD can pick up the values written
		// straight into the record.
		GameWorld.Run("wait 0.1");
		Assert.Equal("10/" + Player.maxphysical, Label("MainMenuUI/UI_PlayerPhysicial"));
		Assert.Equal("77", Label("MainMenuUI/UI_PlayerDiamod"));
		Assert.Equal(10f / Player.maxphysical, GameWorld.Find("MainMenuUI/UI_PlayerPhysicialSlider").GetComponent<UISlider>().sliderValue);
	}

	[Fact]
	public void TownBuildingsOpenTheirScenesAndALockedOneGivesItsTip()
	{
		AtMainMenu();
		// Each key names a building and the scene its click must open. The main menu is loaded
		// again after each, so the next click starts from there.
		foreach (var (key, scene) in new[] { ("shop", "ShopEntry"), ("match", "MatchScene"), ("instance", "InstanceScene"), ("spritehouse", "SpriteHouseScene"), ("rank", "RankEntry") })
		{
			MainMenuItemInfo building = new GameObject(key).AddComponent<MainMenuItemInfo>();
			building.m_itemInfo = key;
			MenuMenu3DOnClick.OnClick(building);
			Assert.True(GameWorld.Until(() => Application.loadedLevelName == scene), scene);
			GameWorld.Load("MainMenuScene");
		}
		// the match building while function 2 (function_limit: after guide 2) is locked
		GameObject locked = new GameObject("match");
		locked.AddComponent<MainMenuItemInfo>().m_itemInfo = "match";
		// A FunctionLimit with the main menu's 3D click type for function 2 makes the same kind of
		// click be refused.
		FunctionLimit limit = locked.AddComponent<FunctionLimit>();
		limit.clickType = FunctionLimit.CLICK_TYPE.MainMenu3D;
		limit.functionId = 2;
		GameWorld.Run("wait 0.1");
		MenuMenu3DOnClick.OnClick(locked.GetComponent<MainMenuItemInfo>());
		GameWorld.Run("wait 0.1");
		Assert.Equal("Function 2 opens after guide 2", Label("Toast(Clone)/UI_ToastText"));
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void ContinueLoginAwardIsShownThenClaimedIntoTheBalance()
	{
		AtMainMenu();
		// 221028 is the award list, with loginDays 2 as today. 221029 answers the claim with a
		// balance of 150 of type 2, which is checked as the diamonds below.
		Reply(221028, "{\"enableAward\": 1, \"loginDays\": 2, \"awardPrize\": [{\"days\": 1, \"prizeInfo\": {\"prizeName\": \"Gold\", \"prizeNum\": 100}}, {\"days\": 2, \"prizeInfo\": {\"prizeName\": \"Diamond\", \"prizeNum\": 20}}]}");
		Reply(221029, "{\"balanceInfo\": [{\"balanceType\": 2, \"balance\": 150}]}");
		try
		{
			MainMenuSceneManager.m_isFirstLoad = true;   // as the platform login sets it
			GameWorld.Load("MainMenuScene");
			Assert.True(GameWorld.Until(() => GameWorld.Find("UIContinueLoginLayer(Clone)/mContinueLoginInfo/m_loginDays") != null));
			Assert.Equal("2", Label("UIContinueLoginLayer(Clone)/mContinueLoginInfo/m_loginDays"));
			string panel = "UIContinueLoginLayer(Clone)/mContinueLoginInfo/m_goContentPanel";
			Transform[] nodes = GameWorld.Find(panel).transform.Cast<Transform>().ToArray();
			Assert.Equal(new[] { "Gold x100", "Diamond x20" }, nodes.Select(n => n.Find("m_rewardDesc").GetComponent<UILabel>().text));
			Assert.Equal(new[] { "1", "2" }, nodes.Select(n => n.Find("m_dayNo").GetComponentInChildren<UISprite>().spriteName));
			// Only the day-2 node, matching loginDays 2, shows its claim button.
			Assert.Equal(new[] { false, true }, nodes.Select(n => n.Find("m_goGetAwardButton").gameObject.activeSelf));   // today's
			GameWorld.Run("send " + panel + "/ContinueLoginAwardNode(Clone)[1] OnClick");
			Assert.True(GameWorld.Until(() => GameWorld.Find("UIContinueLoginLayer(Clone)") == null));
			// The diamonds now equal the balance carried by the claim reply.
			Assert.Equal(150, Player.diamond);
			Assert.Equal("150", Label("MainMenuUI/UI_PlayerDiamod"));
			Assert.Equal(StringInfo.STR_GET_AWARD_SUC, Label("Toast(Clone)/UI_ToastText"));
		}
		finally
		{
			Reply(221028, null);
			Reply(221029, null);
		}
	}

	[Fact]
	public void MailAndNoticeTimerRefreshesMailNoticesAndThePlayer()
	{
		AtMainMenu();
		int me = Player.playerInfoId;
		// Clears this player's stored mail, so only what the timer stores is counted below.
		PersistenceUserData.getInstance().deleteMailByPlayerId(me);
		Reply(205002, "{\"mailList\": [{\"mailId\": 7, \"title\": \"Hi\", \"senderId\": 1, \"nickname\": \"GM\", \"content\": \"Welcome\", \"sendTime\": \"2024-01-01\"}]}");
		Reply(221605, "{\"announceList\": [{\"id\": 3, \"title\": \"News\", \"content\": \"Event\", \"popup\": 1, \"backgroundImgId\": 2}]}");
		// The player reply reuses the current player's id, so the refresh updates this player to
		// level 3 with 240 diamonds.
		Reply(221604, "{\"playerInfo\": {\"playerInfoId\": " + me + ", \"nickname\": \"Tester\", \"level\": 3, \"diamond\": 240, \"physical\": 45, \"maxphysical\": 50}}");
		try
		{
			GameWorld.Run("wait 65");   // the mail and notice timer (refreshIMSIntervalSecond)
			Assert.True(GameWorld.Until(() => Label("MainMenuUI/UI_PlayerLv") == "LV.3"));
			Assert.Equal("240", Label("MainMenuUI/UI_PlayerDiamod"));
			Assert.Equal(DataConfig.DATA_STATE.CLEAN, UserData.getInstance().getDataStat());
			// (each run of the timer stores what the server sends; other tests' logins may have left more timers)
			var mails = PersistenceUserData.getInstance().getMailListByPlayerId(me);
			Assert.NotEmpty(mails);
			// Every stored mail carries the reply's title and sender and is unread.
			Assert.All(mails, mail => Assert.Equal(("Hi", "GM", DataConfig.USER_MAIL_UNREAD), (mail.title, mail.sendername, mail.read)));
			Assert.True(GameWorld.Find("MainMenuUI/m_mailUnreadFlag").activeSelf);
			// The notice store holds exactly the one announcement of the reply.
			Assert.Equal("News", Assert.Single(PersistenceUserData.getInstance().getNoticeList()).title);
		}
		finally
		{
			Reply(205002, null);
			Reply(221605, null);
			Reply(221604, null);
		}
	}

	[Fact]
	public void FailedPlayerRefreshReturnsToTheLoginWithTheTimersStopped()
	{
		AtMainMenu();
		Reply(221604, "not a reply");   // the stand-in answers 500
		try
		{
			// Queues a background player-info refresh. It meets the 500 answer and must bring up
			// the error dialog.
			AutoDataUpdateHelper.getInstance().addAutoUpdateEvent(0, DataConfig.BGUPDATE_PLAYER_INFO);
			// Waits up to 60 real seconds, longer than the default 20, for the failed request to
			// surface.
			Assert.True(GameWorld.Until(() => GameWorld.Find("Dialog_Text(Clone)") != null, 60));
			GameWorld.Run("send Dialog_Text(Clone)/UI_TwoBtn_Group/UI_TwoBtn_Right OnClick");   // cancel
			Assert.True(GameWorld.Until(() => Application.loadedLevelName == "LoginScene"));
			// No timer task is left under GameLogic, so the background timers stopped with the
			// return to the login.
			Assert.Empty(GameWorld.Find("GameLogic").GetComponentsInChildren<BaseTimeTask>());
		}
		finally
		{
			Reply(221604, null);
		}
		// Logs in again from the login screen the failure left behind, which shows the game
		// recovers.
		AtMainMenu();
	}

	[Fact]
	public void StaminaTimerTakesTheServersStamina()
	{
		AtMainMenu();
		// OperType 1 with num 37 is the stamina the timer must take over.
		Reply(221603, "{\"timingOperInfoList\": [{\"OperType\": 1, \"num\": 37}]}");
		try
		{
			GameWorld.Run("wait 310");   // refreshPhysicalIntervalSecond
			Assert.True(GameWorld.Until(() => Player.physical == 37));
			GameWorld.Run("wait 0.1");
			Assert.Equal("37/" + Player.maxphysical, Label("MainMenuUI/UI_PlayerPhysicial"));
		}
		finally
		{
			Reply(221603, null);
		}
	}

	[Fact]
	public void ScrollMessagesRunAcrossTheScreen()
	{
		AtMainMenu();
		Reply(201039, "{\"scrollMsgList\": [{\"scrollTagName\": \"System\", \"scrollMsg\": \"Server opens\", \"scrollTimes\": 1}]}");
		try
		{
			GameWorld.Run("wait 65");   // refreshScrollMsgIntervalSecond
			Assert.True(GameWorld.Until(() => GameWorld.Find("ScrollMsgLayer(Clone)/m_text") != null));
			// The label joins tag and message as [tag]message, so System and Server opens give
			// [System]Server opens.
			Assert.Equal("[System]Server opens", Label("ScrollMsgLayer(Clone)/m_text"));
		}
		finally
		{
			Reply(201039, null);
		}
	}

	[Fact]
	public void BuyingStaminaSpendsDiamondsAndFillsTheBar()
	{
		AtMainMenu();
		Player.physical = 20;   // as the stamina timer leaves it
		Player.diamond = 3;
		// The purchase reply leaves one diamond and stamina at 30. That matches buying 10 stamina
		// for 2 of the 3 diamonds, as traced below.
		Reply(221118, "{\"balanceInfo\": {\"balanceType\": 2, \"balance\": 1}, \"physicalNum\": 5, \"currentPhysical\": 30}");
		try
		{
			GameWorld.Run("send MainMenuUI OnPhysicalClicked");
			for (int i = 0; i < 6; i++) GameWorld.Run("send HealthComplement(Clone) RighttButtonClicked");   // to the full 50: 6 steps of 5
			// From 20 stamina, six steps of 5 reach 50 at one diamond per step: 6 in all, more
			// than the 3 held.
			Assert.Equal("6", Label("HealthComplement(Clone)/diamondAmount"));
			GameWorld.Run("send HealthComplement(Clone) OKButtonClicked");
			// Confirming a price above the balance brings up the top-up toast instead of buying.
			Assert.Equal(StringInfo.getString(StringInfo.STR_HEALTHCOMPLEMENT_CHARGE_TOAST), Label("Toast(Clone)/UI_ToastText"));
			for (int i = 0; i < 4; i++) GameWorld.Run("send HealthComplement(Clone) LeftButtonClicked");   // back to 30
			// Four steps back leave two: 20 + 10 = 30 stamina for 2 diamonds, which the 3 held
			// cover, leaving 3 − 2 = 1.
			Assert.Equal("2", Label("HealthComplement(Clone)/diamondAmount"));
			GameWorld.Run("send HealthComplement(Clone) OKButtonClicked");
			Assert.True(GameWorld.Until(() => GameWorld.Find("HealthComplement(Clone)") == null));
			Assert.Equal("30/" + Player.maxphysical, Label("MainMenuUI/UI_PlayerPhysicial"));
			Assert.Equal("1", Label("MainMenuUI/UI_PlayerDiamod"));
		}
		finally
		{
			Reply(221118, null);
		}
	}

	[Fact]
	public void SwitchingAccountLogsOutStopsTheTimersAndReturnsToTheLogin()
	{
		AtMainMenu();
		bool loggedOut = false;
		// Registers a handler for the platform's openLogout call that notes the call was made.
		// Passing null in the finally removes it.
		AndroidJavaObject.Answer("openLogout", args => { loggedOut = true; return null; });
		try
		{
			GameWorld.Run("send MainMenuUI OnPlayerIconClicked");
			Assert.Equal("Tester", Label("PlayerInfo(Clone)/m_playerName"));
			// In this dialog the right button is OK, while in the failed-refresh dialog above it
			// cancels.
			GameWorld.Run("send PlayerInfo(Clone) ChangeIDButton", "send Dialog_Text(Clone)/UI_TwoBtn_Group/UI_TwoBtn_Right OnClick");   // OK
			Assert.True(GameWorld.Until(() => Application.loadedLevelName == "LoginScene"));
			Assert.True(loggedOut);
			Assert.Empty(GameWorld.Find("GameLogic").GetComponentsInChildren<BaseTimeTask>());
		}
		finally
		{
			AndroidJavaObject.Answer("openLogout", null);
		}
		AtMainMenu();
	}

	[Fact]
	public void ChatRoomOpensWithTheChatServersAddress()
	{
		AtMainMenu();
		object[] chat = null;
		AndroidJavaObject.Answer("openChatRoom", args => { chat = args; return null; });
		Reply(223001, "{\"channelGroupId\": 5, \"reservedParameterList\": \"r\", \"signature\": \"sig\"}");
		try
		{
			GameWorld.Run("send MainMenuUI OnTalkClicked");
			Assert.True(GameWorld.Until(() => chat != null));
			Assert.Equal(new object[] { Player.playerInfoId, UserData.getInstance().getPlayerInfoToken(), 5, "sig", "r", "127.0.0.1", 8023 }, chat);
		}
		finally
		{
			AndroidJavaObject.Answer("openChatRoom", null);
			Reply(223001, null);
		}
	}

	[Fact]
	public void SoundSwitchStopsTheMusicAndIsRemembered()
	{
		AtMainMenu();
		GameWorld.Run("send MainMenuUI OnSoundClicked");
		Assert.Equal("Mainmenu_Button_13_2", GameWorld.Find("MainMenuUI/m_soundSwitch").GetComponent<UISprite>().spriteName);
		// Each PlayerPrefs read passes the opposite default, so a key that was never saved fails
		// the check.
		Assert.Equal(0, PlayerPrefs.GetInt("sound_bg_enable", 1));
		Assert.False(GameWorld.Find("GameLogic/BgMusicPlayer").GetComponent<AudioSource>().isPlaying);
		GameWorld.Run("send MainMenuUI OnSoundClicked");
		Assert.Equal("Mainmenu_Button_13_1", GameWorld.Find("MainMenuUI/m_soundSwitch").GetComponent<UISprite>().spriteName);
		Assert.Equal(1, PlayerPrefs.GetInt("sound_bg_enable", 0));
		Assert.True(GameWorld.Find("GameLogic/BgMusicPlayer").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void BackKeyAsksBeforeQuitting()
	{
		AtMainMenu();
		// Escape counts as pressed for one frame only, because the player loop clears keysDown
		// after each frame.
		Input.keysDown.Add(KeyCode.Escape);
		GameWorld.Run("wait 0.1");
		Assert.Equal(StringInfo.STR_EXIT_GAME, Label("Dialog_Text(Clone)/UI_Context"));
		GameWorld.Run("send Dialog_Text(Clone)/UI_TwoBtn_Group/UI_TwoBtn_Right OnClick");   // OK
		// OK in the exit dialog sets the application's quitting flag. The test then closes the
		// dialog itself.
		Assert.True(Application.isQuitting);
		GameWorld.Run("send Dialog_Text(Clone) onCloseClicked");
	}

	[Fact]
	public void NoticeBoardShowsNewAnnouncementsOnceOnEnteringTheMainMenu()
	{
		AtMainMenu();
		Reply(221605, "{\"announceList\": [{\"id\": 11, \"title\": \"Sale\", \"content\": \"Half price\", \"popup\": 1, \"backgroundImgId\": 3}, {\"id\": 12, \"title\": \"Event\", \"content\": \"Soon\", \"popup\": 0, \"backgroundImgId\": 4}]}");
		try
		{
			// Fetching the two announcements must leave a tip due.
			NoticeData.getInstance().init();
			Assert.True(GameWorld.Until(() => NoticeData.getInstance().IsNeedTip()));
			GameWorld.Load("MainMenuScene");
			Assert.True(GameWorld.Until(() => GameWorld.Find("UINoticeLayer(Clone)") != null));
			GameWorld.Run("wait 0.1");
			Assert.Equal(new[] { "Sale", "Event" }, GameWorld.Find("UINoticeLayer(Clone)/m_noticeParent").GetComponentsInChildren<NoticeInfo>().Select(n => n.m_title.text));
			// Image 3 is the backgroundImgId of the Sale notice, the first in the list.
			Assert.Equal("Notice_Image_3", GameWorld.Find("UINoticeLayer(Clone)/m_innerBg").GetComponent<UISprite>().spriteName);
			GameWorld.Run("send UINoticeLayer(Clone) Close");
			// the same announcements again do not pop up
			NoticeData.getInstance().init();
			// The condition never holds, so frames run for the full 2 real seconds, giving the
			// second fetch time to finish. The result is ignored.
			GameWorld.Until(() => false, 2);
			Assert.False(NoticeData.getInstance().IsNeedTip());
		}
		finally
		{
			Reply(221605, null);
		}
	}

	[Fact]
	public void MailLayerListsReadsAndDeletesTheMail()
	{
		AtMainMenu();
		int me = Player.playerInfoId;
		PersistenceUserData.getInstance().deleteMailByPlayerId(me);
		// Adds mails 1 to 3 straight into this player's mail store.
		MailData.getInstance().Add(Enumerable.Range(1, 3).Select(i => new MailInfo { mailId = i, title = "Mail " + i, nickname = "GM", content = "Text " + i, sendTime = "2024-01-0" + i }).ToList(), me);
		GameWorld.Run("send MainMenuUI OnMailClicked");
		// the list waits for the mail store's first refresh (the mail timer's first run)
		Assert.True(GameWorld.Until(() => GameWorld.Find("MailLayer(Clone)/m_grid").GetComponentsInChildren<UIMailItem>().Length == 3));
		Assert.Equal(new[] { "Mail 3", "Mail 2", "Mail 1" }, GameWorld.Find("MailLayer(Clone)/m_grid").GetComponentsInChildren<UIMailItem>().Select(m => m.m_title.text));
		Assert.Equal("2", Label("MailLayer(Clone)/m_mailInfo/m_unreadCnt"));   // the newest is opened
		// The three rows show Mail 3, Mail 2, Mail 1 in that order, and item2 is the row showing
		// Mail 1. Opening it reads it, leaving only Mail 2 unread.
		GameWorld.Run("send MailLayer(Clone)/m_grid/item2 OnClick");
		Assert.Equal("Text 1", Label("MailLayer(Clone)/m_mailInfo/m_detailInfo/m_content"));
		Assert.Equal("1", Label("MailLayer(Clone)/m_mailInfo/m_unreadCnt"));
		// item1 is Mail 2, the one still unread. In this dialog the left button confirms the
		// delete.
		GameWorld.Run("send MailLayer(Clone)/m_grid/item1/m_delMessageTarget OnClick", "send Dialog_Text(Clone)/UI_TwoBtn_Group/UI_TwoBtn_Left OnClick");   // OK
		Assert.Equal(new[] { "Mail 3", "Mail 1" }, PersistenceUserData.getInstance().getMailListByPlayerId(me).Select(m => m.title));
		Assert.Equal(0, PersistenceUserData.getInstance().getUnreadMailCount(me));
		GameWorld.Run("send MailLayer(Clone) Close");
		Assert.Null(GameWorld.Find("MainMenuUI/m_mailUnreadFlag"));   // all read
	}
}
