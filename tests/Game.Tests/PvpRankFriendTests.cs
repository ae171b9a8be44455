/*
 * Drives the game UI through GameWorld for the PvP arena, the level rank list and the friends
 * layer, by sending named messages to scene objects and reading their labels. Each test starts at
 * GameWorld.ToMainMenu and closes what it opened. Where a reply or a scene load has to arrive
 * first, the checks wait with GameWorld.Until. The rank test rewrites one reply file under
 * GameWorld.ServerData and restores it in a finally block, so later tests read the original page.
 * Label and Toast are the shared read helpers.
 */
using System.IO;
using UnityEngine;
using Xunit;

// PvP, rank lists and friends, from the main menu through the servers' stand-in.
public class PvpRankFriendTests
{
	/// <summary>
	/// Gives null while the object is missing, so Until predicates can poll a label before its
	/// layer exists.
	/// </summary>
	static string Label(string path) => GameWorld.Find(path)?.GetComponent<UILabel>().text;

	/// <summary>
	/// Needs an exact match of the whole toast text within the limit of 5 given to Until; false
	/// means it never matched.
	/// </summary>
	static bool Toast(string text) => GameWorld.Until(() => Label("Toast(Clone)/UI_ToastText") == text, 5);

	[Fact]
	public void PvpFightAgainstAListedRivalIsPlayedSettledAndBackInTheArenaWithTheLevelUpTipOnce()
	{
		GameWorld.ToMainMenu();
		GameWorld.Run("send MenuMenu3DOnClick ShowMatch");
		Assert.True(GameWorld.Until(() => GameWorld.Find("MatchMainLayer") != null));
		GameWorld.Run("send MatchMainLayer OnSoloItem");
		// Rival 3 in m_playerItemList2 shows the listing reply has been applied, so the rank and
		// times labels after it are read without waiting.
		Assert.True(GameWorld.Until(() => Label("MatchLayer(Clone)/m_playerItemList2/m_nickName") == "Rival 3"));
		Assert.Equal("120", Label("MatchLayer(Clone)/m_playerLayerInfo/m_myRank"));
		Assert.Equal("3", Label("MatchLayer(Clone)/m_playerLayerInfo/m_leftTimes"));

		GameWorld.Run("send MatchLayer(Clone) OnEvent");
		Assert.Contains("Rival 9", Label("MatchLayer(Clone)/m_eventListParent/MatchEventItem(Clone)/m_text"));

		// The Challenge tap alone carries the game through BattleScene to SettleScene; the next
		// two waits follow that order.
		GameWorld.Run("send MatchLayer(Clone)/m_playerItemList2/Challenge OnClick");
		Assert.True(GameWorld.Until(() => Application.loadedLevelName == "BattleScene"));
		// The scene check and the notify text share one predicate, so the settle screen passes
		// only once its notify carries 110. The pattern match keeps a missing label from throwing
		// while this is polled.
		Assert.True(GameWorld.Until(() => Application.loadedLevelName == "SettleScene" && Label("SettleSceneManager/UI_PvpWinSettle/UI_Notify") is string notify && notify.Contains("110")));
		Assert.Equal("8", Label("SettleSceneManager/UI_PvpWinSettle/UI_Award/UI_AwardLabel2"));

		GameWorld.Run("send SettleSceneManager OnPVPSettleContinueClicked");
		Assert.True(GameWorld.Until(() => GameWorld.Find("MatchLayer(Clone)") != null && GameWorld.Find("LevelUpTip(Clone)") != null));
		// The tip is dismissed, then the arena is closed and reopened after a wait, so the later
		// null check shows the tip is not raised a second time.
		GameWorld.Run("send LevelUpTip(Clone)/UI_OK_Btn OnClick", "send MatchLayer(Clone) Close", "wait 1", "send MatchMainLayer OnSoloItem");
		Assert.True(GameWorld.Until(() => Label("MatchLayer(Clone)/m_playerLayerInfo/m_myRank") == "120"));
		GameWorld.Run("wait 1");
		Assert.Null(GameWorld.Find("LevelUpTip(Clone)"));

		GameWorld.Run("send MatchLayer(Clone) Close", "send MatchMainLayer Close");
		Assert.True(GameWorld.Until(() => Application.loadedLevelName == "MainMenuScene" && GameWorld.Find("MainMenuUI") != null));
	}

