using UnityEngine;
using Xunit;

public class PvpRankFriendTests
{
	[Fact]
	public void ExplorePvp()
	{
		GameWorld.ToMainMenu();
		GameWorld.Run("send MenuMenu3DOnClick ShowMatch");
		GameWorld.Until(() => Application.loadedLevelName == "MatchScene");
		GameWorld.Run("send MatchMainLayer OnSoloItem", "wait 1");
		GameWorld.Until(() => GameWorld.Find("MatchLayer(Clone)/m_playerItemList2/m_nickName") != null, 5);
		GameWorld.Find("MatchLayer(Clone)").SendMessage("IfStartPK", GameWorld.Find("MatchLayer(Clone)/m_playerItemList2/m_nickName"));
		GameWorld.Until(() => Application.loadedLevelName == "BattleScene", 5);
		System.Console.WriteLine("=== in " + Application.loadedLevelName);
		GameWorld.Run("wait 2", "screen");
		GameWorld.Until(() => Application.loadedLevelName == "SettleScene", 10);
		System.Console.WriteLine("=== in " + Application.loadedLevelName);
		GameWorld.Run("wait 1", "send SettleSceneManager OnPVPSettleContinueClicked");
		GameWorld.Until(() => GameWorld.Find("MatchLayer(Clone)") != null, 5);
		GameWorld.Until(() => false, 2);
		System.Console.WriteLine("=== in " + Application.loadedLevelName);
		GameWorld.Run("send LevelUpTip(Clone) onBtnClicked", "send MatchLayer(Clone) Close", "wait 1", "send MatchMainLayer OnSoloItem");
		GameWorld.Until(() => false, 2);
		System.Console.WriteLine("=== reopened");
		GameWorld.Run("screen");
	}
}
public class RankExplore
{
	[Fact]
	public void ExploreRank()
	{
		GameWorld.ToMainMenu();
		GameWorld.Run("send MenuMenu3DOnClick ShowRank");
		GameWorld.Until(() => Application.loadedLevelName == "RankEntry");
		GameWorld.Run("send RankEntry OnLevelClicked");
		GameWorld.Until(() => false, 2);
		GameWorld.Run("screen");
	}
}
