/*
 * Drives the game end to end through GameWorld's commands: tests send clicks to reach a scene,
 * wait with Until for a scene name or an object path, then check labels, sprites and the data
 * singletons. Server replies are JSON files in GameWorld.ServerData named by request code. Reply
 * and Edit overwrite one of them, and a finally block copies the shipped file back so later tests
 * read the sample data again. ChooseStage and ChooseStageAsVipWithInstanceCleared lead to the
 * stage map, and BackToMainMenu returns from the settle or instance scene to a ready main menu.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Instances, PvE battle and settlement, explore and capture, the guide, the loading tips,
// from the main menu through the world, instance and stage maps' buttons and the servers' stand-in.
public class InstanceBattleTests
{
	/// <summary>
	/// Both helpers call GetComponent on what Find returns, so they throw when the path finds
	/// nothing; where the object may not exist yet, callers first wait for it with Until.
	/// </summary>
	static string Label(string path) => GameWorld.Find(path).GetComponent<UILabel>().text;
	static string Sprite(string path) => GameWorld.Find(path).GetComponent<UISprite>().spriteName;

	// a reply of the servers' stand-in for this test only; null puts the shipped one back
	static void Reply(int code, string json)
	{
		// The file name is the request code, so code 222003 reads and writes 222003.json in the
		// server's data directory.
		string file = Path.Combine(GameWorld.ServerData, code + ".json");
		// Restoring copies from the data folder beside the test binaries, and the true argument
		// overwrites whatever an earlier Reply or Edit left.
		if (json == null) File.Copy(Path.Combine(System.AppContext.BaseDirectory, "data", code + ".json"), file, true); else File.WriteAllText(file, json);
	}

	// the sample reply with one value changed
	static void Edit(int code, string from, string to) => Reply(code, File.ReadAllText(Path.Combine(GameWorld.ServerData, code + ".json")).Replace(from, to));

	// a new player's progress: the world map's first group, its first instance, then the stage are tapped
	static void ChooseStage(int stage)
	{
		// Starting from the main menu each time means the stage map is built from the replies that
		// are on disk at that moment.
		GameWorld.ToMainMenu();
		GameWorld.Run("send MenuMenu3DOnClick ShowInstance");
		GameWorld.Until(() => Application.loadedLevelName == "InstanceScene");
		// Stage numbers start at 1 while button indexes start at 0, so stage 1 taps UI_StageBtns0
		// and stage 5 would tap UI_StageBtns4.
		GameWorld.Run("send WorldMapUI/UI_InstanceBtns0 OnClick", "send InstanceMap/InstanceBtns0 OnClick", "send StageMap/UI_StageBtns" + (stage - 1) + " OnClick");
	}

	// the same for a VIP whose initial info has instance 1 cleared up to its last stage
	static void ChooseStageAsVipWithInstanceCleared()
	{
		// The replaced text must match the sample file exactly, spaces included; otherwise Replace
		// changes nothing and the player stays a non-VIP with nothing cleared.
		Edit(221601, "\"vipEnable\": 0", "\"vipEnable\": 1");
		Edit(221607, "\"instancesFinishMaxDepthInfoList\": []", "\"instancesFinishMaxDepthInfoList\": [ { \"instancesInfo\": { \"instancesId\": 1, \"instancesMode\": 1 }, \"stageId\": 5 } ]");
		// The finally restores both files whether or not navigation succeeds, and the tests that
		// follow rely only on what the game has already received.
		try { ChooseStage(1); }
		finally { Reply(221601, null); Reply(221607, null); }
	}

	static void BackToMainMenu()
	{
		// The settle scene has two continue handlers, and the one sent depends on whether the win
		// panel exists, since a lost battle shows UI_LoseSettle instead.
		if (Application.loadedLevelName == "SettleScene")
			GameWorld.Run(GameWorld.Find("SettleSceneManager/UI_PveWinSettle") != null ? "send SettleSceneManager OnPVESettleContinueClicked" : "send SettleSceneManager OnLoseSettleContinueClicked");
		// If the caller is already in the instance scene, this wait passes at once.
		GameWorld.Until(() => Application.loadedLevelName == "InstanceScene");
		GameWorld.Run("send WorldMapUI OnMyCityClicked");
		// Waiting for MainMenuUI as well as the scene name leaves the menu ready for the next
		// test's clicks.
		GameWorld.Until(() => Application.loadedLevelName == "MainMenuScene" && GameWorld.Find("MainMenuUI") != null);
	}

	[Fact]
	public void PveBattlePlaysItsRoundsThenTheWinShowsThePlantsMoneyAndLootAndClearsTheStage()
	{
		// Gives the result one levelled plant with 10 exp gained and one prize of two balls with
		// small icon 5; the win panel below reads both of them back.
		Edit(222003, "\"livePlantLeveInfoList\": []", "\"livePlantLeveInfoList\": [ { \"playerPlantId\": \"p1\", \"level\": 2, \"deltaExp\": 10, \"plantQualityInfo\": { \"quality\": 1 } } ]");
		Edit(222003, "\"pkLotteryPrizeInfoList\": []", "\"pkLotteryPrizeInfoList\": [ { \"prizeName\": \"Ball\", \"prizeNum\": 2, \"prizeSmallIconId\": 5 } ]");
		try
		{
			ChooseStage(1);
			Assert.Equal("Stage 1-5", Label("StageMap/UI_StageBtns4/UI_StageName"));
			Assert.NotNull(GameWorld.Find("StageMap/UI_StageBtns0/onSprite"));
			GameWorld.Run("send StageMap onNormalBattleClicked");
			Assert.True(GameWorld.Until(() => Application.loadedLevelName == "BattleScene"));
			// The enemy's hp bar is awaited first so that 2001(Clone) and its BattleNPC exist
			// before the component is read.
			Assert.True(GameWorld.Until(() => GameWorld.Find("2001(Clone)/HpBarAnchorPoint/PlantBar(Clone)") != null));
			BattleNPC enemy = GameWorld.Find("2001(Clone)").GetComponent<BattleNPC>();
			// The enemy starts at 50 hp and is at 0 when the win icon shows, which confirms the
			// rounds were played out.
			Assert.Equal(50, enemy.getCurrectHp());
			Assert.True(GameWorld.Until(() => Sprite("BattleSceneManager/UI_Result/UI_Result_Icon") == "Battle_Win"));
			Assert.Equal(0, enemy.getCurrectHp());
			// The settle scene follows the win without any click.
			Assert.True(GameWorld.Until(() => Application.loadedLevelName == "SettleScene"));
		}
		finally { Reply(222003, null); }
		// The short wait lets the settle panel fill in its labels after the scene loads.
		GameWorld.Run("wait 0.1");
		const string win = "SettleSceneManager/UI_PveWinSettle/";
		Assert.Equal("Battle_Result_Text_S", Sprite(win + "UI_BattleGrade"));
		Assert.Equal("+10 Exp", Label(win + "UI_Plants0/UI_PlantExp"));
		// The first award slot holds a value from the unedited part of the reply, and the added
		// prize comes second, in UI_Awards1.
		Assert.Equal("20", Label(win + "UI_Awards0/UI_AwardLabel1"));
		Assert.Equal("Ball", Label(win + "UI_Awards1/UI_AwardLabel1"));
		Assert.Equal("5", Sprite(win + "UI_Awards1/UI_AwardIcon"));
		// The win is written into UserInstanceData: the first stage counts as cleared and the
		// second becomes the next one.
		Assert.True(UserInstanceData.getInstance().isStageCleared(1, 1, 1));
		Assert.True(UserInstanceData.getInstance().isStageNext(1, 2, 1));
		Assert.Equal(0.02f, Time.fixedDeltaTime);   // the battle's fixed step is put back
		BackToMainMenu();
	}

	[Fact]
	public void ATaskGoingToALockedStageShowsItsStageMapWhereTheBattleGivesItsToast()
	{
		// task 2 (stage 1-2, which a new player has not reached) is under way: its "go"
		const string tasks = "QuestTask(Clone)/taskListManager/", dialog = tasks + "dialogManager";
		// Changing the task's status in the reply changes what the dialog offers; after two
		// OnDialogClicked steps, its option button leads to InstanceScene with StageMap open.
		Edit(221030, "\"taskStatus\": 4", "\"taskStatus\": 1");
		try
		{
			GameWorld.ToMainMenu();
			GameWorld.Run("send MainMenuUI OnQuestClicked");
			Assert.True(GameWorld.Until(() => GameWorld.Find(tasks + "taskListGrid/TaskCell(Clone)") != null));
			GameWorld.Run("send " + tasks + "taskListGrid/TaskCell(Clone) OnClick", "send " + dialog + " OnDialogClicked", "send " + dialog + " OnDialogClicked", "send " + dialog + "/optionButtonTransform OnClick");
			Assert.True(GameWorld.Until(() => Application.loadedLevelName == "InstanceScene" && GameWorld.Find("StageMap") != null));
		}
		finally { Reply(221030, null); }
		// The button for stage 1-2 (index 1) is the one marked, even though a new player has not
		// reached it.
		Assert.NotNull(GameWorld.Find("StageMap/UI_StageBtns1/onSprite"));
		GameWorld.Run("send StageMap onNormalBattleClicked");
		// The toast is read right after the click with no wait, so the refusal happens within the
		// same Run.
		Assert.Equal(StringInfo.getString(StringInfo.STR_CAN_NOT_DO_TASK), Label("Toast(Clone)/UI_ToastText"));
		// Until returns false when its limit, here 2, passes with the condition still unmet, which
		// shows that no scene change follows.
		Assert.False(GameWorld.Until(() => Application.loadedLevelName != "InstanceScene", 2));
		BackToMainMenu();
	}

	[Fact]
	public void ALostBattleShowsTheLostNoticeAndLeavesTheStageLocked()
	{
		// 10001 is the player's own id, as getJoyId shows in the login tests, so with 0 as the
		// winner id the battle counts as lost.
		Edit(222003, "\"winPlayerInfoId\": 10001", "\"winPlayerInfoId\": 0");
		try
		{
			ChooseStage(1);
			GameWorld.Run("send StageMap onNormalBattleClicked");
			// The limit of 30 gives the whole battle time to play before the settle scene appears.
			Assert.True(GameWorld.Until(() => Application.loadedLevelName == "SettleScene", 30));
			GameWorld.Run("wait 0.1");
			Assert.Equal(StringInfo.getString(StringInfo.STR_BATTLE_LOST_BY_INSTANCE), Label("SettleSceneManager/UI_LoseSettle/UI_Notify"));
			Assert.Null(GameWorld.Find("SettleSceneManager/UI_PveWinSettle"));
			Assert.False(UserInstanceData.getInstance().isStageCleared(1, 1, 1));
		}
		finally { Reply(222003, null); }
		BackToMainMenu();
	}

	[Fact]
	public void AVipSkipsTheReplayOfAClearedStageThenFightsItQuickly()
	{
		ChooseStageAsVipWithInstanceCleared();
		// a quick fight the server refuses, then the normal one still plays
		Reply(222003, "{ \"errorCode\": 1, \"errorMessage\": \"Busy\" }");
		try
		{
			GameWorld.Run("send StageMap/UI_QuickBattleBtn OnClick");
			Assert.True(GameWorld.Until(() => GameWorld.Find("Toast(Clone)/UI_ToastText") != null && Label("Toast(Clone)/UI_ToastText") == "Busy"));
		}
		finally { Reply(222003, null); }
		GameWorld.Run("send StageMap onNormalBattleClicked");
		Assert.True(GameWorld.Until(() => Application.loadedLevelName == "BattleScene" && Time.timeScale == 1.5f));
		// With the replay running at a time scale of 1.5, the fixed step becomes 0.02 × 1.5 =
		// 0.03.
		Assert.Equal(0.02f * 1.5f, Time.fixedDeltaTime);   // the fixed step scales with the replay's speed
		// Skip reaches the settle scene within the same Run, so no Until is needed, and both time
		// values are back to 1 and 0.02 at once.
		GameWorld.Run("send BattleSceneManager/UI_Battle/UI_Skip_Btn OnClick");
		Assert.Equal("SettleScene", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.02f, Time.fixedDeltaTime);

		GameWorld.Run("send SettleSceneManager OnPVESettleContinueClicked");
		Assert.True(GameWorld.Until(() => GameWorld.Find("StageMap/UI_QuickBattleBtn") != null));
		// With the normal reply restored, the quick fight now succeeds and goes from the stage map
		// straight to SettleScene.
		GameWorld.Run("send StageMap/UI_QuickBattleBtn OnClick");
		Assert.True(GameWorld.Until(() => Application.loadedLevelName != "InstanceScene"));
		Assert.Equal("SettleScene", Application.loadedLevelName);   // no replay
		BackToMainMenu();
	}

	[Fact]
	public void BattleLoadingShowsATipFromTheTipTable()
	{
		ChooseStage(1);
		GameWorld.Run("send StageMap onNormalBattleClicked");
		// The ?. makes a missing object give null, and null > 0 is false, so Until keeps waiting
		// until a tip is set.
		Assert.True(GameWorld.Until(() => GameWorld.Find("Loading(Clone)/m_tipContent")?.GetComponent<UILabel>().text.Length > 0));
		// Either entry of the test data's tip table may be picked, so both are accepted.
		Assert.Contains(Label("Loading(Clone)/m_tipContent"), new[] { "Tip 1", "Tip 2" });
		Assert.True(GameWorld.Until(() => Application.loadedLevelName == "SettleScene", 30));
		// the loading scene on the way to the main menu shows one too
		GameWorld.Run("send SettleSceneManager OnPVESettleContinueClicked");
		Assert.True(GameWorld.Until(() => Application.loadedLevelName == "InstanceScene"));
		GameWorld.Run("send WorldMapUI OnMyCityClicked");
		// The loading object on this path has no (Clone) suffix, unlike the one created for the
		// battle.
		Assert.True(GameWorld.Until(() => GameWorld.Find("Loading/m_tipContent")?.GetComponent<UILabel>().text.Length > 0));
		Assert.Contains(Label("Loading/m_tipContent"), new[] { "Tip 1", "Tip 2" });
		Assert.True(GameWorld.Until(() => Application.loadedLevelName == "MainMenuScene" && GameWorld.Find("MainMenuUI") != null));
	}

	[Fact]
	public void ExploringFindsAPlantThatABallBoughtWithDiamondsCatches()
	{
		ChooseStageAsVipWithInstanceCleared();
		GameWorld.Run("send StageMap onCatchClicked");
		Assert.True(GameWorld.Until(() => GameWorld.Find("CatchPlant(Clone)") != null));
		// The short wait lets the catch panel set up before the ball is tapped.
		GameWorld.Run("wait 0.1", "send CatchPlant(Clone) OnElfBallClicked_primary");
		Assert.Contains("x5", Label("CatchPlant(Clone)/quickBuyDialog/tipContent"));   // const_buy_event 8
		// Confirming the purchase lets the catch go ahead; the success tip then names the plant
		// and shows its hp.
		GameWorld.Run("send CatchPlant(Clone) OnConfirmClicked");
		Assert.True(GameWorld.Until(() => GameWorld.Find("CatchPlant(Clone)/catchSuccessTip") != null));
		Assert.Contains("Plant 2", Label("CatchPlant(Clone)/catchSuccessTip/catchTipLabelScript"));
		Assert.Equal("80", Label("CatchPlant(Clone)/catchSuccessTip/hpLabelScript"));
		// UI_ModeBtns1 switches the stage map to its second mode.
		GameWorld.Run("send CatchPlant(Clone) OnExitClicked", "send StageMap/UI_ModeBtns1 OnClick");
		Assert.Equal("Stage 1-1 Hard", Label("StageMap/UI_StageBtns0/UI_StageName"));   // the hard mode opens once mode 1 is cleared
		BackToMainMenu();
	}

	[Fact]
	public void AGuideDialogGoesOnWhenTappedAndOneNamedByTheBattleOpensItsDialogSceneWhoseLastLineGoesToTheMainMenu()
	{
		// the first guide, named by the new role: its two-line dialog on the main menu, then its tap tip
		Reply(221601, File.ReadAllText(Path.Combine(GameWorld.ServerData, "221601.json")).Replace("\"guide_id\": 0", "\"guide_id\": 1"));
		try
		{
			GameWorld.ToMainMenu();
			Assert.Equal("Guide dialog 1 line 1", Label("UIGuideDialogLeft(Clone)/m_content"));
			GameWorld.Run("send UIGuideDialogLeft(Clone) OnClick");
			Assert.Equal("Guide dialog 1 line 2", Label("UIGuideDialogLeft(Clone)/m_content"));
			GameWorld.Run("send UIGuideDialogLeft(Clone) OnClick");
			// After the second line the dialog object is destroyed and the step layer's tip takes
			// over.
			Assert.Null(GameWorld.Find("UIGuideDialogLeft(Clone)"));
			Assert.Equal("Guide tip 1", Label("UIGuideStepLayer(Clone)/tipContent2"));
		}
		finally
		{
			Reply(221601, null);
			// Restoring the file does not undo a guide the game has already started, so
			// GuideManager is also told to end it.
			GuideManager.getInstance().EndGuid();
		}
		Reply(222003, File.ReadAllText(Path.Combine(GameWorld.ServerData, "222003.json")).Replace("\"guide_id\": 0", "\"guide_id\": 2"));
		try
		{
			ChooseStage(1);
			GameWorld.Run("send StageMap onNormalBattleClicked");
			Assert.True(GameWorld.Until(() => Application.loadedLevelName == "SettleScene", 30));
			// Because the battle reply names guide 2, continuing leads to GuideDialogScene instead
			// of the instance scene.
			GameWorld.Run("send SettleSceneManager OnPVESettleContinueClicked");
			Assert.True(GameWorld.Until(() => GameWorld.Find("UIGuideDialogRight(Clone)/m_content") != null));
			Assert.Equal("GuideDialogScene", Application.loadedLevelName);
			Assert.Equal("Guide dialog 2 line 1", Label("UIGuideDialogRight(Clone)/m_content"));
			// The dialog has a single line, so one click ends it and loads the main menu.
			GameWorld.Run("send GuideDialogOnClick OnClick");
			Assert.True(GameWorld.Until(() => Application.loadedLevelName == "MainMenuScene" && GameWorld.Find("MainMenuUI") != null));
		}
		finally
		{
			Reply(222003, null);
			GuideManager.getInstance().EndGuid();
			GuideManager.getInstance().SetLastGuideId(0);
		}
	}

	[Fact]
	public void TeamShowsTheSavedLineupAndConfirmingSavesIt()
	{
		GameWorld.Load("LoginScene");   // the plants and lineup of a fresh login
		ChooseStage(1);
		// The list reference is kept so the check below can show that confirming replaces it with
		// a new list rather than changing it in place.
		List<PlayerArrayInfo> saved = UserInstanceData.getInstance().getPlayerArray();
		GameWorld.Run("send StageMap onTeamClicked");
		Assert.True(GameWorld.Until(() => GameWorld.Find("Team(Clone)/plantArrayManager/plantCellPrefab(Clone)/plantLevel") != null));
		Assert.Equal("LV.1", Label("Team(Clone)/plantArrayManager/plantCellPrefab(Clone)/plantLevel"));
		Assert.Equal("Array 1", Label("Team(Clone)/plantArrayManager/arrayName"));   // the plant on the middle cell names the formation
		GameWorld.Run("send Team(Clone) OnConfirmArrayClicked");
		Assert.True(GameWorld.Until(() => GameWorld.Find("Toast(Clone)/UI_ToastText") != null));
		Assert.Equal(StringInfo.getString(StringInfo.STR_RESET_SUC), Label("Toast(Clone)/UI_ToastText"));
		Assert.NotSame(saved, UserInstanceData.getInstance().getPlayerArray());
		// After the save, the first entry of the stored lineup is plant p1.
		Assert.Equal("p1", UserInstanceData.getInstance().getPlayerArray()[0].player_plant_id);
		GameWorld.Run("send Team(Clone) OnExitClicked");
		Assert.Null(GameWorld.Find("Team(Clone)"));
		BackToMainMenu();
	}
}