	[Fact]
	public void RankListShowsTheFirstPageAndMyRankThenLoadsTheLastPage()
	{
		GameWorld.ToMainMenu();
		GameWorld.Run("send MenuMenu3DOnClick ShowRank");
		Assert.True(GameWorld.Until(() => GameWorld.Find("RankEntry") != null));
		GameWorld.Run("send RankEntry OnLevelClicked");
		// list is the prefix of the rank grid; detail is the name label of the panel that follows
		// the selected cell.
		const string list = "Rank(Clone)/rankListPanel_view/rankListManager/", detail = "Rank(Clone)/detail_view/detailManager/playerName";
		Assert.True(GameWorld.Until(() => Label("Rank(Clone)/myRankNum") == "2"));
		Assert.Equal("Rival 1", Label(list + "gridView/levelRankCell/playerName"));
		Assert.Equal("Tester", Label(list + "gridView/levelRankCell(Clone)/playerName"));
		Assert.Equal("Rival 1", Label(detail));
		// Tapping the second cell moves the detail panel from Rival 1 to Tester.
		GameWorld.Run("send " + list + "gridView/levelRankCell(Clone) OnClick");
		Assert.Equal("Tester", Label(detail));
		// loadMore stays in the grid while more pages remain.
		Assert.NotNull(GameWorld.Find(list + "gridView/loadMore"));

		string page = Path.Combine(GameWorld.ServerData, "221121.json");
		string first = File.ReadAllText(page);
		// Swaps the page reply for a one-entry last page (totalPage 2, rank 3). The original text
		// goes back in finally even if the wait fails.
		File.WriteAllText(page, "{ \"totalPage\": 2, \"pageSize\": 20, \"myRank\": 2, \"playerLevelList\": [ { \"playerRankListInfo\": { \"nickName\": \"Rival 3\", \"playerLevel\": 1 }, \"rank\": 3 } ] }");
		try
		{
			GameWorld.Run("send Rank(Clone) OnMoreClicked");
			Assert.True(GameWorld.Until(() => GameWorld.Find(list + "gridView/loadMore") == null));
		}
		finally { File.WriteAllText(page, first); }
		// Three children after loadMore goes: the two first-page cells and the appended Rival 3
		// cell, whose m_index is 2.
		Assert.Equal(3, GameWorld.Find(list + "gridView").transform.childCount);
		Assert.Equal(2, GameWorld.Find(list + "gridView").transform.GetChild(2).GetComponent<CellIndex>().m_index);

		GameWorld.Run("send Rank(Clone) OnExitClicked", "send RankEntry OnExitClicked");
		Assert.True(GameWorld.Until(() => Application.loadedLevelName == "MainMenuScene" && GameWorld.Find("MainMenuUI") != null));
	}

	/// <summary>
	/// Tabs run from m_MenuGroup0 to 3; each tap is followed by reads under the matching mParent0
	/// to 3 list.
	/// </summary>
	static void Tab(int idx) => GameWorld.Run("send UIFriendsLayer(Clone)/m_group/m_MenuGroup" + idx + " OnClick");

	[Fact]
	public void FriendsListSearchInviteSuggestionsAcceptAndRejectMessagesAndDeleteAFriend()
	{
		GameWorld.ToMainMenu();
		GameWorld.Run("send MainMenuUI OnFriendClicked");
		const string layer = "UIFriendsLayer(Clone)/";
		Assert.True(GameWorld.Until(() => Label(layer + "mParent0/MyFriendsNode(Clone)/m_nickName") == "Friend 1"));
		Assert.Equal("49", Label(layer + "m_myFriendInfo/m_idleNum"));

		Tab(1);
		// type fills the search input before OnSearchClick reads it.
		GameWorld.Run("type " + layer + "m_findFriendInfo/Input Found", "send UIFriendsLayer(Clone) OnSearchClick");
		Assert.True(GameWorld.Until(() => Label(layer + "mParent1/FindFriendsNode(Clone)/m_nickName") == "Found 1"));
		GameWorld.Run("send " + layer + "mParent1/FindFriendsNode(Clone) OnAddFriendClick");
		Assert.True(Toast("发送好友请求成功"));

		Tab(2);
		Assert.True(GameWorld.Until(() => Label(layer + "mParent2/MayKnowNode(Clone)/m_nickName") == "Maybe 1"));

		Tab(3);
		Assert.True(GameWorld.Until(() => GameWorld.Find(layer + "mParent3/MessageNode(Clone)") != null));
		GameWorld.Run("send " + layer + "mParent3/MessageNode(Clone) OnAcceptClick");
		Assert.True(Toast("添加好友成功"));
		// Accepting keeps the message node and leaves one unread; rejecting then removes the node
		// and brings the count to 0.
		Assert.Equal("1", Label(layer + "m_messageInfo/m_unReadNum"));
		GameWorld.Run("send " + layer + "mParent3/MessageNode(Clone) OnRejectClick");
		Assert.True(Toast("拒绝好友成功"));
		Assert.Null(GameWorld.Find(layer + "mParent3/MessageNode(Clone)"));
		Assert.Equal("0", Label(layer + "m_messageInfo/m_unReadNum"));

		Tab(0);
		GameWorld.Run("send " + layer + "mParent0/MyFriendsNode(Clone) OnDeleteClick");
		Assert.True(Toast("删除好友成功"));
		Assert.Null(GameWorld.Find(layer + "mParent0/MyFriendsNode(Clone)"));
		// Checks FriendData as well as the view, so the delete must have reached the stored list.
		Assert.DoesNotContain(FriendData.getInstance().GetFriendList(), u => u.UserName == "Friend 1");

		GameWorld.Run("send UIFriendsLayer(Clone) Close");
	}
}
