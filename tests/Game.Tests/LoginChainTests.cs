using System.IO;
using TaltaNex.Resource;
using UnityEngine;
using Xunit;

// The login chain (JOBS 2.A), from the logo to the main menu, through the servers' stand-in.
public class LoginChainTests
{
	[Fact]
	public void ResourceUpdateStoresAndUnpacksBaseDbThenShowsTheStartButton()
	{
		GameWorld.Load("LogoScene");
		GameWorld.Run("wait 3");
		Assert.Equal("LoginScene", Application.loadedLevelName);
		GameWorld.Run("send InitGame LogoEnd");
		Assert.True(GameWorld.Until(() => GameWorld.Find("InitGame/UI_StartGameBtn") != null));
		Assert.True(File.Exists(JRUserSetConfig.GetExtendResPath() + "base.db"));
		Assert.NotNull(JRPersistenceResourceData.getInstance().getResourceByteFlow("base.db"));
	}

	[Fact]
	public void NewUserReachesTheMainMenuWithThePlayerCreated()
	{
		GameWorld.ToMainMenu();
		Assert.Equal("Tester", GameWorld.Find("MainMenuUI/UI_PlayerNick").GetComponent<UILabel>().text);
	}
}
