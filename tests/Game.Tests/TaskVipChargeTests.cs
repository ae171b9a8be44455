/*
 * Drives quests, NPC talk, VIP cards, charging and activities through GameWorld from the main
 * menu. Open reaches the main menu, waits for the Waiting overlay to clear, sends a MainMenuUI
 * message and waits for a named object. Close destroys a layer and waits out the toasts. WithReply
 * puts a test reply in the file named after a request code under GameWorld.ServerData, then
 * restores the sample or deletes the file. The charge tests script Java calls with
 * AndroidJavaObject.Answer and clear each answer in finally.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Tasks, NPC talk, VIP, charge and activities, from the main menu through the servers' stand-in.
public class TaskVipChargeTests
{
	/// <summary>
	/// The talk dialog and its option button sit under the task list. The same option button is
	/// tapped to accept, to go and to submit as the task's state changes.
	/// </summary>
	const string Tasks = "QuestTask(Clone)/taskListManager", Dialog = Tasks + "/dialogManager", Option = Dialog + "/optionButtonTransform";
	const string Vip = "UIVIPLayer(Clone)", Charge = "ChargeScene(Clone)", Activity = "Activity(Clone)";

	/// <summary>
	/// The right-hand button of the two-button text dialog, tapped as the confirm.
	/// </summary>
	const string DialogOk = "Dialog_Text(Clone)/UI_TwoBtn_Group/UI_TwoBtn_Right";

	// a player's tap on a button or cell: what its view wires it to
	static void Tap(string path) => GameWorld.Run("send " + path + " OnClick");

	/// <summary>
	/// Idle means no Waiting(Clone) object exists; reads of results wait on it together with their
	/// own condition.
	/// </summary>
	static bool Idle() => GameWorld.Find("Waiting(Clone)") == null;
	/// <summary>
	/// Searches every UILabel in the scene for an exact text, so a toast or dialog message is found
	/// wherever it is parented.
	/// </summary>
	static bool Shows(string text) => Object.FindSceneObjectsOfType(typeof(UILabel)).Cast<UILabel>().Any(l => l.text == text);
	/// <summary>
	/// Throws when the path is missing, so it is used only once a wait has seen the object.
	/// </summary>
	static string Label(string path) => GameWorld.Find(path).GetComponent<UILabel>().text;

	static void Open(string mainMenuButton, string shown)
	{
		GameWorld.ToMainMenu();
		// Not asserted here: a leftover overlay is caught by the Idle check in the assertion after
		// the button is sent.
		GameWorld.Until(Idle);
		GameWorld.Run("send MainMenuUI " + mainMenuButton);
		Assert.True(GameWorld.Until(() => Idle() && GameWorld.Find(shown) != null));
	}

	static void Close(string layer)
	{
		// Unity's Destroy takes effect at the end of the frame; the wait after it runs those
		// frames too.
		Object.Destroy(GameWorld.Find(layer));
		GameWorld.Run("wait 7");   // and the toasts go (6 s at most)
	}

	// the test's own reply for one request, the sample's put back afterwards
	static void WithReply(int code, string json, System.Action job)
	{
		// sample is null when no file existed, and finally then deletes the file instead of
		// writing it back.
		string file = Path.Combine(GameWorld.ServerData, code + ".json"), sample = File.Exists(file) ? File.ReadAllText(file) : null;
		File.WriteAllText(file, json);
		try { job(); }
		finally { if (sample == null) File.Delete(file); else File.WriteAllText(file, sample); }
	}

	[Fact]
	public void TaskIsTalkedAboutAcceptedAndItsGoButtonOpensTheTaskStage()
	{
		Open("OnQuestClicked", Tasks + "/taskListGrid/TaskCell");
		Assert.Equal("Clear stage 1-1", Label(Tasks + "/taskListGrid/TaskCell/TaskName"));
		Assert.Equal(1, GameWorld.Find(Tasks + "/taskListGrid").transform.childCount);   // the unavailable task 2 is left out

		Tap(Tasks + "/taskListGrid/TaskCell");
		Assert.Equal("Task 1 accept line 1", Label(Dialog + "/talkContentLabelScript"));
		// Two dialog clicks page past the talk lines to the task description and its reward.
		GameWorld.Run("send " + Dialog + " OnDialogClicked", "send " + Dialog + " OnDialogClicked");
		Assert.Equal("Win stage 1-1 once", Label(Dialog + "/taskDesLabelScript"));
		Assert.Equal("Gold x100", Label(Dialog + "/rewardGridTransform/Reward"));

		Tap(Option);   // accept
		Assert.True(GameWorld.Until(() => Idle() && Shows(StringInfo.STR_ACCEPT_SUC)));
		Assert.Equal(StringInfo.STR_TASK_ING, Label(Tasks + "/taskListGrid/TaskCell/TaskState"));
		// Checks the task data as well as the cell label.
		Assert.Equal(UserTaskData.taskStatus_doing, UserTaskData.getInstance().getTaskList()[0].taskStatus);
		// After acceptance the option button is wired to OnToDoTaskClicked, which the next tap
		// uses to open the stage.
		Assert.Equal("OnToDoTaskClicked", GameWorld.Find(Option).GetComponent<UIButtonMessage>().functionName);

		Tap(Option);   // go
		Assert.True(GameWorld.Until(() => Application.loadedLevelName == "InstanceScene"));
		Assert.NotNull(GameWorld.Find("StageMap"));   // the task's stage map is shown
		Assert.Equal(1, CurrectInstanceInfo.getInstance().StageInfo.stage_id);
		GameWorld.Load("MainMenuScene");
	}

	[Fact]
	public void SubmittingADoneTaskRaisesTheLevelAndPaysTheReward()
	{
		// The list reply gives task 1 taskStatus 2 and process 1/1, so the tap opens the submit
		// talk instead of the accept talk.
		WithReply(221030, "{ \"taskInfo\": [ { \"taskId\": 1, \"taskName\": \"Clear stage 1-1\", \"taskType\": 1, \"taskDesc\": \"Win stage 1-1 once\", \"taskStatus\": 2, \"process\": \"1/1\", \"prize\": [] } ] }", () =>
		{
			Open("OnQuestClicked", Tasks + "/taskListGrid/TaskCell");
			Tap(Tasks + "/taskListGrid/TaskCell");
			Assert.Equal("Task 1 submit line 1", Label(Dialog + "/talkContentLabelScript"));
			GameWorld.Run("send " + Dialog + " OnDialogClicked");
			Tap(Option);   // submit
			Assert.True(GameWorld.Until(() => Idle() && Shows(StringInfo.STR_SUBMIT_SUC)));
		});
		// Read after the list reply is restored. Leaving the task layer then raises LevelUpTip,
		// which its OK button dismisses.
		PlayerInfo player = UserData.getInstance().getPlayerInfo();
		Assert.Equal(2, player.level);
		Assert.Equal(150, player.diamond);
		Assert.Equal("Clear stage 1-2", Label(Tasks + "/taskListGrid/TaskCell/TaskName"));   // the server's new list
		GameWorld.Run("send QuestTask(Clone) OnExitClicked");
		Tap("LevelUpTip(Clone)/UI_OK_Btn");
		Assert.Null(GameWorld.Find("LevelUpTip(Clone)"));
	}

	[Fact]
	public void NpcTalksBeforeAndAfterTheTaskStageBattleOnlyOnce()
	{
		// The list reply marks task 1 as taskStatus 1 with process 0/1, which is the state the
		// stage talk is checked against.
		WithReply(221030, "{ \"taskInfo\": [ { \"taskId\": 1, \"taskName\": \"Clear stage 1-1\", \"taskType\": 1, \"taskStatus\": 1, \"process\": \"0/1\" } ] }", () =>
		{
			GameWorld.ToMainMenu();
			// requestTask(true) asks for the list directly. Waiting for DATA_STATE.CLEAN keeps the
			// overriding reply in place until the data is stored.
			UserTaskData.getInstance().requestTask(true);
			Assert.True(GameWorld.Until(() => UserTaskData.getInstance().getDataStat() == DataConfig.DATA_STATE.CLEAN));
		});
		bool talked = false;
		// as BattleSceneManager.initBattle and SettleSceneManager.Start ask for stage 1-1
		System.Func<int, NpcTalkDelegate, bool> talk = (type, done) => UserTaskData.getInstance().checkNeedNpcTalk(1, 1, 1, 1, type, done);

		// true means a talk was started; the short wait lets its NpcTalk object appear.
		Assert.True(talk(UserTaskData.talkType_start, () => talked = true));
		GameWorld.Run("wait 0.1");
		Assert.Equal("Task 1 battle start line 1", Label("NpcTalk(Clone)/talkContentLabelScript"));
		GameWorld.Run("send NpcTalk(Clone) OnDialogClicked", "wait 0.1");
		// The done callback ran on the last dialog click, and the talk object is gone.
		Assert.True(talked);
		Assert.Null(GameWorld.Find("NpcTalk(Clone)"));

		Assert.True(talk(UserTaskData.talkType_complete, null));
		GameWorld.Run("wait 0.1");
		Assert.Equal("Task 1 battle end line 1", Label("NpcTalk(Clone)/talkContentLabelScript"));
		GameWorld.Run("send NpcTalk(Clone) OnDialogClicked", "wait 0.1");

		Assert.False(talk(UserTaskData.talkType_start, null));   // the task's talk is not repeated
	}

	[Fact]
	public void VipInfoShowsTheCardsAndBuyingOneMakesThePlayerVip()
	{
		Open("OnVIPClicked", Vip + "/obj/VIPLevelPrizeInfo(Clone)");
		Assert.Equal("30/100", Label(Vip + "/m_ExpText"));
		Assert.Equal("VIP Card 1", Label(Vip + "/m_magicItem0/m_itemName"));
		Assert.Equal(10, Object.FindSceneObjectsOfType(typeof(Transform)).Count(t => t.name.StartsWith("VIPLevelPrizeInfo")));   // the template is hidden

		Tap(Vip + "/m_magicItem0/BuyButton");
		Tap(DialogOk);
		Assert.True(GameWorld.Until(() => Idle() && Shows(StringInfo.STR_VIP_BECOME_VIP) && GameWorld.Find("Dialog_Text(Clone)") == null));
		// Read from the player data rather than the view: VIP enabled and 50 diamonds left.
		Assert.Equal(1, UserData.getInstance().getPlayerInfo().vipEnable);
		Assert.Equal(50, UserData.getInstance().getPlayerInfo().diamond);
		Close(Vip);
	}

	[Fact]
	public void VipCardDearerThanTheDiamondsLeadsToTheChargeScreen()
	{
		Open("OnVIPClicked", Vip + "/obj/VIPLevelPrizeInfo(Clone)");
		Tap(Vip + "/m_magicItem2/BuyButton");   // 300 diamonds
		// Checked without a wait; the charge prompt is already shown when the tap returns.
		Assert.True(Shows(StringInfo.STR_VIP_CHARGE_TOAST));
		Tap(DialogOk);   // charge
		Assert.True(GameWorld.Until(() => Idle() && GameWorld.Find(Charge + "/chargeGrid/ChargeCellPrefab(Clone)") != null));
		Close(Charge);
		Close(Vip);
	}

	[Fact]
	public void VipWhoseEndTimeHasPassedIsShownAsNotVip()
	{
		// the end time is in milliseconds, as GetDate reads it: 2001-09-09
		WithReply(221123, File.ReadAllText(Path.Combine(GameWorld.ServerData, "221123.json")).Replace("4102444800000", "1000000000000"), () =>
		{
			Open("OnVIPClicked", Vip + "/obj/VIPLevelPrizeInfo(Clone)");
			Assert.Equal(StringInfo.STR_VIP_ISNOTVIP, Label(Vip + "/m_VIPLevelAndEndTime"));
			Close(Vip);
		});
	}

	[Fact]
	public void ChargeOrdersAndPaysAndTheUnpaidBillingEndsAsFailed()
	{
		Open("OnChargeClicked", Charge + "/chargeGrid/ChargeCellPrefab(Clone)");
		Assert.Equal("60", Label(Charge + "/chargeGrid/ChargeCellPrefab(Clone)/diamondNum"));
		Assert.Equal(2, GameWorld.Find(Charge + "/chargeGrid").transform.childCount);
		// opened stays null unless openRecharge is called. The expected text ends in a comma
		// because the fifth argument is empty.
		string opened = null;
		AndroidJavaObject.Answer("openRecharge", a => opened = string.Join(",", a));
		try
		{
			// The [1] suffix picks the second of the two cells.
			Tap(Charge + "/chargeGrid/ChargeCellPrefab(Clone)[1]");
			// getRechargeStatus is not scripted here, so the billing never answers paid and the
			// order ends in STR_CHARGE_FAILED.
			Assert.True(GameWorld.Until(() => Idle() && Shows(StringInfo.STR_CHARGE_FAILED)));
		}
		finally { AndroidJavaObject.Answer("openRecharge", null); }
		Assert.Equal("1,10001,pay-order-1,30,", opened);   // zone, player, the pay server's order, the second package's price
		Close(Charge);
	}

	[Fact]
	public void ChargeIsPaidOnlyWhenTheBillingAnswersPaid()
	{
		Open("OnChargeClicked", Charge + "/chargeGrid/ChargeCellPrefab(Clone)");
		// Answers RECHANGE_SUCCESS for any arguments, so the billing check reports paid.
		AndroidJavaObject.Answer("getRechargeStatus", a => PlatformConfig.RECHANGE_SUCCESS);
		try
		{
			Tap(Charge + "/chargeGrid/ChargeCellPrefab(Clone)");
			Assert.True(GameWorld.Until(() => Idle() && Shows(StringInfo.STR_CHARGE_REQ_SUC)));
		}
		finally { AndroidJavaObject.Answer("getRechargeStatus", null); }
		Close(Charge);
	}

	[Fact]
	public void AlipayChargeHandsTheSignedOrderToTheJavaSide()
	{
		GameWorld.ToMainMenu();
		AndroidJavaObject.Answer("getMoneyType", a => ChargeScene.MONEY_TYPE_ALIPAY);   // the package's pay channel, read at the start
		// Init runs again so the scripted money type is read; finally clears it and runs Init once
		// more for later tests.
		PlatformFunction.getInstance().Init();
		string json = null;
		// The fifth openRecharge argument carries this channel's order JSON.
		AndroidJavaObject.Answer("openRecharge", a => json = (string)a[4]);
		try
		{
			WithReply(288403, "{ \"payOrderId\": \"ali-order-1\", \"aliSignOrderInfo\": \"signed-info\", \"aliPublicKey\": \"public-key\" }", () =>
			{
				Open("OnChargeClicked", Charge + "/chargeGrid/ChargeCellPrefab(Clone)");
				Tap(Charge + "/chargeGrid/ChargeCellPrefab(Clone)");
				// Still ends as failed because the billing is not scripted to answer paid; the
				// test checks only what reached openRecharge.
				Assert.True(GameWorld.Until(() => Idle() && Shows(StringInfo.STR_CHARGE_FAILED)));
			});
		}
		finally
		{
			AndroidJavaObject.Answer("openRecharge", null);
			AndroidJavaObject.Answer("getMoneyType", null);
			PlatformFunction.getInstance().Init();
		}
		Assert.Contains("\"ali_orderInfoStr\":\"signed-info\"", json);
		Assert.Contains("\"ali_publicKey\":\"public-key\"", json);
		// sign-1 is not part of the 288403 reply written above.
		Assert.Contains("\"sign\":\"sign-1\"", json);
		Close(Charge);
	}

	[Fact]
	public void ActivityDetailShowsItsPrizesAndClaimingPaysAndReloadsTheList()
	{
		Open("OnActiveClicked", Activity + "/m_ActivityParent/ActivityNode(Clone)");
		Assert.Equal("2", Label(Activity + "/CurrentActivityNum"));
		// No detail panel exists until a node is tapped.
		Assert.Null(GameWorld.Find(Activity + "/m_ActivityDetail"));
		Tap(Activity + "/m_ActivityParent/ActivityNode(Clone)[1]");
		Assert.Equal("Double exp all week", Label(Activity + "/m_ActivityDetail/m_ActivityDesc"));
		// The detail is closed before the first node is tapped, so the next description read is
		// that node's.
		GameWorld.Run("send " + Activity + " OnDetailCloseButtonClick");
		Tap(Activity + "/m_ActivityParent/ActivityNode(Clone)");
		Assert.Equal("Win 3 battles in a day", Label(Activity + "/m_ActivityDetail/m_ActivityDesc"));
		Assert.Equal("Diamond  x 20", Label(Activity + "/m_ActivityDetail/m_PrizeParent/PrizeNode(Clone)/m_name"));

		Tap(Activity + "/m_ActivityParent/ActivityNode(Clone)/m_notGet");
		Assert.True(GameWorld.Until(() => Idle() && GameWorld.Find("Dialog_Text(Clone)") != null));
		// Diamonds are already 120 while the claim dialog shows. Dismissing it reloads the list,
		// after which exp is 10.
		Assert.Equal(120, UserData.getInstance().getPlayerInfo().diamond);
		Tap("Dialog_Text(Clone)/UI_OneBtn_Group/UI_OneBtn_Center");
		Assert.True(GameWorld.Until(() => Idle() && GameWorld.Find(Activity + "/m_ActivityParent/ActivityNode(Clone)") != null));
		Assert.Equal(10, UserData.getInstance().getPlayerInfo().exp);
		Close(Activity);
	}
}
