/*
 * Walks the login chain in steps: resource and package updates from the logo scene, platform
 * login, zone choice, token exchange, role creation, the opening story and the first plant, up to
 * the stores the main menu needs. Most tests start from GameWorld.Login or ToMainMenu and then
 * check UI labels and the data singletons. Requests captures what the server prints while commands
 * run, so a test can check what the game sent. The package-update test writes its own reply and
 * package into the server's data directory and deletes the reply afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using TaltaNex.Resource;
using UnityEngine;
using Xunit;

// The login chain, from the logo to the main menu, through the servers' stand-in.
public class LoginChainTests
{
	static string Label(string path) => GameWorld.Find(path).GetComponent<UILabel>().text;

	// what the servers' stand-in prints of the requests it reads while the commands run, until it has read the request code
	static string Requests(int code, params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		// The synchronized wrapper lets the server's printing and this method's reads of printed
		// share one writer.
		Console.SetOut(TextWriter.Synchronized(printed));
		try
		{
			GameWorld.Run(commands);
			// Matching the code followed by a space finds that request's line, so 121607 matches
			// "121607 ..." but not a longer number starting with it.
			Assert.True(GameWorld.Until(() => printed.ToString().Contains(code + " ")));
		}
		finally { Console.SetOut(console); }
		// Everything printed up to that point is returned, so requests sent before the awaited
		// code, such as 121602 in the first-plant test, are included.
		return printed.ToString();
	}

	[Fact]
	public void ResourceUpdateStoresAndUnpacksBaseDbThenShowsTheStartButton()
	{
		GameWorld.Load("LogoScene");
		// After three seconds the logo scene has moved on to LoginScene without any click, and
		// LogoEnd then starts the resource update.
		GameWorld.Run("wait 3");
		Assert.Equal("LoginScene", Application.loadedLevelName);
		GameWorld.Run("send InitGame LogoEnd");
		Assert.True(GameWorld.Until(() => GameWorld.Find("InitGame/UI_StartGameBtn") != null));
		// base.db is checked twice: as a file in the extend resource path and as bytes in the
		// persistence store.
		Assert.True(File.Exists(JRUserSetConfig.GetExtendResPath() + "base.db"));
		Assert.NotNull(JRPersistenceResourceData.getInstance().getResourceByteFlow("base.db"));
	}

	[Fact]
	public void ApkUpdateDownloadsCheckedByMd5ThenInstallsOnTheNextStart()
	{
		byte[] apk = { 1, 2, 3, 4, 5, 6, 7, 8 };
		Directory.CreateDirectory(Path.Combine(GameWorld.ServerData, "apk"));
		File.WriteAllBytes(Path.Combine(GameWorld.ServerData, "apk", "plantwar.apk"), apk);
		string reply = Path.Combine(GameWorld.ServerData, "202005.json");
		// Convert.ToHexString gives upper-case hex of the eight known bytes; the first reply
		// carries "00" instead, so that download fails its check.
		string md5 = Convert.ToHexString(MD5.HashData(apk));
		int ended = -1;
		string installed = null;
		// ended stays -1 until the update's end event reports a code, so it is reset before the
		// second start.
		JRApkUpdate.getInstance().m_APKUpdateEnd += (code, message) => ended = code;
		// Calls to InstallApk are answered by storing their first argument, which is the package
		// name checked below.
		AndroidJavaObject.Answer("InstallApk", args => installed = (string)args[0]);
		string apkPath = JRUserSetConfig.GetExtendResPath() + "plantwar.apk";
		try
		{
			// a wrong checksum: the download is refused
			File.WriteAllText(reply, "{\"fileInfo\": [{\"modVer\": 6, \"updatePolicy\": 1, \"fileAlias\": \"00\", \"fileUrl\": \"http://127.0.0.1:" + GameWorld.Port + "/apk/plantwar.apk\"}]}");
			JRApkUpdate.getInstance().StartApkUpdate();
			Assert.True(GameWorld.Until(() => ended != -1));
			Assert.Equal(JRNetConfig.APK_UPDATE_ERROR, ended);
			Assert.False(File.Exists(apkPath));

			File.WriteAllText(reply, File.ReadAllText(reply).Replace("\"00\"", "\"" + md5 + "\""));
			ended = -1;
			JRApkUpdate.getInstance().StartApkUpdate();
			Assert.True(GameWorld.Until(() => ended != -1));
			Assert.Equal(JRNetConfig.APK_UPDATE_SUC, ended);
			Assert.Equal(apk, File.ReadAllBytes(apkPath));

			// the package on the device is as new as the server's: installed, then the app quits
			File.WriteAllText(reply, File.ReadAllText(reply).Replace("\"modVer\": 6", "\"modVer\": 5"));
			JRApkUpdate.getInstance().StartApkUpdate();
			Assert.True(GameWorld.Until(() => installed != null));
			Assert.Equal("plantwar.apk", installed);
			Assert.True(Application.isQuitting);
		}
		finally
		{
			// These steps run even when an assertion fails, so the reply file and the InstallApk
			// answer do not reach other tests.
			File.Delete(reply);
			AndroidJavaObject.Answer("InstallApk", null);
		}
	}

	[Fact]
	public void MissingIconPromptsAFullUpdateThatEndsAtTheStartButton()
	{
		GameWorld.ToMainMenu();
		// Asking for an icon that does not exist returns null and also brings up the
		// lack-of-resources prompt.
		Assert.Null(JRIconLoader.getInstance().LoadIcon("999999.png"));
		Assert.True(GameWorld.Until(() => GameWorld.Find("UIUpdateLackTip(Clone)") != null));
		// UpdateAllTip and then UpdateAll accept a full update, which reloads LoginScene before
		// LogoEnd starts the update again.
		GameWorld.Run("send UIUpdateLackTip(Clone) UpdateAllTip", "send UIUpdateLackTip(Clone) UpdateAll");
		Assert.True(GameWorld.Until(() => Application.loadedLevelName == "LoginScene"));
		GameWorld.Run("wait 0.1", "send InitGame LogoEnd");
		Assert.True(GameWorld.Until(() => GameWorld.Find("InitGame/UI_StartGameBtn") != null));
		Assert.False(ResourceUpdateManager.getInstance().updateLackAll);
	}

	[Fact]
	public void PlatformLoginStoresTheAccountThenShowsTheZoneList()
	{
		GameWorld.Login();
		Assert.Equal("10004345", UserData.getInstance().getThirdPartUserId());
		Assert.Equal("Zone 1", Label("ChooseServer(Clone)/UI_ServerListParent/ServerListItem(Clone)/UI_ServerName"));
	}

	[Fact]
	public void TheZoneChosenIsRememberedForTheAccount()
	{
		GameWorld.Login();
		// The recent server is stored per platform account id, here with zone 1.
		Assert.Equal(1, PersistenceUserData.getInstance().getRecentServerByThirdPartId("10004345").zone_id);
		Assert.Equal("Zone 1", Label("ChooseServer(Clone)/UI_SelectServer/m_serverName"));
	}

	[Fact]
	public void TokenExchangeThenLoginOffersANewRole()
	{
		GameWorld.Login();
		Assert.Equal(10001, UserData.getInstance().getJoyId());
		Assert.Equal("app-token-10001", UserData.getInstance().getPlayerInfoToken());
		Assert.NotNull(GameWorld.Find("ChooseServer(Clone)/UI_NewTourButton"));
	}

	[Fact]
	public void AnEmptyNicknameIsRefusedThenTheRoleCarriesTheGenderAndPortraitPicked()
	{
		GameWorld.Login();
		// The typed nickname is empty, because only a space follows the input's path.
		GameWorld.Run("send ChooseServer(Clone)/UI_NewTourButton OnClick", "type ChooseRole(Clone)/UI_NickInput ", "send ChooseRole(Clone) OnCreatRoleClick");
		Assert.Equal(StringInfo.getString(StringInfo.STR_INPUT_NICKNAME), Label("Toast(Clone)/UI_ToastText"));
		// After the wait the toast has had time to pass, the role screen is still open, and the
		// story has not started.
		GameWorld.Run("wait 1");
		Assert.NotNull(GameWorld.Find("ChooseRole(Clone)"));
		Assert.Null(GameWorld.Find("Story(Clone)"));

		// the second gender and its third portrait (5 to 8)
		string sent = Requests(121601, "send ChooseRole(Clone)/UI_Gender/Female OnClick", "send ChooseRole(Clone)/UI_Female/Icon7 OnClick",
			"type ChooseRole(Clone)/UI_NickInput Tester", "send ChooseRole(Clone) OnCreatRoleClick");
		// Picking Female and then Icon7 gives the sent request gender 2 and head icon 7.
		Assert.Contains("\"gender\":2,\"headIcon\":7", sent);
		Assert.True(GameWorld.Until(() => GameWorld.Find("Story(Clone)") != null));
		Assert.Equal("Tester", UserData.getInstance().getPlayerInfo().nickname);
	}

	[Fact]
	public void TheStoryPlaysSevenClipsThenOffersTheFirstPlants()
	{
		GameWorld.Login();
		GameWorld.Run("send ChooseServer(Clone)/UI_NewTourButton OnClick", "type ChooseRole(Clone)/UI_NickInput Tester", "send ChooseRole(Clone) OnCreatRoleClick");
		Assert.True(GameWorld.Until(() => GameWorld.Find("Story(Clone)") != null));
		GameWorld.Run("wait 1");
		Assert.Equal(StringInfo.getString(StringInfo.STR_STORY_1), Label("Story(Clone)/m_TextAni"));
		// Six clicks, each after a 1.1 wait, leave the story on its last clip, and the seventh
		// opens the plant choice.
		for (int i = 0; i < 6; i++) GameWorld.Run("wait 1.1", "send Story(Clone)/m_NextGuideButton OnClick");
		Assert.Null(GameWorld.Find("ChoosePlant(Clone)"));
		GameWorld.Run("wait 1.1", "send Story(Clone)/m_NextGuideButton OnClick");
		Assert.NotNull(GameWorld.Find("ChoosePlant(Clone)"));
		Assert.Equal(3, GameWorld.Find("ChoosePlant(Clone)/UIListLayer(Clone)/mListParent").transform.childCount);
		Assert.Equal(StringInfo.getString(StringInfo.STR_ATTACK_TYPE_FAR), Label("ChoosePlant(Clone)/m_ManagerPlantInfo/attTypeLabel"));   // type 1, ranged as its icon says
	}

	[Fact]
	public void ChoosingTheFirstPlantSendsItsIdThenEntersTheGame()
	{
		GameWorld.Login();
		GameWorld.Run("send ChooseServer(Clone)/UI_NewTourButton OnClick", "type ChooseRole(Clone)/UI_NickInput Tester", "send ChooseRole(Clone) OnCreatRoleClick");
		Assert.True(GameWorld.Until(() => GameWorld.Find("Story(Clone)") != null));
		for (int i = 0; i < 7; i++) GameWorld.Run("wait 1.1", "send Story(Clone)/m_NextGuideButton OnClick");
		// The request 121602 is printed before 121607, so the captured text shows the plant id
		// 1001 the game sent.
		Assert.Contains("121602 CollectPlantsReq {\"plantId\":1001", Requests(121607, "send ChoosePlant(Clone) StartGame"));
		Assert.True(GameWorld.Until(() => Application.loadedLevelName == "MainMenuScene"));
	}

	[Fact]
	public void TheFirstPlantAndTheInitialInfoFillTheStoresBeforeTheMainMenu()
	{
		GameWorld.Login();
		GameWorld.ToMainMenu();
		// Single throws unless the player owns exactly one plant, so this also checks that no
		// other plant was added.
		Assert.Equal(1001, SpriteHouseData.getInstance().getUserPlantList().Single().plantDetail.plant_id);
		Assert.Equal(DataConfig.DATA_STATE.CLEAN, WarehouseMagicData.getInstance().getDataStat());
		// This GameObject must exist by the time the main menu is reached, alongside the CLEAN
		// state of the warehouse store.
		Assert.NotNull(GameWorld.Find("GameLogic/[300]PhysicalTimeTask"));
		Assert.Equal("Tester", Label("MainMenuUI/UI_PlayerNick"));
	}
}
